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
        /// The three texts run 14299 to 14301, so text n has tag 14298 + n.
        /// </summary>
        eSCDailyCalendarEventCompletedDialogCloseControl = 13298,
        eSCDailyCalendarEventCompletedDialogText1 = 14299,
        eSCDailyCalendarEventCompletedDialogText2 = 14300,
        eSCDailyCalendarEventCompletedDialogText3 = 14301,
        eSCDailyCalendarEventCompletedDialogMysteryBox = 12303,
        /// <summary>
        /// The collect control is 13304 and the collect text is 14305, which are not exactly 1000
        /// apart.
        /// </summary>
        eSCDailyCalendarEventCompletedDialogCollectControl = 13304,
        eSCDailyCalendarEventCompletedDialogCollectText = 14305
    }
    #endregion
}
