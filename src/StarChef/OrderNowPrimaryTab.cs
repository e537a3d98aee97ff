/*
 * Numbers the two primary tabs: recipe as 0 and crop as 1.
 */
using UnityEngine;

namespace StarChef
{
    public enum OrderNowPrimaryTab
    {
        eRecipeTab  = 0,
        eCropTab    = 1
    }
}
