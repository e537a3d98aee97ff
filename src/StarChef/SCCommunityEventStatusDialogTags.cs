//-------------------------------------
// DIALOG: COMMUNITYEVENT       
//-------------------------------------
namespace StarChef
{
    using UnityEngine;

    #region Constants
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly; its six values all differ and can
    /// each be a separate case label.
    /// </summary>
    enum SCCommunityEventStatusDialogTags
    {
        eSCCommunityEventStatusOkayButton = 15232,
        eSCChartiyVanStatusBg15Element = 14151,
        eSCCommunityEventStatusVanIcon = 14233,

        eSCCommunityEventStatusTitleText = 16150,
        eSCCommunityEventStatusDescText = 16151,
        eSCCommunityEventStatusOkayText = 16232,
    }
    #endregion
}
