/*
 * Struct of one newsletter entry's fields; copies share the same mNsLinks list.
 */
using System.Collections.Generic;

namespace StarChef
{
	public struct SCNewsLetter
	{
		public double mNsId;

		public string mNsHeader;

		public string mNsDesc;

		public string mNsAction;

		public List<string> mNsLinks;

		public string mNsIconImage;
	}
}
