namespace StarChef
{
	/// <summary>
	/// Reasons for SCEventManager.SendOutofCurrencyEvent: an in-app shop item lacks cash (its case 1).
	/// </summary>
	public enum SCInsufficientCurrencyReasons
	{
		eSCInsufficientCurrencyReasonInAppShopItem = 1,
	}
}
