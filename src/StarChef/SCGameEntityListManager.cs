/*
 * Plain value-type records with public fields and no behaviour: a goal type with a star value,
 * level and goodie-count pairs, per-level goodie figures, and a help request's object, slot and
 * recipe.
 */
using UnityEngine;

namespace StarChef {
public struct SCGoalAcheivedInfo
{
    public string mGoalType;
    public int mStarValue;
}

public struct SCGoodieLvlMap{
    public int mLevel;
    public int mGoodieCnt;
};

public struct SCGoodiesInfo{
    public int mLevelNumber;
    public int mMaxLimit;
    public int mTimeInterval;
    public int mCashEquivalent;
    public int mLevelCashEquivalent;
};

public struct SCGoodiesGenTimeInterval {
    public int mGoodiesCount;
    public int mTimeInterval;
    public int mMaxLimit;
};

public struct SCHelpRequestClearInfo{
    public uint mGameObjectId;
    public int mSlotId;
    public int mRecipeId;
}
}
