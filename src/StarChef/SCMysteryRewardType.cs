/*
 * Mystery reward kinds 0 to 4; None is 0, the default.
 */
namespace StarChef
{
	public enum SCMysteryRewardType
	{
		eSCMysteryRewardTypeNone,
		eSCMysteryRewardTypeCash,
		eSCMysteryRewardTypeBoosterPack,
		eSCMysteryRewardTypeChefHats,
		eSCMysteryRewardTypeCoins
	}
}
