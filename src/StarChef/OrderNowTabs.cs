/*
 * Numbers seven tabs, from appetizer at 0 to tree/bush at 6.
 */
using UnityEngine;

namespace StarChef
{
    public enum OrderNowTabs
    {
        eAppetizerTab     = 0,
        eDessertTab, 
        eMainCourseTab,
        eBeveragesTab,
        eSubStationTab, 
        eCropsTab,
        eTreeBushTab, 
    }
}
