//-------------------------------------
// ACTIONS WIDGETS: HARVESTABLE     
//-------------------------------------


namespace StarChef
{    
    /// <summary>
    /// Each of the fourteen eSC members gets exactly one upper-case alias below, so Enum.GetNames
    /// lists 28 names for only 14 distinct values.
    /// </summary>
    public enum SCCropStatusSceneTags
    {
        eSCCropStatusSceneIngredientImage1 = 4193,
        eSCCropStatusSceneIngredientImage2 = 4194,
        eSCCropStatusSceneIngredientCashIcon = 4195,
        eSCCropStatusSceneProgressBar = 4197,
        eSCCropStatusSceneInsantGrowButton = 5191,
        eSCCropStatusSceneIngredientNameText = 6191,
        eSCCropStatusSceneTimeRemainingText = 6192,
        eSCCropStatusSceneInsantGrowText = 6193,
        eSCCropStatusSceneInsantGrowFreeText = 13148,
        eSCCropStatusScenePlantYieldBoosterAnim = 9956,
        eSCCropStatusSceneGrowthBoosterIcon = 9957,
        eSCCropStatusSceneMultiplierBG = 9970,
        eSCCropStatusScenePlantGrowthBoosterAnim = 9974,
        eSCCropStatusSceneMultiplierText = 11970,

        /// <summary>
        /// The names SCCropStatusScene.cs reads these tags under.
        /// </summary>
        CROP_BIG_STATUS_BOOSTER = eSCCropStatusSceneGrowthBoosterIcon,
        /// <summary>
        /// BIG_STATUS_BOOSTER_ANIM points at the yield booster anim 9956, while
        /// SMALL_STATUS_BOOSTER_ANIM further down points at the growth booster anim 9974. Each
        /// alias equals its target under ==, and Enum.ToString on a shared value may return either
        /// name, so do not compare these names as strings.
        /// </summary>
        CROP_BIG_STATUS_BOOSTER_ANIM = eSCCropStatusScenePlantYieldBoosterAnim,
        /// <summary>
        /// BIG_STATUS_ICON is Image2 (4194), and STATUS_ICON further down is Image1 (4193).
        /// </summary>
        CROP_BIG_STATUS_ICON = eSCCropStatusSceneIngredientImage2,
        CROP_INFO_INSTANT_BUTTON = eSCCropStatusSceneInsantGrowButton,
        CROP_SMALL_STATUS_BOOSTER = eSCCropStatusSceneMultiplierBG,
        CROP_SMALL_STATUS_BOOSTER_ANIM = eSCCropStatusScenePlantGrowthBoosterAnim,
        CROP_SMALL_STATUS_BOOSTER_LABEL = eSCCropStatusSceneMultiplierText,
        CROP_STATUS_ICON = eSCCropStatusSceneIngredientImage1,
        CROP_STATUS_INSTANT_TEXT = eSCCropStatusSceneInsantGrowText,
        CROP_STATUS_INSTANT_TEXT_FREE = eSCCropStatusSceneInsantGrowFreeText,
        CROP_STATUS_PRICE_TAG = eSCCropStatusSceneIngredientCashIcon,
        CROP_STATUS_PROGRESS_BAR = eSCCropStatusSceneProgressBar,
        CROP_STATUS_TIME_TEXT = eSCCropStatusSceneTimeRemainingText,
        CROP_STATUS_TITLE = eSCCropStatusSceneIngredientNameText
    } 
}
