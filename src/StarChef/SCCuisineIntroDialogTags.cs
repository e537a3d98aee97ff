//-------------------------------------
// DIALOG: CUISINE INTRO     
//-------------------------------------

namespace StarChef
{
    using UnityEngine;

    #region "Scene Tags"

    /// <summary>
    /// Public scene tag values for the cuisine intro dialog; all eleven differ.
    /// </summary>
    public enum SCCuisineIntroDialogTags
    {
        eSCCuisineIntroDialogBg = 9096,
        eSCCuisineIntroDialogStarGlow = 9097,
        eSCCuisineIntroDialogChefImage = 9098,
        eSCCuisineIntroDialogFoodImage = 9100,
        /// <summary>
        /// RecipeImage1 to 3 take the consecutive values 9102 to 9104, so image N is 9101 + N; for
        /// example, N = 2 gives 9103.
        /// </summary>
        eSCCuisineIntroDialogRecipeImage1 = 9102,
        eSCCuisineIntroDialogRecipeImage2 = 9103,
        eSCCuisineIntroDialogRecipeImage3 = 9104,
        eSCCuisineIntroDialogCloseButton = 10096,
        eSCCuisineIntroDialogDesc1Text = 11096,
        eSCCuisineIntroDialogDesc2Text = 11097,
        eSCCuisineIntroDialogCuisineText = 11099,
    }
    #endregion
}
