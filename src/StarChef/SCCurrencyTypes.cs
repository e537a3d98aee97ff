namespace StarChef
{
	/// <summary>
	/// Currencies that a special decorative object earns.
	/// </summary>
	public enum SCCurrencyTypes
	{
		eSCCurrencyGold = 1,
		eSCCurrencyPrime = 2,
		eSCCurrencyDiamond = 3,
	}
}
