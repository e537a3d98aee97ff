namespace StarChef
{
	/// <summary>
	/// Currencies whose A/B test starting amounts SCEventManager reads.
	/// </summary>
	public enum SCCurrencyValueType
	{
		CASH = 1,
		COINS = 2,
		GOODIES = 3,
	}
}
