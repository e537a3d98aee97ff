namespace StarChef
{
	/// <summary>
	/// Kinds ("typ") of push notifications the server sends.
	/// </summary>
	public enum LOCAL_NOTIFICATION_TYPE
	{
		LNT_FRIEND_REQUEST = 1,
		LNT_CHEFSTORE_ITEM_KEPT = 2,
		LNT_HELP_STATION = 3,
	}
}
