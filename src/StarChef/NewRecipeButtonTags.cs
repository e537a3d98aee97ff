/*
 * Numbers the share, OK and close buttons 0, 1 and 2.
 */
using UnityEngine;
using SGKeyStr = SCKeyStrName.eKeyStrName;

namespace StarChef
{
    public enum NewRecipeButtonTags
    {
        ShareButton = 0,
        OKButton,
        CloseButton,
    }
}
