namespace StarChef
{
	public static class SCUITagManager
	{
		public const int SC_UI_BASE_FRIENDS_GIFT_TAG = 2520010;
		public const int SC_UI_CHEF_HATS_PANEL_TAG = 2520020;
		public const int SC_UI_COOKOFF_BORDER_TAG = 2520030;
		public const int SC_UI_DEALS_BTN_TAG = 2520040;
		public const int SC_UI_EVENT_START_BUTTON_TAG = 2520050;
		public const int SC_UI_HORI_MAIN_MENU_BG_TILE_TAG = 2520060;
	}
}
