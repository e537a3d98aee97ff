namespace StarChef
{
	/// <summary>
	/// How a collectible appears on the map: from a path it uses the point given to SCTileMapScene.ShowCollectible (1, as the backyard passes it); other states pick a point in a region.
	/// </summary>
	public enum SCCollectibleState
	{
		eCollectibleStateAppearFromPath = 1,
	}
}
