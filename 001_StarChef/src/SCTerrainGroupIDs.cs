namespace StarChef
{
	public enum SCTerrainGroupIDs
	{
		kTerrainGroupIDFarm = 2370010,
		kTerrainGroupIDParkingLot = 2370020
	}
}
