namespace StarChef
{
	public enum INVITEFRIENDS_ENUM
	{
		userInviteNewFriendsViaFB = 0
	}
}
