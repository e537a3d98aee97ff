/*
 * Video-ad reward kinds; names and values match the internal eSCVideoAdRewardType one for one.
 */
namespace StarChef
{
	public enum SCVideoAdRewardType
	{
		eSCVideoAdRewardTypeNone,
		eSCVideoAdRewardTypeCash,
		eSCVideoAdRewardTypeCoins,
		eSCVideoAdRewardTypeGoodies,
		eSCVideoAdRewardTypeChefHats,
		eSCVideoAdRewardTypeRecipe,
		eSCVideoAdRewardTypeIngredient
	}
}
