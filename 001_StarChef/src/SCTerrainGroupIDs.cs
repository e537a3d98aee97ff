namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCGameObjectManager.14.cs.
	/// </summary>
	public enum SCTerrainGroupIDs
	{
		kTerrainGroupIDParkingLot = 18,
		kTerrainGroupIDFarm = 20
	}
}
