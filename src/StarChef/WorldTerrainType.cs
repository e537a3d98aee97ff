namespace StarChef
{
	/// <summary>
	/// Sub types of the terrain pieces around the restaurant whose animations load late or sway.
	/// </summary>
	public enum WorldTerrainType
	{
		WorldTerrainTypeCenterStreet = 1,
		WorldTerrainTypeLeftStreet = 2,
		WorldTerrainTypeLeftBush = 3
	}
}
