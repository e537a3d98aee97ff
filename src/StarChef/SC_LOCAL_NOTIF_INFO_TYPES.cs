namespace StarChef
{
	/// <summary>
	/// Kinds ("typ") of local notification infos in the notif_infs bundle; 0 is the come-back notification.
	/// </summary>
	public enum SC_LOCAL_NOTIF_INFO_TYPES
	{
		NOTIF_COMEBACK = 0,
		NOTIF_UNLIMITED_POTS = 1,
	}
}
