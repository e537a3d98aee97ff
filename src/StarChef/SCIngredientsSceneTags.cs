/*
 * Integer tag values for the ingredients scene, one per member, listed in no numeric order. A
 * member without an initializer takes the previous member's value plus one. Inserting, removing or
 * reordering lines therefore changes those implicit values, while explicit ones stay fixed.
 */
namespace StarChef
{
	public enum SCIngredientsSceneTags
	{
		eSCIngredientsSceneCartMessagePanel = 1061,
		eSCIngredientsSceneCartMessageText = 3060,
		eSCIngredientsSceneCoinHolder = 4106,
		eSCIngredientsSceneRecipeListElement = 4313,
		/// <summary>
		/// Implicit value 4313 + 1 = 4314.
		/// </summary>
		eSCIngredientsSceneIngredientListElement,
		eSCIngredientsSceneIngredientListItem = 1065,
		eSCIngredientsSceneCoinNeedCount = 3064,
		eSCIngredientsSceneCartRecipePanel = 4472,
		eSCIngredientsSceneIngredientTick = 4466,
		/// <summary>
		/// Implicit value 4467, one past eSCIngredientsSceneIngredientTick.
		/// </summary>
		eSCIngredientsSceneIngredientGlow,
		eSCIngredientsSceneRecipeGlow = 4463,
		/// <summary>
		/// Implicit value 4464, one past eSCIngredientsSceneRecipeGlow's 4463, so 4462 to 4464 hold
		/// recipe list item, glow and tick.
		/// </summary>
		eSCIngredientsSceneRecipeTick,
		eSCIngredientsSceneRecipeListItem = 4462,
		eSCIngredientsSceneRecipePanel1 = 4470,
		/// <summary>
		/// Implicit value 4471.
		/// </summary>
		eSCIngredientsSceneRecipePanel2,
		eSCIngredientsSceneSmallBg = 4102,
		/// <summary>
		/// Implicit value 4103.
		/// </summary>
		eSCIngredientsSceneBottomBg2,
		eSCIngredientsSceneContainer = 4108,
		eSCIngredientsSceneInfoTabImage = 4107,
		eSCIngredientsSceneCartTabImage = 4110,
		eSCIngredientsSceneRecipeList = 4109,
		eSCIngredientsSceneCloseButton = 5101,
		eSCIngredientsSceneCoinButton = 5102,
		eSCIngredientsSceneMinusButton = 5105,
		eSCIngredientsScenePlusButton = 5106,
		eSCIngredientsSceneInfoTab = 5107,
		eSCIngredientsSceneCartTab = 5110,
		eSCIngredientSceneBottomButtons = 19030,
		eSCIngredientsSceneCartTick = 4410,
		eSCIngredientsSceneBottomView = 4454,
		eSCIngredientsSceneTop = 4986,
		eSCIngredientsSceneCountBg = 4105,
		eSCIngredientsSceneNameText = 6101,
		eSCIngredientsSceneBuyBtnText = 6102,
		eSCIngredientsSceneCountBtnText = 6105,
		eSCIngredientsSceneCoinText = 6106,
		eSCIngredientsSceneDescriptionText = 6112,
		eSCIngredientsSceneBoosterAnim = 9300,
		eSCIngredientsSCeneBoosterHolder = 9792,
		eSCIngredientsSceneRecipeItemCount = 6113,
		eSCIngredientsSceneNoRecipeText = 6333,
		eSCIngredientsSceneCartImage = 4113,
		eSCIngredientsSceneItemImage = 4114,
		eSCIngredientsSceneListElement = 4312,
		eSCIngredientsSceneBoard = 4500,
		eSCIngredientsSceneCanopy = 4117,
		eSCIngredientsSceneStockCountText = 6510,
		eSCIngredientsSceneStockCount = 4510,
		eSCIngredientsSceneChefImage = 4569,
		/// <summary>
		/// Implicit value 4570.
		/// </summary>
		eSCIngredientsSceneChefDescbg,
		eSCIngredientsSceneChefDescHeaderText = 6564,
		/// <summary>
		/// Implicit value 6565.
		/// </summary>
		eSCIngredientsSceneChefDescText,
		/// <summary>
		/// Shares 6101 with eSCIngredientsSceneNameText, so the two compare equal and converting
		/// 6101 back to a name may give either one.
		/// </summary>
		eSCIngredientsSceneTopNameText = 6101,
		eSCIngredientsSceneDairyTab = 5560,
		/// <summary>
		/// The three tabs take 5560 to 5562 and their icons take 4560 to 4562, both in the same
		/// dairy, meat, supermarket order.
		/// </summary>
		eSCIngredientsSceneMeatTab,
		eSCIngredientsSceneSuperMarketTab,
		eSCIngredientsSceneDairyTabIcon = 4560,
		eSCIngredientsSceneMeatTabIcon,
		eSCIngredientsSceneSuperMarketTabIcon,
		eSCIngredientsSceneInfoButton = 10244,
		eSCIngredientsSceneDairyCountIndi = 4591,
		/// <summary>
		/// Implicit values 4592 and 4593 for this and the next member.
		/// </summary>
		eSCIngredientsSceneMeatCountIndi,
		eSCIngredientsSceneuperMarketCountIndi,
		eSCIngredientsSceneIngredientPanel1 = 4563,
		/// <summary>
		/// Implicit run 4564 to 4568 ending at eSCIngredientsSceneListViewBg;
		/// eSCIngredientsSceneChefImage at 4569 follows it with no overlap.
		/// </summary>
		eSCIngredientsSceneCartIngredientPanel,
		eSCIngredientsSceneIngredientPanel2,
		eSCIngredientsSceneRecipeHolder,
		eSCIngredientsSceneIngredientHolder,
		eSCIngredientsSceneListViewBg,
		eSCIngredientsSceneCartArrow = 4575,
		eSCIngredientsSceneRecipeListGlow = 6038,
		/// <summary>
		/// Implicit value 6039.
		/// </summary>
		eSCIngredientsSceneIngredientListGlow,
		eSCIngredientsSceneTapArea = 10455,
		eSCIngredientsSceneWatchVideo = 12252,
		eSCIngredientsSceneWatchVideoTv = 11252,
		eSCIngredientsSceneWatchVideoFreeText = 13252,
		eSCIngredientsSceneWatchVideoGoodyImg = 11253
	}
}
