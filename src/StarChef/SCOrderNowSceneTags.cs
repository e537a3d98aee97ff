/*
 * Tags for the order-now scene. Members without an initializer count up by one from the previous
 * member.
 */
namespace StarChef
{
	public enum SCOrderNowSceneTags
	{
		eSCOrderNowSceneBg = 9431,
		eSCOrderNowSceneClose = 10433,
		eSCOrderNowScenePanel = 9433,
		/// <summary>
		/// Odd horizontal tabs run 10461 to 10467, seven tags; even tabs restart at 10471 and run
		/// to 10476, six tags.
		/// </summary>
		eSCOrderNowSceneOddHorizontalTab1 = 10461,
		eSCOrderNowSceneOddHorizontalTab2,
		eSCOrderNowSceneOddHorizontalTab3,
		eSCOrderNowSceneOddHorizontalTab4,
		eSCOrderNowSceneOddHorizontalTab5,
		eSCOrderNowSceneOddHorizontalTab6,
		eSCOrderNowSceneOddHorizontalTab7,
		eSCOrderNowSceneEvenHorizontalTab1 = 10471,
		eSCOrderNowSceneEvenHorizontalTab2,
		eSCOrderNowSceneEvenHorizontalTab3,
		eSCOrderNowSceneEvenHorizontalTab4,
		eSCOrderNowSceneEvenHorizontalTab5,
		eSCOrderNowSceneEvenHorizontalTab6,
		eSCOrderNowSceneList = 9434,
		eSCOrderNowSceneFindControl = 10430,
		eSCOrderNowSceneCashText = 11431,
		eSCOrderNowSceneFindText = 11430,
		eSCOrderNowSceneCashIcon = 9432,
		eSCOrderNowSceneFreeService = 10494,
		eSCOrderNowSceneFreeServiceText = 11493,
		eSCOrderNowSceneListItemBg = 9438,
		eSCOrderNowSceneListItemRecipe = 9437,
		eSCOrderNowSceneListItemRecipeName = 11432,
		/// <summary>
		/// Lists run 63821 to 63827. The first six follow SCOrderNowSceneTabTags order, so list tag
		/// = 63821 + tab index, for example crops 5 gives 63826; tree/bush has no tab index.
		/// </summary>
		eSCOrderNowSceneAppetizerList = 63821,
		eSCOrderNowSceneDessertList,
		eSCOrderNowSceneMainCourseList,
		eSCOrderNowSceneBeveragesList,
		eSCOrderNowSceneSubStationsList,
		eSCOrderNowSceneCropsList,
		eSCOrderNowSceneTreeBushList,
		eSCOrderNowSceneHorizontalTabSubItem = 63851,
		/// <summary>
		/// Tabs run 63861 to 63867 in the same order as the lists.
		/// </summary>
		eSCOrderNowSceneAppetizerTab = 63861,
		eSCOrderNowSceneDessertTab,
		eSCOrderNowSceneMainCourseTab,
		eSCOrderNowSceneBeveragesTab,
		eSCOrderNowSceneSubStationsTab,
		eSCOrderNowSceneCropsTab,
		eSCOrderNowSceneTreeBushTab
	}
}
