/*
 * Tags of the friend reward error dialog's elements, grouped by number range: images take 93xx
 * numbers, the button 103xx and texts 113xx. The UI_ names below alias those same numbers, so
 * either name finds the same view.
 */
namespace StarChef
{
	/// <summary>
	/// The OK button is 10355 and its text is 11355, so they share the same last digits.
	/// </summary>
	public enum SCFBRewardErrorDialogTags
	{
		eSCFBRewardErrorMascotBaker			=	9355,
		eSCFBRewardErrorCashIcon			=	9357,
		eSCFBRewardErrorCoinsIcon			=	9358,
		eSCFBRewardErrorGoodiesIcon			=	9359,
		eSCFBRewardErrorIcon				=	9368,
		eSCFBRewardErrorNotAvailableIcon	=	9370,
		eSCFBRewardErrorMascotNicole		=	9371,

		eSCFBRewardErrorBg					=	9356,
		eSCFBRewardErrorOkButton			=	10355,

		eSCFBRewardErrorOkText				=	11355,
		eSCFBRewardErrorHeaderText			=	11356,
		eSCFBRewardErrorDescriptionText		=	11357,
		/// <summary>
		/// 11368 ends in the same digits as the error icon's 9368.
		/// </summary>
		eSCFBRewardErrorAmountText			=	11368,

		/// <summary>
		/// The names SCFBRewardErrorDialog.cs reads these tags under.
		/// </summary>
		UI_FRIEND_REWARD_ERROR_AMT = eSCFBRewardErrorAmountText,
		UI_FRIEND_REWARD_ERROR_BUTTON = eSCFBRewardErrorOkButton,
		/// <summary>
		/// Names with no element above take numbers of their own, from 15500100 up in steps of 100,
		/// far from the element tags.
		/// </summary>
		UI_FRIEND_REWARD_ERROR_CLOSE_BUTTON = 15500100,
		UI_FRIEND_REWARD_ERROR_COMMON_CLOUD = 15500200,
		UI_FRIEND_REWARD_ERROR_DESC_MSG = eSCFBRewardErrorDescriptionText,
		UI_FRIEND_REWARD_ERROR_DLG_GROUP = eSCFBRewardErrorBg,
		UI_FRIEND_REWARD_ERROR_EXPIRED_CLAIMED_CHAR = 15500300,
		UI_FRIEND_REWARD_ERROR_EXPIRED_CLOUD = 15500400,
		UI_FRIEND_REWARD_ERROR_HEADER_MSG = eSCFBRewardErrorHeaderText,
		UI_FRIEND_REWARD_ERROR_INVALID_CHAR = 15500500,
		UI_FRIEND_REWARD_ERROR_INVALID_CLOUD = 15500600,
		UI_FRIEND_REWARD_ICON = eSCFBRewardErrorIcon
	};
}
