/*
 * Values 1, 2 and 4 are distinct bits; eSCOfferSourceAll = -1 has every bit set.
 */
namespace StarChef
{
	public enum SCOfferSourceType
	{
		eSCOfferSourceNone,
		eSCOfferSourceServer,
		eSCOfferSourceGME = 2,
		eSCOfferSourceSEGTAR = 4,
		eSCOfferSourceAll = -1
	}
}
