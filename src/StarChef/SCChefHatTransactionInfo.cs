namespace StarChef
{
	/// <summary>
	/// Chef hat sink kinds for SCEventManager.SendChefHatSinkEvent after its four cases and the daily calendar (5).
	/// </summary>
	public enum SCChefHatTransactionInfo
	{
		CSCChefHatTransactionInfo_BuyingCharityKey = 6,
	}
}
