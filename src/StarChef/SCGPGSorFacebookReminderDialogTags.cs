/*
 * Numeric tags for a reminder dialog that offers a Facebook login button and a GPGS login button,
 * with short alias names after the base tags.
 */
namespace StarChef
{
	public enum SCGPGSorFacebookReminderDialogTags
	{
		eSCGPGSorFacebookReminderDialogBg				 	 =	12150,
		eSCGPGSorFacebookReminderDialogHeaderText1		  	 =	14151,
		eSCGPGSorFacebookReminderDialogDescText				 =	14152,
		eSCGPGSorFacebookReminderDialogCloseBtn				 =	13152,
		eSCGPGSorFacebookReminderDialogHeaderText2		  	 =	14150,
		eSCGPGSorFacebookReminderDialogFacebookLoginButton	 =	13153,
		eSCGPGSorFacebookReminderDialogFBConnectIcon		 =	12151,
		eSCGPGSorFacebookReminderDialogFacebookLoginText	 =	14153,
		eSCGPGSorFacebookReminderDialogGPGSLoginButton		 =	13154,
		eSCGPGSorFacebookReminderDialogGPGSLoginText		 =	14154,
		eSCGPGSorFacebookReminderDialogGamePlayConnectIcon	 =	12152,
		eSCGPGSorFacebookReminderDialogGPGSConnectIcon		 =	12153,

		/// <summary>
		/// The names SCGPGSorFacebookReminderDialog.cs reads these tags under.
		/// </summary>
		eGPGSFBCloseCtlElem = eSCGPGSorFacebookReminderDialogCloseBtn,
		eGPGSFBConnectCtlElem = eSCGPGSorFacebookReminderDialogFacebookLoginButton,
		eGPGSFBConnectText = eSCGPGSorFacebookReminderDialogFacebookLoginText,
		eGPGSFBDesc1 = eSCGPGSorFacebookReminderDialogDescText,
		/// <summary>
		/// The two separator backgrounds and the or element (13000100, 13000300, 13000200) have
		/// numbers of their own. The other aliases equal base tags; for example,
		/// eGPGSFBConnectCtlElem is 13153. The background and the three icons have no alias.
		/// </summary>
		eGPGSFBGPGSSyncBtnSeperatorBGElem = 13000100,
		eGPGSFBGPGSSyncCtlElem = eSCGPGSorFacebookReminderDialogGPGSLoginButton,
		eGPGSFBGPGSSyncText = eSCGPGSorFacebookReminderDialogGPGSLoginText,
		eGPGSFBHeader1 = eSCGPGSorFacebookReminderDialogHeaderText1,
		eGPGSFBHeader2 = eSCGPGSorFacebookReminderDialogHeaderText2,
		eGPGSFBOrElem = 13000200,
		eGPGSFbBtnSeperatorBGElem = 13000300
	};
}
