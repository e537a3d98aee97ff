namespace StarChef
{
	/// <summary>
	/// Special utility items, from 1.
	/// </summary>
	public enum SCUtilityItemType
	{
		eSCParkingLot = 1,
		eSCSingerStage = 2,
		eSCWineCounter = 3
	}
}
