/*
 * Gives the rename dialog's OK and close controls fixed ids, 5919 and 5918.
 */
using UnityEngine;

namespace StarChef
{
    public enum ChangeRestaurantNameTags
    {
        eSCChangeNameOkBtn = 5919,
        eSCChangeNameCloseBtn = 5918,
        
    };
}
