namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCTileMapScene.DeliveryAndTrucks.cs, SCTileMapScene.TouchesAndPanning.cs, SCTileMapScene.cs.
	/// </summary>
	public enum SCSCeneZoomDirection
	{
		eSCSCeneZoomDirectionNone = 0,
		eSCSCeneZoomDirectionIn = 1,
		eSCSCeneZoomDirectionOut = 2
	}
}
