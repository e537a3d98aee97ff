/*
 * Tags for the new-recipe-cooked scene, with eSCCookedRecipeSceneMaxSparkle holding the small
 * value 3 beside them.
 */
namespace StarChef
{
	public enum SCNewRecipeCookedSceneTags
	{
		eSCCookedRecipeSceneCongratsTextTag = 6289,
		eSCCookedRecipeSceneAwsomeTextTag = 6292,
		eSCCookedRecipeSceneRecipeHolderTag = 4291,
		eSCCookedRecipeSceneShareButtonTag = 5290,
		eSCCookedRecipeSceneShareTextTag = 6290,
		eSCCookedRecipeSceneRecipeNameTextTag = 6389,
		eSCCookedRecipeSceneGlowAnimationTag = 4553,
		eSCCookedRecipeSceneSparkle = 4495,
		eSCCookedRecipeSceneMaxSparkle = 3,
		eSCCookedRecipeSceneFBIcon = 9977,
		/// <summary>
		/// Implicit values 9978 and 9979 for this and the ray glow.
		/// </summary>
		eSCCookedRecipeSceneGoodiesIcon,
		eSCCookedRecipeSceneRayGlow,
		eSCCookedRecipeSceneCloseButton = 10977,
		eSCCookedRecipeSceneOKButtonTag = 10991,
		eSCCookedRecipeSceneOKTextTag = 11991,
		eSCCookedRecipeSceneRewardAmountText = 11978
	}
}
