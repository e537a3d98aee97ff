namespace StarChef
{
	/// <summary>
	/// Booster pack types that make ingredients cheaper: the goodies booster (SCBoosterPackType 1).
	/// </summary>
	public static class SCOfferTypes
	{
		public const int SC_OFFER_CHEAPER_INGREDIENTS = 1;
	}
}
