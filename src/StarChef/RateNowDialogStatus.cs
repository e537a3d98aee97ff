namespace StarChef
{
	/// <summary>
	/// The player's answer to the rate-now dialog.
	/// </summary>
	public enum RateNowDialogStatus
	{
		SC_RATE_NOW_ACCEPTED = 0,
		SC_RATE_NOW_DENIED = 1,
		SC_RATE_NOW_POSTPONED = 2
	}
}
