/*
 * String keys, each spelled the same as its constant, so the string value, not the member name, is
 * what a text lookup matches; renaming a member leaves every lookup unchanged.
 */
namespace StarChef
{
	/// <summary>
	/// Localization keys that SCUserInterfaceScene.OffersAndCreditDialogs.cs looks its texts up by.
	/// </summary>
	public static class SC_LOCALIZATION_Enums
	{
		public const string GME_CREDIT_HDR = "GME_CREDIT_HDR";
		public const string SUPPORT_CREDIT_COLLECT = "SUPPORT_CREDIT_COLLECT";
		/// <summary>
		/// Being const, these values are compiled into each caller, so a changed key reaches a
		/// caller only after that caller is rebuilt.
		/// </summary>
		public const string SUPPORT_CREDIT_DESC_CASH = "SUPPORT_CREDIT_DESC_CASH";
		public const string SUPPORT_CREDIT_DESC_CASH_COIN = "SUPPORT_CREDIT_DESC_CASH_COIN";
		public const string SUPPORT_CREDIT_DESC_CASH_COIN_GOODIES = "SUPPORT_CREDIT_DESC_CASH_COIN_GOODIES";
		public const string SUPPORT_CREDIT_DESC_CHEF_HAT_BOTH = "SUPPORT_CREDIT_DESC_CHEF_HAT_BOTH";
		public const string SUPPORT_CREDIT_DESC_CHEF_HAT_PRE = "SUPPORT_CREDIT_DESC_CHEF_HAT_PRE";
		public const string SUPPORT_CREDIT_DESC_CHEF_HAT_STD = "SUPPORT_CREDIT_DESC_CHEF_HAT_STD";
		public const string SUPPORT_CREDIT_DESC_COIN = "SUPPORT_CREDIT_DESC_COIN";
		public const string SUPPORT_CREDIT_HDR = "SUPPORT_CREDIT_HDR";
	}
}
