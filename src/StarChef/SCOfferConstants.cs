namespace StarChef
{
	/// <summary>
	/// Offer types beyond SCOfferType (starter 0, general 1): an inventory offer shows no reward text.
	/// </summary>
	public static class SCOfferConstants
	{
		public const int SC_OFFER_STORE_INVENTORY_OFFER = 2;
	}
}
