namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCTileMapScene.2.cs, SCTileMapScene.5.cs, SCTileMapScene.cs.
	/// </summary>
	public enum SCSCeneZoomDirection
	{
		eSCSCeneZoomDirectionNone = 0,
		eSCSCeneZoomDirectionIn = 1,
		eSCSCeneZoomDirectionOut = 2
	}
}
