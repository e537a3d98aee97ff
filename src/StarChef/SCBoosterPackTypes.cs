namespace StarChef
{
	/// <summary>
	/// Booster pack types as listed in a pack's "types" (the SCBoosterPackType numbers), whether it is free or bought, and the offer type of a time-limited pack.
	/// </summary>
	public static class SCBoosterPackTypes
	{
		public const int SC_BOOSTER_PACK_REDUCE_SEED = 1;
		public const int eSCBoosterPackCookTime = 2;
		public const int SC_BOOSTER_PACK_LEMON = 5;
		public const int SC_BOOSTER_PACK_YIELD = 6;
		public const int eSCBoosterPackTypeFree = 31;
		public const int eSCBoosterPackTypePurchasable = 32;
		public const int eSCOfferTimeLimited = 1;
	}
}
