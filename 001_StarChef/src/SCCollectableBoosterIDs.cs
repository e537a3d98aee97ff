namespace StarChef
{
	public enum SCCollectableBoosterIDs
	{
		eSCCollectableBoosterPackXP = 0,
		eSCCollectableBoosterPackCoins = 1
	}
}
