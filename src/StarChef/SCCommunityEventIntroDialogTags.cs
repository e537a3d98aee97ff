//-------------------------------------
// DIALOG: COMMUNITYEVENT INTRO     
//-------------------------------------
namespace StarChef
{
    using UnityEngine;

    #region Constants
    /// <summary>
    /// Public scene tag values for the intro dialog; all thirteen differ, so each member can be its
    /// own case label in a switch over this enum.
    /// </summary>
    public enum SCCommunityEventIntroDialogTags
    {
        eSCCommunityEventIntroButton            = 15138,
        eSCCommunityEventIntroBG                = 14109,
        eSCCommunityEventIntroDecoElement       = 14110,
        eSCCommunityEventIntroVanIcon           = 14140,
        eSCCommunityEventIntroStarGlowAnimElement = 14141,
        eSCCommunityEventIntroSinkItemIcon      = 14230,

        eSCCommunityEventIntroHeaderText        = 16111,
        /// <summary>
        /// Desc1, Desc2 and Desc3 are 16113, 16137 and 16253, which are not evenly spaced, so no
        /// one of them can be worked out from another by adding a fixed step.
        /// </summary>
        eSCCommunityEventIntroDesc1Text         = 16113,
        eSCCommunityEventIntroDesc2Text         = 16137,
        eSCCommunityEventIntroButtonText        = 16139,
        eSCCommunityEventIntroCommunityGoalText = 16230,
        eSCCommunityEventIntroSinkItemCountText = 16231,
        eSCCommunityEventIntroDesc3Text         = 16253
    }
    #endregion
}
