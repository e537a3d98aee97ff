/*
 * Integer tags for the menu view scene, followed by eLink_ members that either reuse an eSC tag's
 * value or carry their own literal. Members without an initializer count up by one from the
 * previous member.
 */
namespace StarChef
{
	public enum SCMenuViewSceneTags
	{
		eSCMenuSceneMenuFrontPage = 4250,
		/// <summary>
		/// Implicit 4251 to 4254 through eSCMenuSceneMenuBelowRightPage; the explicit 4262 restarts
		/// numbering, giving the above-right page 4263.
		/// </summary>
		eSCMenuSceneMenuBackLeftPage,
		eSCMenuSceneMenuBackRightPage,
		eSCMenuSceneMenuBelowLeftPage,
		eSCMenuSceneMenuBelowRightPage,
		eSCMenuSceneMenuAboveLeftPage = 4262,
		eSCMenuSceneMenuAboveRightPage,
		eSCMenuSceneTabAppetizer = 5251,
		/// <summary>
		/// Tabs run 5251 to 5254 in appetizer, main course, dessert, beverages order, and their
		/// texts run 6383 to 6386 in the same order.
		/// </summary>
		eSCMenuSceneTabMainCourse,
		eSCMenuSceneTabDessert,
		eSCMenuSceneTabBeverages,
		eSCMenuSceneTabAppetizerText = 6383,
		eSCMenuSceneTabMainCourseText,
		eSCMenuSceneTabDessertText,
		eSCMenuSceneTabBeveragesText,
		eSCMenuSceneCloseBtn = 5255,
		eSCMenuSceneLeftPageImage = 4260,
		eSCMenuSceneLeftPageTopImg = 4326,
		/// <summary>
		/// Left-page items span 4321 to 4325 and right-page items span 4327 to 4331, five tags
		/// each, with eSCMenuSceneLeftPageTopImg at 4326 between them.
		/// </summary>
		eSCMenuSceneLeftPageFirstItem = 4321,
		eSCMenuSceneLeftPageLastItem = 4325,
		eSCMenuSceneLeftPageHeaderName = 6380,
		eSCMenuSceneLeftPageBottomImage = 9441,
		eSCMenuSceneRightPageImage = 4344,
		eSCmenuSceneRightPageBottomImage = 4343,
		eSCMenuSceneRightPageFirstItem = 4327,
		eSCMenuSceneRightPageLastItem = 4331,
		eSCMenuSceneRightPageTopImage = 9442,
		eSCMenuSceneRecipeSpiceIconImage = 4264,
		eSCMenuSceneRecipeCoinImage = 4265,
		eSCMenuSceneRecipeChefSplImage = 4295,
		eSCMenuSceneRecipeNewImage = 4346,
		eSCMenuSceneRecipeNameText = 6272,
		eSCMenuSceneRecipeCostText = 6273,
		eSCMenuSceneRecipeIngreUsedText = 6381,
		eSCMenuSceneMenuFrontPageImage = 9992,
		eSCMenuSceneMenuFrontPageText = 11990,
		eSCMenuSceneMenuText = 13021,
		eSCMenuSceneRibbonAnimTag = 43347,

		/// <summary>
		/// The names SCMenuViewScene.cs reads these tags under.
		/// </summary>
		eLink_MenuSceneAppetizerTab = eSCMenuSceneTabAppetizer,
		/// <summary>
		/// The literal eLink_ values all lie from 14900100 up, above every eSC tag here, so none of
		/// them equals an element tag.
		/// </summary>
		eLink_MenuSceneBackgroundChapterGraphics = 14900100,
		eLink_MenuSceneBackgroundLayer1 = 14900201,
		eLink_MenuSceneBeveragesTab = eSCMenuSceneTabBeverages,
		eLink_MenuSceneCloseButton = eSCMenuSceneCloseBtn,
		eLink_MenuSceneDessertsTab = eSCMenuSceneTabDessert,
		eLink_MenuSceneDisablerPanel = 14900300,
		eLink_MenuSceneFrontPageElement = eSCMenuSceneMenuFrontPage,
		eLink_MenuSceneFrontPageRestaurantName = eSCMenuSceneMenuFrontPageText,
		eLink_MenuSceneInterestingIngredientsViewBackgroundItem = 14900400,
		eLink_MenuSceneItemFirstListElement = eSCMenuSceneLeftPageFirstItem,
		eLink_MenuSceneItemIngredientsText = eSCMenuSceneRecipeIngreUsedText,
		eLink_MenuSceneItemLastListElement = eSCMenuSceneLeftPageLastItem,
		eLink_MenuSceneItemPageBackGround = 14900500,
		eLink_MenuSceneItemPageHeaderText = eSCMenuSceneLeftPageHeaderName,
		eLink_MenuSceneItemRecipeNameText = eSCMenuSceneRecipeNameText,
		eLink_MenuSceneItemRightPageBackGroundRibbon = 14900600,
		eLink_MenuSceneLeftFlipingPaperFiller = 14900700,
		eLink_MenuSceneLeftPaper = 14900800,
		eLink_MenuSceneMainCourseTab = eSCMenuSceneTabMainCourse,
		eLink_MenuSceneNewIemRibbon = 14900900,
		/// <summary>
		/// Same value, 5251, as eLink_MenuSceneAppetizerTab; adding 0 to 3 reaches each tab, for
		/// example 5251 + 2 = 5253, eSCMenuSceneTabDessert.
		/// </summary>
		eLink_MenuSceneRecipeSectionOffset = eSCMenuSceneTabAppetizer,
		eLink_MenuSceneRecipeSelection = 14901000,
		eLink_MenuSceneRightBackground = 14901100,
		eLink_MenuSceneRightPaper = 14901200,
		eLink_MenuSceneRightPaperFiller = 14901300,
		eLink_MenuSceneRightPaperFiller1 = 14901401,
		eLink_MenuSceneTablePaper = 14901500,
		/// <summary>
		/// Equals 6383, the appetizer tab text, which is the first of the four tab texts.
		/// </summary>
		eLink_MenuSectionTabText_Unselected = eSCMenuSceneTabAppetizerText
	}
}
