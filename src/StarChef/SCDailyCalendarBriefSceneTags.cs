/*
 * Scene tag values for the daily calendar brief scene, first under eSC names and then under
 * upper-case aliases that carry the same values. DIALOG_BODY and EVENT_REMAINING_TIMER_UI_BODY
 * have no eSC counterpart and hold values of their own.
 */
namespace StarChef
{
    using UnityEngine;

    #region CONSTANTS
    public enum SCDailyCalendarBriefSceneTags
    {
        eSCDlyCalBriefCloseBtn = 13280,
        eSCDlyCalBriefMysteryBox = 13283,
        eSCDlyCalBriefHdrLine = 12266,
        eSCDlyCalBriefHdrLine2 = 12267,
        eSCDlyCalBriefHdrDesign = 12269,
        eSCDlyCalBriefStarGlow = 12282,
        eSCDlyCalTutorialArrow = 12497,
        eSCDlyCalBriefHdrNameTxt = 14268,        

        /// <summary>
        /// MysteryLockOpen1 to 4 are 12391 to 12394, the same values
        /// SCDailyCalendarRedeemRewardSceneTags gives its LockOpen1 to 4.
        /// </summary>
        eSCDlyCalBriefMysteryLockOpen1 = 12391,
        eSCDlyCalBriefMysteryLockOpen2 = 12392,
        eSCDlyCalBriefMysteryLockOpen3 = 12393,
        eSCDlyCalBriefMysteryLockOpen4 = 12394,

        /// <summary>
        /// The names SCDailyCalendarBriefScene.cs reads these tags under.
        /// </summary>
        BOX_IMAGE_LOCK_1 = eSCDlyCalBriefMysteryLockOpen1,
        BOX_IMAGE_LOCK_2 = eSCDlyCalBriefMysteryLockOpen2,
        BOX_IMAGE_LOCK_3 = eSCDlyCalBriefMysteryLockOpen3,
        BOX_IMAGE_LOCK_4 = eSCDlyCalBriefMysteryLockOpen4,
        DIALOG_BODY = 12400100,
        EVENT_HEADER_STAR_GLOW = eSCDlyCalBriefStarGlow,
        EVENT_REMAINING_TIMER_UI_BODY = 12400200,
        MYSTERY_ROLL_EVENT_IMAGE = eSCDlyCalBriefMysteryBox,
        TEXT_NAME = eSCDlyCalBriefHdrNameTxt
    }

    #endregion
}
