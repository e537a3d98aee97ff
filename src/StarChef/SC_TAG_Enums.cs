/*
 * Int tags for the offers and credit dialogs; all but two borrow a UserInterfaceSceneTags element,
 * so a dialog shown under that element is found by the name here as well.
 */
namespace StarChef
{
	/// <summary>
	/// Tags read by SCUserInterfaceScene.OffersAndCreditDialogs.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SC_TAG_Enums
	{
		FB_FIRST_HELP_REQ_LOGIN_OR_NOT = (int)UserInterfaceSceneTags.eFacebookLoginAlertDialog,
		/// <summary>
		/// This is one of the two own numbers here, both starting with 69.
		/// GME_SUPPORT_CREDIT_DIALOG and SUPPORT_CREDIT_DIALOG are separate tags, so a dialog shown
		/// under one is not found under the other.
		/// </summary>
		GME_SUPPORT_CREDIT_DIALOG = 6901400,
		INFO_BAR_LAYER = (int)UserInterfaceSceneTags.eTopMenu,
		XMAS_SALE_POP_UP_LAYER = 6902200,
		/// <summary>
		/// The booster pack panel and each of its parts take separate elements, so changing one
		/// changes which child a lookup by that name returns.
		/// </summary>
		BOOSTERPACK_CONTROL = (int)UserInterfaceSceneTags.eBoosterPackPanel,
		BOOSTERPACK_DESC_LABEL = (int)UserInterfaceSceneTags.eBoosterPackPanelTimeText,
		BOOSTERPACK_COALESCE_ICON = (int)UserInterfaceSceneTags.eBoosterPackPanelIcon,
		BOOSTERPACK_METER = (int)UserInterfaceSceneTags.eBoosterPackPanelBoosterAnim,
		BOOSTERPACK_BACKPLATE_ACTIVE = (int)UserInterfaceSceneTags.eBoosterPackPanelActivePanel,
		BOOSTERPACK_STAR_GLOW = (int)UserInterfaceSceneTags.eBoosterPackPanelGlowAnim,
		BOOSTERPACK_SPARKLE_01 = (int)UserInterfaceSceneTags.eBoosterPackPanelSparkleAnim1,
		BOOSTERPACK_SPARKLE_02 = (int)UserInterfaceSceneTags.eBoosterPackPanelSparkleAnim2,
		BOOSTERPACK_SPARKLE_03 = (int)UserInterfaceSceneTags.eBoosterPackPanelSparkleAnim3,
		BOOSTER_PACK = (int)UserInterfaceSceneTags.eBoosterPackDialog,
		BOOSTER_PACK_STATUS = (int)UserInterfaceSceneTags.eBoosterPackStatusDialog,
		BOOSTER_PACK_COLLECT = (int)UserInterfaceSceneTags.eBoosterPackCollectDialog,
		/// <summary>
		/// Same value as SC_MENU_BAR_TAGS.SC_MENU_BAR_STARTER_ICON, so both names reach one
		/// control.
		/// </summary>
		OFFER_CONTROL = (int)UserInterfaceSceneTags.eOfferPackControl,
		RATE_NOW = (int)UserInterfaceSceneTags.eRateNowScene,
		PLAY_WITH_FRIEND = (int)UserInterfaceSceneTags.ePlayWithFriendScene,
		FB_AND_GPGS_LOGIN_REMINDER = (int)UserInterfaceSceneTags.eGPGSorFacebookLoginReminderDialog,
		YOU_HAVE_A_GIFT = (int)UserInterfaceSceneTags.eYouHaveAGiftScene,
		PLACEMENT_DEFECT = (int)UserInterfaceSceneTags.ePlacementDefectDialog,
		SUPPORT_CREDIT_DIALOG = (int)UserInterfaceSceneTags.eServerDownCreditDialog,
		PUSH_NOTIFICATION = (int)UserInterfaceSceneTags.ePushNotificationDialog
	}
}
