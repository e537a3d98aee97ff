/*
 * Keeps UI tags as compile-time integers, so callers can find screen elements by tag. The aliased
 * entries let code using these names and code using UserInterfaceSceneTags reach the same element.
 */
namespace StarChef
{
	/// <summary>
	/// Tags and constants read by SCStarChefTutorials.SceneCallbacks.cs, SCUserInterfaceManager.cs, SCUserInterfaceScene.TextsAndTutorialDialog.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public static class SCUITags
	{
		public const int SC_SCORE_BUTTON_TAG = 19050;
		/// <summary>
		/// Has the same value as SCUserInterfaceMenuTags.kBottomLeftChefHatButton, so both names
		/// find the same button.
		/// </summary>
		public const int SC_TOP_MENU_CHEFHATBUTTON_WITHNC = (int)UserInterfaceSceneTags.eSCChefHatsButton;
		/// <summary>
		/// These four tags have their own numbers, spaced 100 apart from 5501700 to 5502000.
		/// </summary>
		public const int eSCUIScreenSwallow = 5501700;
		public const int eUITagCropStatus = 5501800;
		public const int eUITagSceneTopBar = 5501900;
		public const int eUITagSceneTopBarGui = 5502000;
		/// <summary>
		/// Has the same value as SCUITagManager.SC_UI_HORI_MAIN_MENU_BG_TILE_TAG and kTopMenuBar,
		/// since all three read eTopMenu.
		/// </summary>
		public const int SC_TOP_MENU_POPUP_TAG = (int)UserInterfaceSceneTags.eTopMenu;
		public const int SC_SETTINGS_SCENE_TAG = (int)UserInterfaceSceneTags.eSettingsScene;
		public const int SC_SETTINGS_BUTTON_TAG = (int)UserInterfaceSceneTags.eSettingButton;
		public const int SC_CHANGE_LANGUAGE_SCENE_TAG = (int)UserInterfaceSceneTags.eChangeLanguageDialog;
		public const int SC_NOTIFICATION_SELECTION_SCENE_TAG = (int)UserInterfaceSceneTags.eLocalNotificationDialog;
		public const int SC_PROFILE_DIALOG_TAG = (int)UserInterfaceSceneTags.eProfileVisitorDialog;
		public const int SC_CHANGE_RESTAURANT_NAME_TAG = (int)UserInterfaceSceneTags.eChangeRestaurantNameDialog;
		public const int SC_WOODEN_CABINET_SCENE_TAG = (int)UserInterfaceSceneTags.eStoreWoodenCabinetSceneTag;
		/// <summary>
		/// Equals kSCRecipeCookDialogTagConstant, because both read eApplianceCookScene.
		/// </summary>
		public const int SC_RECIPE_BOOK_SCENE_COOK_SCENE_TAG = (int)UserInterfaceSceneTags.eApplianceCookScene;
		public const int SC_WINE_COUNTER_UI_SCENE_TAG = (int)UserInterfaceSceneTags.eWineCounterUISceneTag;
		public const int SC_CHEF_CIRCLE_BUTTON_SCENE_TAG = (int)UserInterfaceSceneTags.eChefCircleScene;
		public const int SC_CHEF_STORE_SCENE_TAG = (int)UserInterfaceSceneTags.eChefStoreScene;
		/// <summary>
		/// Equals kOrderDialog and kSCOrderWheelDialogTagConstant, so changing eOrderView moves all
		/// three together.
		/// </summary>
		public const int SC_ORDER_VIEW_SCENE_TAG = (int)UserInterfaceSceneTags.eOrderView;
		public const int SC_HELP_BUTTON_TAG = (int)UserInterfaceSceneTags.eHelpButton;
	}
}
