//-------------------------------------
// DIALOG: DAILY CALENDAR EVENT FAILURE     
//-------------------------------------

namespace StarChef
{
    #region Scene Tags
    public enum SCDailyCalendarEventFailure
    {
        // Design assets Tags //
        eSCDailyCalendarEventFailureDialogCloseControl = 13325,
        /// <summary>
        /// Text1 to Text5 run 14320 to 14324; Text1 is the up string and Text2 to Text5 are
        /// DwnStrng1 to 4, so DwnStrngN is 14320 + N. For example, N = 3 gives 14323.
        /// </summary>
        eSCDailyCalendarEventFailureDialogText1 = 14320,
        eSCDailyCalendarEventFailureDialogText2 = 14321,
        eSCDailyCalendarEventFailureDialogText3 = 14322,
        eSCDailyCalendarEventFailureDialogText4 = 14323,
        eSCDailyCalendarEventFailureDialogText5 = 14324,
        /// <summary>
        /// MysteryBox is the only eSC member here without an alias below.
        /// </summary>
        eSCDailyCalendarEventFailureDialogMysteryBox = 12328,
        eSCDailyCalendarEventFailureDialogSupportControl= 13329,

        /// <summary>
        /// The names SCDailyCalendarEventFailureDialog.cs reads these tags under.
        /// </summary>
        DlCalFailBackToWorldtag = eSCDailyCalendarEventFailureDialogCloseControl,
        DlCalFailDwnStrng1Tag = eSCDailyCalendarEventFailureDialogText2,
        DlCalFailDwnStrng2Tag = eSCDailyCalendarEventFailureDialogText3,
        DlCalFailDwnStrng3Tag = eSCDailyCalendarEventFailureDialogText4,
        DlCalFailDwnStrng4Tag = eSCDailyCalendarEventFailureDialogText5,
        /// <summary>
        /// Has no eSC counterpart; its value 14400100 is set only here.
        /// </summary>
        DlCalFailSocialCradIconTag = 14400100,
        DlCalFailTalkToUsTag = eSCDailyCalendarEventFailureDialogSupportControl,
        DlCalFailUpstrngTag = eSCDailyCalendarEventFailureDialogText1
    }
    #endregion
}
