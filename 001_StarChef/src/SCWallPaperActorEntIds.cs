namespace StarChef
{
	public enum SCWallPaperActorEntIds
	{
		SC_ACT_ID_FOODTRUCK_TERRAIN_1 = 5800101
	}
}
