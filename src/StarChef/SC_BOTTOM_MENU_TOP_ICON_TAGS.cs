namespace StarChef
{
	/// <summary>
	/// Tags read by SCUserInterfaceScene.AdsAndUIBuild.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SC_BOTTOM_MENU_TOP_ICON_TAGS
	{
		SC_STORE_CLOSE_STATE_OFF_MESSAGE_LABEL = (int)UserInterfaceSceneTags.eStoreStateOffTagText
	}
}
