namespace StarChef
{
	public enum SharedCookBookSchemaLinks
	{
		eLink_MenuSceneAppetizerTab = 2700010,
		eLink_MenuSceneBackgroundChapterGraphics = 2700020,
		eLink_MenuSceneBackgroundLayer1 = 2700031,
		eLink_MenuSceneBeveragesTab = 2700050,
		eLink_MenuSceneCloseButton = 2700060,
		eLink_MenuSceneDessertsTab = 2700070,
		eLink_MenuSceneDisablerPanel = 2700080,
		eLink_MenuSceneFrontPageElement = 2700090,
		eLink_MenuSceneFrontPageRestaurantName = 2700100,
		eLink_MenuSceneInterestingIngredientsViewBackgroundItem = 2700110,
		eLink_MenuSceneItemFirstListElement = 2700120,
		eLink_MenuSceneItemIngredientsText = 2700130,
		eLink_MenuSceneItemLastListElement = 2700140,
		eLink_MenuSceneItemPageBackGround = 2700150,
		eLink_MenuSceneItemPageHeaderText = 2700160,
		eLink_MenuSceneItemRecipeNameText = 2700170,
		eLink_MenuSceneItemRightPageBackGroundRibbon = 2700180,
		eLink_MenuSceneLeftFlipingPaperFiller = 2700190,
		eLink_MenuSceneLeftPaper = 2700200,
		eLink_MenuSceneMainCourseTab = 2700210,
		eLink_MenuSceneNewIemRibbon = 2700220,
		eLink_MenuSceneRecipeSectionOffset = 2700230,
		eLink_MenuSceneRecipeSelection = 2700240,
		eLink_MenuSceneRightBackground = 2700250,
		eLink_MenuSceneRightPaper = 2700260,
		eLink_MenuSceneRightPaperFiller = 2700270,
		eLink_MenuSceneRightPaperFiller1 = 2700271,
		eLink_MenuSceneTablePaper = 2700290,
		eLink_MenuSectionTabText_Unselected = 2700300
	}
}
