namespace StarChef
{
	/// <summary>
	/// Chef hat sources as SCEventManager.SendChefHatSourceEvent numbers them: 2 catering, 3
	/// daily rewards.
	/// </summary>
	public enum SCGamePlayEvents
	{
		ChefHatSourceCatering = 2,
		GiftDailyBonus = 3,
	}
}
