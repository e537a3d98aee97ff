namespace StarChef
{
	public enum SCTerrainEntityIDs
	{
		SC_ENT_ID_CHEST = 4300100
	}
}
