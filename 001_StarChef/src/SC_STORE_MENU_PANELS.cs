namespace StarChef
{
	/// <summary>
	/// Panels of the store menu.
	/// </summary>
	public enum SC_STORE_MENU_PANELS
	{
		SETTINGS_MENU_PANEL = 0
	}
}
