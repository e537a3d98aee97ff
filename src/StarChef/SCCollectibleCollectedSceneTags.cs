//-------------------------------------
// DIALOG: COLLECTIBLE     
//-------------------------------------

using UnityEngine;

namespace StarChef
{
    #region CONSTANTS
    /// <summary>
    /// Scene tags for Collected dialog
    /// </summary>
    public enum SCCollectibleCollectedSceneTags
    {
        /// <summary>
        /// Declared before Img although its value is one higher; Enum.GetValues sorts by value, so
        /// Img comes first there.
        /// </summary>
        eSCCollectibleCollectedBkgGlow = 4740,
        eSCCollectibleCollectedImg = 4739,
        eSCCollectibleCollectedClose = 5739,
        eSCCollectibleCollectedCount = 6739,
    }
    #endregion
}
