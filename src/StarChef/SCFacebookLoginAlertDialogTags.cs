/*
 * Numeric tags for the login alert dialog, followed by alias names that reuse the same numbers.
 */
namespace StarChef
{
	public enum SCFacebookLoginAlertDialogTags
	{
		eSCFacebookLoginAlertDialogBg			= 9915,
		eSCFacebookLoginAlertDialogHeaderText	= 11915,
		eSCFacebookLoginAlertDialogLoginControl	= 10916,
		eSCFacebookLoginAlertDialogFbIcon		= 9916,
		eSCFacebookLoginAlertDialogLoginText	= 11916,
		eSCFacebookLoginAlertDialogDescText		= 11917,
		eSCFacebookLoginAlertDialogCloseBtn		= 10915,

		/// <summary>
		/// The names SCFacebookLoginAlertDialog.cs reads these tags under.
		/// </summary>
		UI_FACEBOOK_LOGIN_ALERT_DIALOG_CLOSE_BUTTON = eSCFacebookLoginAlertDialogCloseBtn,
		/// <summary>
		/// Every alias equals a base tag, so reading an element by either name gives the same
		/// element. eSCFacebookLoginAlertDialogBg and eSCFacebookLoginAlertDialogFbIcon have no
		/// alias.
		/// </summary>
		UI_FACEBOOK_LOGIN_ALERT_DIALOG_DESC = eSCFacebookLoginAlertDialogDescText,
		UI_FACEBOOK_LOGIN_ALERT_DIALOG_FB_LOGIN_BUTTON = eSCFacebookLoginAlertDialogLoginControl,
		UI_FACEBOOK_LOGIN_ALERT_DIALOG_FB_LOGIN_BUTTON_TEXT = eSCFacebookLoginAlertDialogLoginText,
		UI_FACEBOOK_LOGIN_ALERT_DIALOG_LABEL = eSCFacebookLoginAlertDialogHeaderText
	};
}
