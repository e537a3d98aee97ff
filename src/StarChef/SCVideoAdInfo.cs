/*
 * Plain data record of six public ints: level, cash, coins, goodies and two probability ids.
 */
using UnityEngine;

namespace StarChef
{
    public class SCVideoAdInfo
    {
        public int mLevel;
        public int mCash;
        public int mCoins;
        public int mGoodies;
        public int mRewardProbabilityDistributionId;
        public int mChefHatsRewardProbabilityId;
    }
}
