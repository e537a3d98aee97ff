namespace StarChef
{
	/// <summary>
	/// Tags for the out-of-currency dialog; the description text takes 6542.
	/// </summary>
	public enum SCOutOfCurrencyDialogTags
	{
		eOutOfCurrencyHeaderText = 6541,
		eOutOfCurrencyDescText,
		eOutOfCurrencyBuyBtn = 5540,
		eOutOfCurrencyInstantText = 6540,
		eOutOfCurrencyWalletAnim = 4541,
		/// <summary>
		/// Implicitly 4542.
		/// </summary>
		eOutOfCurrencyHouseflyAnim,
		eOutOfCurrencyCashReqText = 6573,
		eOutOfCurrencyCoinReqText = 6576,
		eOutOfCurrencyDialogBg = 4540,
		eOutOfCurrencyCoinHolder = 4576,
		eOutOfCurrencyCashIcon = 4573,
		/// <summary>
		/// Implicitly 4574.
		/// </summary>
		eOutOfCurrencyGoodiesIcon,
		eOutOfCurrencyAskFriendsBtn = 5574,
		eOutOfCurrencyAskFriendsText = 6574,
		eOutOfCurrencyCloseBtn = 5541
	}
}
