/*
 * Numbers the instant-purchase dialog's elements for lookup by tag, with a second set of names for
 * the same values. A leading 4 marks images and animations, 5 buttons and 6 texts, and related
 * parts often share their last three digits, as the cash icon 4573 and its requirement text 6573
 * do.
 */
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
		eOutOfCurrencyCloseBtn = 5541,

		/// <summary>
		/// The names SCInstantDialog.cs reads these tags under.
		/// </summary>
		STAR_CHEF_ELEMENT_INS_DIALOG_CASH = eOutOfCurrencyCashIcon,
		STAR_CHEF_ELEMENT_INS_DIALOG_DESCRIPTION = eOutOfCurrencyDescText,
		STAR_CHEF_ELEMENT_INS_DIALOG_FIRE_FLY = eOutOfCurrencyHouseflyAnim,
		STAR_CHEF_ELEMENT_INS_DIALOG_HEADER = eOutOfCurrencyHeaderText,
		STAR_CHEF_ELEMENT_INS_DIALOG_INSTANT_CONTROL = eOutOfCurrencyBuyBtn,
		STAR_CHEF_ELEMENT_INS_DIALOG_INSTANT_TEXT = eOutOfCurrencyInstantText,
		/// <summary>
		/// These four values belong to no member above, so changing a base member's value moves
		/// each name-based alias but never them.
		/// </summary>
		STAR_CHEF_ELEMENT_INS_DIALOG_ITEM_1 = 14100101,
		STAR_CHEF_ELEMENT_INS_DIALOG_ITEM_2 = 14100102,
		STAR_CHEF_ELEMENT_INS_DIALOG_ITEM_2_COST = 14100202,
		STAR_CHEF_ELEMENT_INS_DIALOG_ITEM_BACK = 14100300,
		STAR_CHEF_ELEMENT_INS_DIALOG_WALLET = eOutOfCurrencyWalletAnim
	}
}
