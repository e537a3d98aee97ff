namespace StarChef
{
	/// <summary>
	/// The login control is 10916, and its text is 11916 with the same last digits.
	/// </summary>
	public enum SCFacebookLoginAlertDialogTags
	{
		eSCFacebookLoginAlertDialogBg			= 9915,
		eSCFacebookLoginAlertDialogHeaderText	= 11915,
		eSCFacebookLoginAlertDialogLoginControl	= 10916,
		eSCFacebookLoginAlertDialogFbIcon		= 9916,
		eSCFacebookLoginAlertDialogLoginText	= 11916,
		eSCFacebookLoginAlertDialogDescText		= 11917,
		eSCFacebookLoginAlertDialogCloseBtn		= 10915
	};
}
