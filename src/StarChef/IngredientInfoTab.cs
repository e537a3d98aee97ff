/*
 * Numbers the ingredient info tabs: description as 0 and cart info as 1.
 */
using UnityEngine;

namespace StarChef
{
    public enum IngredientInfoTab
    {
        eIngredientInfoTabDescription   = 0,
        eIngredientInfoTabCartInfo      = 1,
    };
}
