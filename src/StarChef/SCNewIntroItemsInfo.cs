/*
 * Internal struct pairing a version string with a List<int>; copies share one mItemList.
 */
using System.Collections.Generic;

namespace StarChef
{
	internal struct SCNewIntroItemsInfo
	{
		public string mVersion;

		public List<int> mItemList;
	}
}
