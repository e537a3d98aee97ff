namespace StarChef
{
	/// <summary>
	/// Cash sources by level, after the thirteen of SCEventCashSourcesByLevel.
	/// </summary>
	public enum SCCashSources
	{
		REFERRAL_REWARDS = 14,
	}
}
