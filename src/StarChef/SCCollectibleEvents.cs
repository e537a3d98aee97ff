//-------------------------------------
// SCCollectibleEvents.cs     
// Game all collectible tasks  
//-------------------------------------
namespace StarChef
{
    using UnityEngine;

    #region ENUMS
    /// <summary>
    /// Sub type values for collectibles
    /// </summary>
    public enum SCCollectibleSubTypes
    {
        /// <summary>
        /// Numbering begins at 1, so the named types Cash, Coin, Goodies, Xp and ChefHats take 7 to
        /// 11.
        /// </summary>
        eSCCollectibleType1 = 1,
        eSCCollectibleType2,
        eSCCollectibleType3,
        eSCCollectibleType4,
        eSCCollectibleType5,
        eSCCollectibleType6,
        eSCCollectibleTypeCash,
        eSCCollectibleTypeCoin,
        eSCCollectibleTypeGoodies,
        eSCCollectibleTypeXp,
        eSCCollectibleTypeChefHats,
        // Names the code gives to the first numbered types.
        eSCCollectibleTypeIngredient = eSCCollectibleType1,
        eSCCollectibleTypeFarmItem = eSCCollectibleType2,
        eSCCollectibleTypeGarlic = eSCCollectibleType3
    }

    /// <summary>
    /// Various collectible tasks as per game need
    /// </summary>
    public enum SCCollectibleTasks
    {
        /// <summary>
        /// Serving is explicitly 0, and the tasks follow in the same order as the collectible info
        /// records.
        /// </summary>
        eSCCollectibleServing = 0,
        eSCCollectibleHarvesting,
        eSCCollectibleTerrainUnveiling,
        eSCCollectibleDailyLogin,
        eSCCollectibleFriendVisiting
    }
    #endregion
}
