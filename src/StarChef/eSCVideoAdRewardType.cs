/*
 * Internal twin of SCVideoAdRewardType, with the same member names and values.
 */
namespace StarChef
{
	internal enum eSCVideoAdRewardType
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
