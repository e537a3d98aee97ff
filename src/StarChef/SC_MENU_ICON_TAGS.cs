namespace StarChef
{
	/// <summary>
	/// Tags read by SCUserInterfaceScene.AdsAndUIBuild.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SC_MENU_ICON_TAGS
	{
		SC_MAIN_MENU_NOTIFICATION_OFFER_WALL = 6600100,
		SC_OFFER_DISABLE_BG = 6600200,
		SC_STORE_CLOSE_HOLDER_ELEMENTS = 6600300,
		SC_STORE_CLOSE_STATE_BACKGROUND = 6600400,
		SC_STORE_CLOSE_STATE_OFF_TAG = (int)UserInterfaceSceneTags.eStoreCloseStateOffTag,
		SC_STORE_OPEN_STATE_OFF_TAG = (int)UserInterfaceSceneTags.eStoreOpenStateOffTag,
		SC_STORE_ELEMENTS = (int)UserInterfaceSceneTags.eOrderView
	}
}
