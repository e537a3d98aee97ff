/*
 * Defines two enums for the ingredients scene. One names tabs 0 to 6 in declaration order; the
 * other holds control tags that mix small ids 0 to 8 with larger fixed ids.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public enum IngredientTabNames 
    {
        eSCIngredientTabFruits  = 0,
        eSCIngredientTabVegitables,
        eSCIngredientTabPrepared,
        eSCIngredientTabMeats,
        eSCIngredientTabDairy,
        eSCIngredientTabSpice,
        eSCIngredientTabSuperMarket
    }
    
    public enum IngredientsSceneTags 
    {
        eSCIngredientsSceneCloseButton          = 0,
        eSCIngredientsSceneCoinButton           = 1,
        eSCIngredientsScenePlusButton           = 2,
        eSCIngredientsSceneMinusButton          = 3,
        eSCIngredientsSceneDairyTab             = 4,
        /// <summary>
        /// These values do not follow IngredientTabNames: eSCIngredientsSceneMeatTab is 5 while
        /// eSCIngredientTabMeats is 3, so casting between the two enums does not map one tab to the
        /// other.
        /// </summary>
        eSCIngredientsSceneMeatTab              = 5,
        eSCIngredientsSceneSuperMarketTab       = 6,
        eSCIngredientsSceneWatchVideo           = 7,
        eSCIngredientsSceneInfoTab              = 8,
        eSCIngredientsSceneIngredientListElement = 4314,
        eSCIngredientsSceneBottomView           = 4454,
		eSCIngredientsSceneTop					= 4986,
        eSCIngredientsSceneBuyBtnText           = 6102,
        eSCIngredientsSceneCartIngredientPanel  = 4564,
        eSCIngredientsSceneListViewBg           = 4568,
    };
}
