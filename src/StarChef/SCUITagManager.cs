namespace StarChef
{
	/// <summary>
	/// Tags and constants read by SCUserInterfaceScene.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public static class SCUITagManager
	{
		public const int SC_UI_BASE_FRIENDS_GIFT_TAG = 5400100;
		public const int SC_UI_COOKOFF_BORDER_TAG = 5400300;
		public const int SC_UI_DEALS_BTN_TAG = 5400400;
		public const int SC_UI_EVENT_START_BUTTON_TAG = 5400500;
		public const int SC_UI_CHEF_HATS_PANEL_TAG = (int)UserInterfaceSceneTags.eSCChefHatsPanel;
		public const int SC_UI_HORI_MAIN_MENU_BG_TILE_TAG = (int)UserInterfaceSceneTags.eTopMenu;
	}
}
