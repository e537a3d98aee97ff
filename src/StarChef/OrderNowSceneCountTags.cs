/*
 * Holds two maximum counts: 6 for even tabs and 7 for odd tabs.
 */
using UnityEngine;

namespace StarChef
{
    public enum OrderNowSceneCountTags
    {
        eSCOrderNowSceneEvenTabMaxCount      = 6,
        eSCOrderNowSceneOddTabMaxCount      = 7,        
    }
}
