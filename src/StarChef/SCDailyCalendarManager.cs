/*
 * Holds plain public-field records for a daily calendar feature: an event detail with its list of
 * goals, and separate records for a calendar day and for a decor or mystery reward slot. None of
 * these types has methods or constructors, so every field starts at its default and the goal list
 * stays null until other code assigns one.
 */
using Neuron;
using UnityEngine;
using System.Collections.Generic;

namespace StarChef
{
    public class SCDailyCalendarEventGoalInfo
    {
        public int mGoalType;
        public int mGoalId;
        public int mGoalReqCnt;
        public int mGoalAddedCnt;
    }

    public class SCDailyCalendarEventDetail
    {
        public int mEventId;
        public bool mIsTargetedUser;
        public int mDayNumber;
        public double mEventStartTime;
        public int mBlockToCollectCount;
        public int mBlockCollectedCount;
        public int mBundleType;
        public int mBundleSize;
        public List<SCDailyCalendarEventGoalInfo> mDailyCalendarEventGoalInfoList;
    }

    public class SCDailyCalendarDayInfo
    {
        public int mDayNumber;
        public bool mHasShownUnlock;
        public bool mHasShownGoalItemScroll;
        public double mDayStartTime;
        public double mGoalStartTime;
        public int mGoalStatus;
        public int mDifficultyLevel;
        public int mChefHatRewardCount;
        public int mChefHatSpendCount;
        public bool mIsUserProgressSent;
    }

    public class SCDailyCalendarDecorOrMystryRewardInfo
    {
        public int mIndex;
        public int mDayNumber;
        public int mRewardType;
        public int mRewardState;
        public int mChefHatToSpend;
    }
}
