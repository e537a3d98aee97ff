//-------------------------------------
// DIALOG: COMMUNITYEVENT       
//-------------------------------------
namespace StarChef
{
    using UnityEngine;

    #region Constants
    /// <summary>
    /// Internal. Its first twelve members hold exactly the values of
    /// SCCommunityEventSuccessDialogTags, so casting a member of either enum to int gives the same
    /// number as the matching member of the other.
    /// </summary>
    enum SCCommunityEventTopContributorDialogTags
    {
        // Tags for top contributor panel
        eSCommunityEventTopContributorEventSinkItemIcon      = 14119,
        eSCommunityEventTopContributorEventTopContributorPanel = 14120,
        eSCommunityEventTopContributorRewardIcon = 14124,
        /// <summary>
        /// 14156 is the value the success enum calls VanIcon.
        /// </summary>
        eSCommunityEventTopContributorEventLogo = 14156,
        eSCommunityEventTopContributorStarGlowAnimElement = 14221,
        eSCommunityEventTopContributorCollectButton = 15122,
        eSCommunityEventTopContributorHeaderText = 16116,
        eSCommunityEventTopContributorSubHeaderText = 16117,
        eSCommunityEventTopContributorContributionCountText = 16118,
        eSCommunityEventTopContributorRewardText = 16121,
        eSCommunityEventTopContributorCollectText = 16123,
        eSCommunityEventTopContributorRewardAmountText = 16125,

        // Tags for appearance in contribution panel (Due to parent child dependency we have to combine tags)
        eSCommunityEventTopContributorPanelPlayerPic            = 14227,
        /// <summary>
        /// The three contribution panel tags, 14227, 16225 and 16226, appear in neither the first
        /// group here nor the success enum.
        /// </summary>
        eSCommunityEventTopContributorPanelRestaurantNameText   = 16225,
        eSCommunityEventTopContributorPanelRankNumberText       = 16226,
    }
    #endregion
}
