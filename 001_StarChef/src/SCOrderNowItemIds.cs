namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCTileMapScene.2.cs.
	/// </summary>
	public enum SCOrderNowItemIds
	{
		eOrderNowItemNone = 0
	}
}
