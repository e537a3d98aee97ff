/*
 * Scene tag values for the coming soon dialog. Five of the seven eSC members also have an alias,
 * while BG and Clock can only be reached by their eSC names. An alias equals its target, so
 * Enum.ToString on such a value may return either name. Desc 16174 is declared before HdrText
 * 16173, and declaration order does not change any value.
 */
namespace StarChef
{

    public enum SCDailyCalendarComingSoonDialogTags
    {
        eSCDailyCalendarComingSoonDialogBG = 14172,
        eSCDailyCalendarComingSoonDialogDesc = 16174,
        eSCDailyCalendarComingSoonDialogHdrText = 16173,
        eSCDailyCalendarComingSoonDialogRemTime = 16175,
        eSCDailyCalendarComingSoonDialogClock = 14176,
        eSCDailyCalendarComingSoonDialogOkBtn = 15178,
        eSCDailyCalendarComingSoonDialogOkText = 16178,

        /// <summary>
        /// The names SCDailyCalendarComingSoonDialog.cs reads these tags under.
        /// </summary>
        DhrilCommingSoonDescTag = eSCDailyCalendarComingSoonDialogDesc,
        DhrilCommingSoonHeaderTag = eSCDailyCalendarComingSoonDialogHdrText,
        DhrilCommingSoonOkButtonTag = eSCDailyCalendarComingSoonDialogOkBtn,
        DhrilCommingSoonOkTextTag = eSCDailyCalendarComingSoonDialogOkText,
        DhrilCommingSoonTimeStrTag = eSCDailyCalendarComingSoonDialogRemTime
    }
}
