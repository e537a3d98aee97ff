/*
 * Maps treasure chest reward names onto the numbers of SCVideoAdRewardType, so both share one
 * numbering.
 */
namespace StarChef
{
	/// <summary>
	/// The reward types of a treasure chest: the numbers of SCVideoAdRewardType.
	/// </summary>
	public static class SCTreasureChestController
	{
		/// <summary>
		/// A cast of an enum member is a constant expression, which lets these be const; each value
		/// follows SCVideoAdRewardType if its numbers change.
		/// </summary>
		public const int TREASURE_CHEST_REWARD_TYPE_CASH = (int)SCVideoAdRewardType.eSCVideoAdRewardTypeCash;
		public const int TREASURE_CHEST_REWARD_TYPE_COINS = (int)SCVideoAdRewardType.eSCVideoAdRewardTypeCoins;
		public const int TREASURE_CHEST_REWARD_TYPE_GOODY = (int)SCVideoAdRewardType.eSCVideoAdRewardTypeGoodies;
		public const int TREASURE_CHEST_REWARD_TYPE_CHEFHAT = (int)SCVideoAdRewardType.eSCVideoAdRewardTypeChefHats;
		public const int TREASURE_CHEST_REWARD_TYPE_ITEMS = (int)SCVideoAdRewardType.eSCVideoAdRewardTypeRecipe;
		public const int TREASURE_CHEST_REWARD_TYPE_INGREDIENTS = (int)SCVideoAdRewardType.eSCVideoAdRewardTypeIngredient;
	}
}
