namespace StarChef
{
	/// <summary>
	/// Tags read by SCUserInterfaceScene.AdsAndUIBuild.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SC_SPECIAL_OFFERS_UI_TAGS
	{
		SC_SPECIAL_OFFERS_TIME_TEXT_DISPLAY = 6800100,
		SC_SPECIAL_OFFER_ICON_BALLOON = 6800200,
		SC_SPECIAL_OFFER_ICON_BOOSTERS = 6800300,
		SC_SPECIAL_OFFER_ICON_CAKE = 6800400,
		SC_SPECIAL_OFFER_ICON_FUNDS = 6800500,
		SC_SPECIAL_OFFER_ICON_SYPHONS = 6800600
	}
}
