namespace StarChef
{
	/// <summary>
	/// Tags read by SCUserInterfaceScene.AdsAndUIBuild.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SC_ICON_BACKGROUND_TAGS
	{
		SC_ICON_TAG_1 = 6200101,
		SC_ICON_TAG_BADGE_MESSAGE_COUNT = (int)UserInterfaceSceneTags.eStoreUnlockNotifCount
	}
}
