/*
 * Numeric tags for the share dialog's images, buttons and texts. Alias names follow; most of them
 * reuse a base value, while a few carry their own numbers from 15400100 upward.
 */
namespace StarChef
{
	public enum SCFBShareDialogTags
	{
		eSCFBShareBG					=	9393,
		eSCFBShareStarUp				=	9394,
		eSCFBShareLevelUp				=	9395,
		eSCFBShareMascot				=	9399,
		eSCFBShareIconBG				=	9983,

		eSCFBShareCloseButton			=	10398,
		eSCFBShareButton				=	10400,

		eSCFBShareDescriptionText1		=	11397,
		eSCFBShareAmountText			=	11398,
		eSCFBShareDescriptionText2		=	11399,
		eSCFBShareShareText				=	11400,
		eSCFBShareHeaderText			=	11391,

		/// <summary>
		/// The names SCFBShareDialog.cs reads these tags under.
		/// </summary>
		AD_FRAME = 15400100,
		/// <summary>
		/// UI_FAVOUITE_CHECK_MARK, UI_STATUS_SHARE_BTN and AD_FRAME have their own numbers and
		/// match no base tag. The rest equal a base tag; for example, UI_STATUS_SHARE_BTN_ACTION is
		/// 10400, the same value as eSCFBShareButton.
		/// </summary>
		UI_FAVOUITE_CHECK_MARK = 15400200,
		UI_FRIEND_SHARE_CHAR_NEGATIVE = eSCFBShareMascot,
		UI_FRIEND_SHARE_CLOSE_BUTTON = eSCFBShareCloseButton,
		UI_FRIEND_SHARE_DLG_AMOUNT = eSCFBShareAmountText,
		UI_FRIEND_SHARE_DLG_DESC = eSCFBShareDescriptionText1,
		UI_FRIEND_SHARE_DLG_DESC_1 = eSCFBShareDescriptionText2,
		UI_FRIEND_SHARE_DLG_GROUP = eSCFBShareBG,
		UI_STATUS_SHARE_BTN = 15400300,
		UI_STATUS_SHARE_BTN_ACTION = eSCFBShareButton,
		UI_STATUS_SHARE_TEXT = eSCFBShareShareText,

		/// <summary>
		/// The names SCFBStarUpShareDialog.cs reads these tags under.
		/// </summary>
		UI_STATUS_ICON_FRIEND = 15400400
	};
}
