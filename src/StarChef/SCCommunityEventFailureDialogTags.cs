//-------------------------------------
// DIALOG: COMMUNITYEVENT       
//-------------------------------------
namespace StarChef
{
    using UnityEngine;

    #region Constants
    /// <summary>
    /// Public scene tag values for the failure dialog; all six differ, and the two description
    /// texts take the consecutive values 16127 and 16128.
    /// </summary>
    public enum SCCommunityEventFailureDialogTags
    {
        eSCCommunityEventFailureOkButton = 15129,
        eSCCommunityEventFailureDisabledVanIcon = 14130,

        eSCCommunityEventFailureHeaderText = 16126,
        eSCCommunityEventFailureDescText1 = 16127,
        eSCCommunityEventFailureDescText2 = 16128,
        eSCCommunityEventFailureOkayText = 16130,
   }
    #endregion
}
