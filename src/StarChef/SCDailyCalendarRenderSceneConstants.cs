namespace StarChef
{
	/// <summary>
	/// Tag and image paths the daily calendar scenes share: the calendar scene's tag (15089, as
	/// the interface scene looks it up) and the standard and premium chef hat icons.
	/// </summary>
	public static class SCDailyCalendarRenderSceneConstants
	{
		public const int SC_DAILY_CALENDAR_SCENE_TAG = 15089;
		public const string SC_DC_GAMEPLAY_UI_ASSET_PATH = "assets/images/ui_graphics/gameplay_scene/";
		public const string SC_DC_STANDARD_CHEF_HATS_ICON = "chef_hat_standard_icon.png";
		public const string SC_DC_PREMIUM_CHEF_HATS_ICON = "chef_hat_premium_icon.png";
	}
}
