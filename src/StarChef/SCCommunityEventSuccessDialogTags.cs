//-------------------------------------
// DIALOG : COMMUNITYEVENT   
//-------------------------------------

namespace StarChef
{
    #region Constants

    /// <summary>
    /// Internal by default. SCCommunityEventTopContributorDialogTags repeats all twelve of these
    /// values, with EventLogo at 14156 where this enum has VanIcon.
    /// </summary>
    enum SCCommunityEventSuccessDialogTags
    {
        eSCCommunityEventSuccessCollectButton = 15122,
        eSCCommunityEventSuccessSinkItemIcon = 14119,       
        eSCCommunityEventSuccessTopContributorPanel = 14120,
        eSCCommunityEventSuccessRewardIcon = 14124,
        eSCCommunityEventSuccessVanIcon = 14156,
        eSCCommunityEventSuccessStarGlowAnimElement = 14221,

        /// <summary>
        /// HeaderText, SubHeaderText and ContributionCountText run 16116 to 16118 without gaps; the
        /// later texts skip values.
        /// </summary>
        eSCCommunityEventSuccessHeaderText = 16116,
        eSCCommunityEventSuccessSubHeaderText = 16117,
        eSCCommunityEventSuccessContributionCountText = 16118,
        eSCCommunityEventSuccessRewardText = 16121,
        eSCCommunityEventSuccessCollectText = 16123,

        eSCCommunityEventSuccessRewardAmountText = 16125,
   }
    #endregion
}
