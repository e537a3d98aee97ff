namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCGameObjectManager.WallDecorativesAndTerrainPlots.cs.
	/// </summary>
	public enum SCTerrainGroupIDs
	{
		kTerrainGroupIDParkingLot = 18,
		kTerrainGroupIDFarm = 20
	}
}
