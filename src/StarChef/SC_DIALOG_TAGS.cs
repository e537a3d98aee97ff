namespace StarChef
{
	/// <summary>
	/// Tags read by SCUserInterfaceScene.AdsAndUIBuild.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SC_DIALOG_TAGS
	{
		SC_TV_OFFER_REWARD_DIALOG = (int)UserInterfaceSceneTags.eOfferWallRewardDialog
	}
}
