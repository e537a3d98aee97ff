/*
 * Struct pairing an int mLevel with an int mCash.
 */
namespace StarChef
{
	public struct SCOrderNowOrderLevelCashInfo
	{
		public int mLevel;

		public int mCash;
	}
}
