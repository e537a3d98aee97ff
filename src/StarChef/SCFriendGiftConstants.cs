/*
 * Records of per-level limits for friend gifts. Each struct pairs a level with caps such as a
 * maximum amount or a per-day limit, and one pairs a level with a priority string. Being structs,
 * they are copied on assignment.
 */
namespace StarChef
{
	public struct SCFriendGiftPriorityInfo
	{
		public int mLevel;
		public string mPriority;
	};

	public struct SCFriendGiftCashLimitInfo
	{
		public int mLevel;
		public int mMaxCash;
		public int mPerDayLimit;
	};
	
	public struct SCFriendGiftCoinLimitInfo
	{
		public int mLevel;
		public int mMaxCoins;
		public int mPerDayLimit;
	};
	
	public struct SCFriendGiftGoodiesLimitInfo
	{
		public int mLevel;
		public int mMaxGoodies;
		public int mPerDayLimit;
	};
	
	public struct SCFriendGiftIngredientLimitInfo
	{
		public int mLevel;
		public int mPerDayLimit;
	};
	
	public struct SCFriendGiftRecipeLimitInfo
	{
		public int mLevel;
		public int mPerDayLimit;
	};
}
