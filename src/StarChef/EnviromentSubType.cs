namespace StarChef
{
	/// <summary>
	/// Decorative sub types of the counter, sink, pass-through and wall pieces; SC and NS are the two styles of each piece.
	/// </summary>
	public enum EnviromentSubType
	{
		EnviromentSubTypeCounterRequestSC = 0,
		EnviromentSubTypeLargeCounterNS = 1,
		EnviromentSubTypeLargeCounterSC = 2,
		EnviromentSubTypeMediumCounterSC = 3,
		EnviromentSubTypePassthruNS = 4,
		EnviromentSubTypePassthruSC = 5,
		EnviromentSubTypeSinkNS = 6,
		EnviromentSubTypeSinkSC = 7,
		EnviromentSubTypeSmallCounterNS = 8,
		EnviromentSubTypeSmallCounterSC = 9,
		EnviromentSubTypeWallLargeNS = 10,
		EnviromentSubTypeWallLargeSC = 11,
		EnviromentSubTypeWallNS = 12,
		EnviromentSubTypeWallSC = 13
	}
}
