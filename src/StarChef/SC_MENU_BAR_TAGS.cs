namespace StarChef
{
	/// <summary>
	/// Tags read by SCUserInterfaceScene.AdsAndUIBuild.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SC_MENU_BAR_TAGS
	{
		SC_MENU_BAR_AREA_HIDE = 6500200,
		SC_MENU_BAR_AREA_RESET = 6500300,
		SC_MENU_BAR_ARROW_BUTTON = 6500400,
		SC_MENU_BAR_FEATURED_AREA = 6500600,
		SC_MENU_BAR_STARTER_ICON = (int)UserInterfaceSceneTags.eOfferPackControl,
		SC_MENU_BAR_THANKS_GIVING_ICON = 6500800,
		SC_MENU_NEIHGBOUR_LIST = 6500900,
		SC_NAME_HUD_PANEL = (int)UserInterfaceSceneTags.eNeighbourMenuHud,
		SC_OFFER_ICON_BACKGROUND = 6501100,
		SC_SPECIAL_OFFER_MENU_ICON_BACKGROUND = 6501200,
		SC_STARTER_PACK_ICON_BACKGROUND = 6501300,
		SC_STORE_MENU_PANEL_ELEMENTS = (int)UserInterfaceSceneTags.eBottomMenuStoreElement,
		SC_TOP_MENU_PANEL = (int)UserInterfaceSceneTags.eTopMenu,
		SC_BOTTOM_MENU_PANEL = (int)UserInterfaceSceneTags.eBottomMenu,
		SC_MENU_BAR_DAILY_CALENDAR_COMING_SOON = (int)UserInterfaceSceneTags.eDailyCalendarComingSoonCntrl
	}
}
