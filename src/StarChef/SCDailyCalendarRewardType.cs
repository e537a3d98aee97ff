//-------------------------------------
// COMMON: DAILY CALENDAR DATA STRUCTURES     
//-------------------------------------

using System.Collections.Generic;

namespace StarChef
{
    #region ENUM
    public enum SCDailyCalendarEventType
    {
        /// <summary>
        /// Implicit values are 0, 1 and 2, so casting eDailyCalendarEventType30 to int gives 1, not
        /// 30.
        /// </summary>
        eDailyCalendarEventType15,
        eDailyCalendarEventType30,
        eDailyCalendarEventType45,
    }

    public enum SCDailyCalendarDifficulty
    {
        /// <summary>
        /// None is 0 and each later member adds one, up to VeryHard at 5.
        /// </summary>
        eSCDailyCalendarDifficultyNone,
        eSCDailyCalendarDifficultyVeryEasy,
        eSCDailyCalendarDifficultyEasy,
        eSCDailyCalendarDifficultyMedium,
        eSCDailyCalendarDifficultyHard,
        eSCDailyCalendarDifficultyVeryHard
    }

    public enum SCDailyCalendarRewardType
    {
        eDailyCalendarRewardTypeDecor,
        eDailyCalendarRewardTypeMysteryBox,
        eDailyCalendarRewardTypeBundle
    }

    public enum SCDailyCalendarGoalType
    {
        eDailyCalendarGoalTypeNone,
        eDailyCalendarGoalTypeRecipe,
        eDailyCalendarGoalTypeFarm
    }

    public enum SCDailyCalendarGoal
    {
        eSCDailyCalendarGoalNone,
        eSCDailyCalendarGoalActive,
        eSCDailyCalendarGoalLocked,
        eSCDailyCalendarGoalCompleted,
        eSCDailyCalendarGoalFailed,
        eSCDailyCalendarGoalNotAttempted
    }

    public enum SCDailyCalendarEventTarget
    {
        eSCDailyCalendarEventTargetedUserNone,
        eSCDailyCalendarEventTargetedUserAll,
        eSCDailyCalendarEventTargetedUserSelected
    }

    public enum SCDailyCalendarDecorOrMystry
    {
        /// <summary>
        /// Locked comes first with the value 0, so an unset field of this type reads as Locked.
        /// </summary>
        eSCDailyCalendarDecorOrMystryRewardStateLocked,
        eSCDailyCalendarDecorOrMystryRewardStateActive,
        eSCDailyCalendarDecorOrMystryRewardStateComplete
    }
    #endregion

    #region STRUCTURES

    /// <summary>
    /// default(SCDailyCalendarReduceCookTimeInfo) sets both fields to 0, and assigning the struct
    /// copies both values.
    /// </summary>
    public struct SCDailyCalendarReduceCookTimeInfo
    {
        public int mRemainingTime;
        public int mCookTimeReductionPercent;
    }

    public struct SCDailyCalendarRewardDayBundleInfo
    {        
        public int mLevelNumber;
        public int mBundleType;
        public int mBundleSize;
    }
    
    public struct SCDailyCalendarRewardDayInfo
    {
        public int mDay;
        /// <summary>
        /// Stored as a plain int, so any value fits; casting it to an enum such as
        /// SCDailyCalendarRewardType does not check that the value names a member.
        /// </summary>
        public int mRewardType;
        /// <summary>
        /// This is a reference inside a value type: default(SCDailyCalendarRewardDayInfo) leaves it
        /// null, and copying the struct copies only the reference, so both copies edit one list.
        /// </summary>
        public List<SCDailyCalendarRewardDayBundleInfo> mBundleInfoList;
    }
    #endregion
}
