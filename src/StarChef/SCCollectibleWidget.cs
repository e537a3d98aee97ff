//-------------------------------------
// DIALOG: COLLECTIBLE     
//-------------------------------------

using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
    #region "Collectible Info Structures"
    /// <summary>
    /// Serving of collectibles will be based upon LevelNumber and Max Serves count
    /// Harvesting of Collectibles will be based upon LevelNumber
    /// Terrain Unveiling of Collectibles will be based upon LevelNumber
    /// Login based Collectibles will be provided based on no of days
    /// </summary>
    public struct SCCollectibleServing
    {
        /// <summary>
        /// Identical layout to the harvesting and terrain unveiling records that follow.
        /// </summary>
        public uint mLevelNum;
        public uint mMaxCount;
        public uint mProbablityPercent;        
        /// <summary>
        /// A struct copy still shares this one list, so adding to the copy's list also changes the
        /// original's.
        /// </summary>
        public List<uint> mRewardCollectibles;                  // List of feasible collectibles
    }

    public struct SCCollectibleHarvesting
    {
        public uint mLevelNum;
        public uint mMaxCount;
        public uint mProbablityPercent;        
        public List<uint> mRewardCollectibles;                  // List of feasible collectibles
    }

    public struct SCCollectibleTerrainUnveiling
    {
        public uint mLevelNum;
        public uint mMaxCount;
        public uint mProbablityPercent;        
        public List<uint> mRewardCollectibles;                  // List of feasible collectibles
    }

    public struct SCCollectibleDailyLogin
    {
        public uint mLevelNum;
        public uint mMaxCount;
        /// <summary>
        /// This field is hours, unlike the probability field that the serving record has in the
        /// same place.
        /// </summary>
        public uint mTimeInHours;
        public List<uint> mRewardCollectibles;                  // List of feasible collectibles
    }

    public struct SCCollectibleFriendVisiting
    {
        public uint mLevelNum;
        public uint mMaxCount;
        /// <summary>
        /// Like the daily-login record, this uses an hours value where the level-based records hold
        /// a probability.
        /// </summary>
        public uint mTimeInHours;
        public List<uint> mRewardCollectibles;                  // List of feasible collectibles
    }

    public struct SCCollectibleCoinsInfo
    {       
        /// <summary>
        /// The coins, cash and goodies records have the same two signed fields and differ only in
        /// type name.
        /// </summary>
        public int mLevelNumber;
        public int mRewardCount;      
    }

    public struct SCCollectibleCashInfo
    {
        public int mLevelNumber;
        public int mRewardCount;
    }

    public struct SCCollectibleGoodiesInfo
    {
        public int mLevelNumber;
        public int mRewardCount;
    }
    #endregion

    #region "Scene Tags"
    public enum SCCollectBtnSceneTags
    {
        /// <summary>
        /// The members are listed out of numeric order; the two coin icons are 9146 and 9147.
        /// </summary>
        eSCCollectBtnSceneStarGlowAnim = 9973,        
        eSCCollectBtnSceneCollectText = 6686,
        eSCCollectBtnSceneCoinIcon1 = 9146,
        eSCCollectBtnSceneCoinIcon2 = 9147,
    }
    #endregion
}
