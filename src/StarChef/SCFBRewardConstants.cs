/*
 * Reward claim states (0 to 2), reward kinds (1 to 5), and a record that pairs a level with a cash
 * amount.
 */
namespace StarChef
{
	public enum SCFBRewardState
	{
		eSCFBRewardStateNone = 0x00,
		eSCFBRewardStateClaimed,
		eSCFBRewardStateDisclaimed
	};

	public enum SCFBRewardType
	{
		eSCRewardTypeCash		= 0x01,
		eSCRewardTypeCoins		= 0x02,
		eSCRewardTypeXP			= 0x03,
		eSCRewardTypeGoodies	= 0x04,
		eSCRewardTypeGameEntity	= 0x05
	};

	/// <summary>
	/// This is a struct, so assigning it copies both fields.
	/// </summary>
	internal struct SCFBCashRewardInfo
	{
		public int mLevel;
		public int mCash;
	};
}
