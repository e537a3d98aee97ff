//-------------------------------------
// DIALOG: COMMUNITYEVENT INFO      
//-------------------------------------
namespace StarChef
{
    using UnityEngine;

    #region Constants
    /// <summary>
    /// Public scene tag values for the info dialog; all seven differ, and the three texts take
    /// consecutive values 16153 to 16155, so each sits one above the last.
    /// </summary>
    public enum SCCommunityEventInfoDialogTags
    {
        eSCCommunityEventInfoCloseButton        = 15153,
        eSCCommunityEventInfoBG                 = 14153,
        eSCCommunityEventInfoVanIcon            = 14154,
        eSCCommunityEventInfoDecoElement        = 14234,

        eSCCommunityEventInfoDescriptionText    = 16153,
        eSCCommunityEventInfoHeaderText         = 16154,
        eSCCommunityEventInfoOkayText           = 16155,
    }
    #endregion
}
