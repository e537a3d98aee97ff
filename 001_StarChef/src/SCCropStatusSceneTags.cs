//-------------------------------------
// ACTIONS WIDGETS: HARVESTABLE     
//-------------------------------------


namespace StarChef
{    
    public enum SCCropStatusSceneTags
    {
        /// <summary>
        /// The two ingredient images are 4193 and 4194, one apart.
        /// </summary>
        eSCCropStatusSceneIngredientImage1 = 4193,
        eSCCropStatusSceneIngredientImage2 = 4194,
        eSCCropStatusSceneIngredientCashIcon = 4195,
        eSCCropStatusSceneProgressBar = 4197,
        /// <summary>
        /// The instant-grow button is 5191, and its text and the free-instant-grow text are 6193
        /// and 13148.
        /// </summary>
        eSCCropStatusSceneInsantGrowButton = 5191,
        eSCCropStatusSceneIngredientNameText = 6191,
        eSCCropStatusSceneTimeRemainingText = 6192,
        eSCCropStatusSceneInsantGrowText = 6193,
        eSCCropStatusSceneInsantGrowFreeText = 13148,
        eSCCropStatusScenePlantYieldBoosterAnim = 9956,
        eSCCropStatusSceneGrowthBoosterIcon = 9957,
        eSCCropStatusSceneMultiplierBG = 9970,
        eSCCropStatusScenePlantGrowthBoosterAnim = 9974,
        /// <summary>
        /// The multiplier background and the multiplier text are 9970 and 11970, exactly 2000
        /// apart.
        /// </summary>
        eSCCropStatusSceneMultiplierText = 11970,
    } 
}
