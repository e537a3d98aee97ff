using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The offer packs of the in-app store that one language shows.
	/// </summary>
	public class SCInAppOfferStoreInfo : List<SCOfferStore>
	{
	}
}
