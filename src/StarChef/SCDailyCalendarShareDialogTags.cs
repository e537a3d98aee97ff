using UnityEngine;

#region USED_CLASSES

namespace StarChef
{
	/// <summary>
	/// Star chef share dialog tags.
	/// </summary>
	public enum SCDailyCalendarShareDialogTags
	{
		/// <summary>
		/// Dialog check box.
		/// </summary>
		eSCDailyCalendarShareYourSuccessDialogCheckBox = 13316,
		
		/// <summary>
		/// Dialog facebook controll.
		/// </summary>
		eSCDailyCalendarShareYourSuccessDialogFacebookControl = 13315,
		
		/// <summary>
		/// Dialog share button.
		/// </summary>
		eSCDailyCalendarShareYourSuccessDialogShareButton = 13312,
		
		/// <summary>
		/// Dialog close button.
		/// </summary>
		eSCDailyCalenderShareYourSuccessDialogCloseButton = 13326,
		
		/// <summary>
		/// Dialog upstring1.
		/// </summary>
		eSCDailyCalendarShareYourSuccessDialogUpString1 = 14308,
		
		/// <summary>
		/// Dialog upstring2.
		/// </summary>
		eSCDailyCalendarShareYourSuccessDialogUpString2 = 14309,
		
		/// <summary>
		/// These two members have no doc comment; their values sit in the same 143xx range as the
		/// other text tags of this dialog.
		/// </summary>
		eSCDailyCalendarShareYourSuccessDialogTimelineShareText = 14311, 

        eSCDailyCalendarShareYourSuccessDialogCollectText = 14313,

		/// <summary>
		/// The names SCDailyCalendarShareYourSuccessDialog.cs reads these tags under.
		/// </summary>
		DLCalSuccDiaLoginTxtTag = eSCDailyCalendarShareYourSuccessDialogFacebookControl,
		DlCalSuccDiaCollectTxtTag = eSCDailyCalendarShareYourSuccessDialogCollectText,
		DlCalSuccDiaNotNowBtnTag = eSCDailyCalenderShareYourSuccessDialogCloseButton,
		DlCalSuccDiaShareOnFbToggleBtnTag = eSCDailyCalendarShareYourSuccessDialogCheckBox,
		DlCalSuccDiaShareTxtTag = eSCDailyCalendarShareYourSuccessDialogTimelineShareText,
		DlCalSuccDiaTxtBtnTag = eSCDailyCalendarShareYourSuccessDialogShareButton,
		DlCalSuccDiaUpstrng1Tag = eSCDailyCalendarShareYourSuccessDialogUpString1,
		DlCalSuccDiaUpstrng2Tag = eSCDailyCalendarShareYourSuccessDialogUpString2
	}
}

#endregion
