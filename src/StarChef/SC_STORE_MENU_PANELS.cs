namespace StarChef
{
	/// <summary>
	/// Panels of the store menu: the settings panel is the settings dialog, under the tag the user
	/// interface scene shows it with.
	/// </summary>
	public enum SC_STORE_MENU_PANELS
	{
		SETTINGS_MENU_PANEL = UserInterfaceSceneTags.eSettingsScene
	}
}
