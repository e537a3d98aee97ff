//-------------------------------------
// DIALOG: DAILY CALENDAR GOAL COMPLETED     
//-------------------------------------


namespace StarChef
{
    #region Scene Tags
    /// <summary>
    /// Scene tags for goal completed dialog
    /// </summary>
    public enum SCDailyCalendarGoalCompletedSceneTags
    {
        // Desigin Tags
        eSCDlyCalGoalCmpltdStarGlow = 12294,
        /// <summary>
        /// DateBlock, the two UpString texts, ColTxt and DtDateBlock have no alias below; the other
        /// six eSC members have one each.
        /// </summary>
        eSCDlyCalGoalCmpltdDateBlock = 12291,
        eSCDlyCalGoalCmpltdChefHat = 12295,
        eSCDlyCalGoalCmpltdButton = 13297,
        eSCDlyCalGoalCmpltdUpStringTxt = 14292,
        eSCDlyCalGoalCmpltdUpStringTxt1 = 14293,
        /// <summary>
        /// CollectTxt 14297 is read as the button text, while ColTxt 14296 next to it has no alias.
        /// </summary>
        eSCDlyCalGoalCmpltdCollectTxt = 14297,
        eSCDlyCalGoalCmpltdColTxt = 14296,
        eSCDlyCalGoalCmpltdDateTxt = 14437,
        eSCDlyCalGoalCmpltdDtDateBlock = 12436,
        eSCDlyCalGoalCmpltdDtDateBlockOutline = 12435,

        /// <summary>
        /// The names SCDailyCalendarGoalCompletedScene.cs reads these tags under.
        /// </summary>
        CHEF_HATS_REWARD_TEXT = 12300100,
        COLLECT_WEEK_REWARD_BUTTON = eSCDlyCalGoalCmpltdButton,
        DATE_BLOCK_OULINE_BOX = eSCDlyCalGoalCmpltdDtDateBlockOutline,
        /// <summary>
        /// Five aliases here, from 12300100 to 12300500 in steps of 100, have no eSC counterpart
        /// and hold their own values; this is the second of them.
        /// </summary>
        DATE_BLOCK_OULINE_INDICATOR = 12300200,
        DATE_BLOCK_TXT = eSCDlyCalGoalCmpltdDateTxt,
        DATE_GRID_IMAGE = 12300300,
        EVENT_HAT_GLOW_STAR = eSCDlyCalGoalCmpltdStarGlow,
        EVENT_HAT_IMAGE = eSCDlyCalGoalCmpltdChefHat,
        GOAL_CMPLTD_BUTTON_TEXT = eSCDlyCalGoalCmpltdCollectTxt,
        GOAL_CMPLTD_PERCENT_DONE_TEXT = 12300400,
        GOAL_CMPLTD_PERCENT_TEXT = 12300500
    }
    #endregion
}
