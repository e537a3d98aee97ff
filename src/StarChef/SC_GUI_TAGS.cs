namespace StarChef
{
	/// <summary>
	/// Tags read by SCFacebookFriend.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SC_GUI_TAGS
	{
		PLAY_WITH_FRIEND_DIALOG_TAG = (int)UserInterfaceSceneTags.ePlayWithFriendScene,
		CHEF_CIRCLE_DIALOG_TAG = (int)UserInterfaceSceneTags.eChefCircleScene,
		FACEBOOK_LOGIN_SUCCESSFUL_ALERT_TAG = (int)UserInterfaceSceneTags.eFacebookLoginAlertDialog
	}
}
