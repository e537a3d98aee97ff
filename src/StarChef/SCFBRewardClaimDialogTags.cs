/*
 * Numeric tags for the reward-claim dialog's images, buttons and texts. These are followed by
 * alias names that reuse the same values, so either name reaches the same element.
 */
namespace StarChef
{
	public enum SCFBRewardClaimDialogTags
	{
		eSCFBRewardClaimBG				= 9350,
		eSCFBRewardClaimIcon			= 9352,
		eSCFBRewardClaimMascot			= 9354,
		eSCFBRewardClaimSparkle1		= 9365,
		eSCFBRewardClaimSparkle2		= 9366,
		eSCFBRewardClaimSparkle3		= 9367,

		eSCFBRewardClaimCollectButton	= 10351,
		eSCFBRewardClaimCloseButton		= 10350,

		eSCFBRewardClaimAmountText		= 11350,
		eSCFBRewardClaimDescriptionText	= 11351,
		eSCFBRewardClaimCollectText		= 11352,
		eSCFBRewardClaimHeaderText		= 11353,

		/// <summary>
		/// The names SCFBRewardClaimDialog.cs reads these tags under.
		/// </summary>
		SPARKSIZELARGE_ORIG = eSCFBRewardClaimSparkle1,
		/// <summary>
		/// UI_BOTTOM_MENU (15300100) and UI_REWARD_ICON_BG (15300200) have numbers of their own
		/// that match no base tag. Every other alias equals a base tag; for example,
		/// UI_FRIEND_REWARD_DLG_BTN_POSITIVE is 10351, and SPARKSIZELARGE_ORIG is 9365.
		/// </summary>
		UI_BOTTOM_MENU = 15300100,
		UI_FRIEND_REWARD_CLAIM_DLG_GROUP = eSCFBRewardClaimBG,
		UI_FRIEND_REWARD_CLAIM_HEADER_TEXT = eSCFBRewardClaimHeaderText,
		UI_FRIEND_REWARD_CLAIM_REWARD_AMOUNT = eSCFBRewardClaimAmountText,
		UI_FRIEND_REWARD_CLAIM_REWARD_IMAGE = eSCFBRewardClaimIcon,
		UI_FRIEND_REWARD_CLAIM_REWARD_TEXT = eSCFBRewardClaimDescriptionText,
		UI_FRIEND_REWARD_DLG_BTN_NEGATIVE = eSCFBRewardClaimCloseButton,
		UI_FRIEND_REWARD_DLG_BTN_POSITIVE = eSCFBRewardClaimCollectButton,
		UI_FRIEND_REWARD_DLG_CHAR_POSITIVE = eSCFBRewardClaimMascot,
		UI_REWARD_ICON_BG = 15300200
	};
}
