/*
 * Offer reward kinds start at 1, so the default 0 matches no member.
 */
namespace StarChef
{
	public enum SCOfferRewardType
	{
		eSCOfferRewardTypeCash = 1,
		eSCOfferRewardTypeCoins,
		eSCOfferRewardTypeGoodies
	}
}
