namespace StarChef
{
	/// <summary>
	/// Multiplier booster pack types, as listed in a pack's "types".
	/// </summary>
	public enum eBoosterPackType
	{
		BoosterPackType_Mulitplier_1x = 21,
		BoosterPackType_Mulitplier_2x = 22,
		BoosterPackType_Mulitplier_3x = 23,
		BoosterPackType_Mulitplier_4x = 24,
		BoosterPackType_Mulitplier_5x = 25,
		BoosterPackType_Mulitplier_6x = 26,
	}
}
