//-------------------------------------
// DIALOG: COLLECT SCREEN     
//-------------------------------------

namespace StarChef
{
    using UnityEngine;

    #region CONSTANTS
    /// <summary>
    /// Holds only two scene tags; any other int cast to this type still compiles and runs but
    /// matches no member.
    /// </summary>
    public enum SCDailyBonusBox
    {
        eSCDailyBonusBoxBonusAnim3 = 9522,
        eSCDailyBonusBoxSpecialAnim = 11051,
    }
    #endregion
}
