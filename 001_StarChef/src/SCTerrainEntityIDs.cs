namespace StarChef
{
	public enum SCTerrainEntityIDs
	{
		SC_ENT_ID_CHEST = 2360010
	}
}
