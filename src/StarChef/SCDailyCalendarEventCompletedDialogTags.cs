//-------------------------------------
// DIALOG: DAILY CALENDAR EVENT COMPLETED     
//-------------------------------------

using UnityEngine;

namespace StarChef
{
    #region Scene Tags
    /// <summary>
    /// Scene tags for event completed dialog
    /// </summary>
    public enum SCDailyCalendarEventCompletedDialogTags
    {
        //Design assets Tags //
        eSCDailyCalendarEventCompletedDialogStarGlow = 12302,
        /// <summary>
        /// CloseControl is the only eSC member here without an alias below.
        /// </summary>
        eSCDailyCalendarEventCompletedDialogCloseControl = 13298,
        /// <summary>
        /// Text1 to Text3 take the consecutive values 14299 to 14301; Text1 is read as the header,
        /// and Text2 and Text3 as DwnStrng1 and DwnStrng2.
        /// </summary>
        eSCDailyCalendarEventCompletedDialogText1 = 14299,
        eSCDailyCalendarEventCompletedDialogText2 = 14300,
        eSCDailyCalendarEventCompletedDialogText3 = 14301,
        eSCDailyCalendarEventCompletedDialogMysteryBox = 12303,
        eSCDailyCalendarEventCompletedDialogCollectControl = 13304,
        eSCDailyCalendarEventCompletedDialogCollectText = 14305,

        /// <summary>
        /// The names SCDailyCalendarEventCompletedDialog.cs reads these tags under.
        /// </summary>
        DlCalEvntCompClaimTxtTag = eSCDailyCalendarEventCompletedDialogCollectText,
        DlCalEvntCompDwnStrng1Tag = eSCDailyCalendarEventCompletedDialogText2,
        DlCalEvntCompDwnStrng2Tag = eSCDailyCalendarEventCompletedDialogText3,
        DlCalEvntCompHdrTag = eSCDailyCalendarEventCompletedDialogText1,
        /// <summary>
        /// NoMysteryBoxTag points at the MysteryBox member 12303, while WithMysterBoxTag below has
        /// its own value 14300100 and no eSC counterpart. Aliases compare equal to their targets,
        /// so a switch cannot list an alias and its target as separate cases.
        /// </summary>
        DlCalEvntCompNoMysteryBoxTag = eSCDailyCalendarEventCompletedDialogMysteryBox,
        DlCalEvntCompOpenBtnTag = eSCDailyCalendarEventCompletedDialogCollectControl,
        DlCalEvntCompRotateGrowLight = eSCDailyCalendarEventCompletedDialogStarGlow,
        DlCalEvntCompWithMysterBoxTag = 14300100
    }
    #endregion
}
