namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCFacebookFriend.cs.
	/// </summary>
	public enum INVITEFRIENDS_ENUM
	{
		userInviteNewFriendsViaFB = 1
	}
}
