namespace StarChef
{
	/// <summary>
	/// Chef store slot states beyond SCChefStoreSlotStates (which ends at 2): buy, Facebook locked or unlocked, native ad.
	/// </summary>
	public enum SCChefStoreSlotExtendedStates
	{
		eSCChefStoreSlotExtendedStateBuy = 3,
		eSCChefStoreSlotExtendedStateLockedFB = 4,
		eSCChefStoreSlotExtendedStateUnlockedFB = 5,
		eSCChefStoreSlotExtendedStateNativeAd = 6,
	}
}
