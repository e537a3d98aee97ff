namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCOrderManager.cs.
	/// </summary>
	public enum SCCollectableBoosterIDs
	{
		eSCCollectableBoosterPackXP = 0,
		eSCCollectableBoosterPackCoins = 1
	}
}
