namespace StarChef
{
	public enum SCTerrainGroupIDs
	{
		kTerrainGroupIDFarm = 4400100,
		kTerrainGroupIDParkingLot = 4400200
	}
}
