namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCTileMapScene.DeliveryAndTrucks.cs.
	/// </summary>
	public enum SCOrderNowItemIds
	{
		eOrderNowItemNone = 0
	}
}
