namespace StarChef
{
	/// <summary>
	/// Pack kinds for SCEventManager.SendIndividualInAppEvents: chef hats is its case 6.
	/// </summary>
	public enum IAP_PRODUCTS
	{
		CHEF_HATS = 6,
	}
}
