namespace StarChef
{
	/// <summary>
	/// Tags read by SCCommunityEventManager.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum DIALOG_TYPE
	{
		DIALOG_TYPE_COMMUNITY_EVENT_REWARD_COLLECTION = (int)UserInterfaceSceneTags.eEntityCollectionDialog
	}
}
