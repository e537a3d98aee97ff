namespace StarChef
{
	/// <summary>
	/// Collectible kinds passed to SCTileMapScene.ShowCollectible; a harvest drops a decor point pickup (14).
	/// </summary>
	public enum SCCostCurrencyids
	{
		SC_COST_CURRENCY_HARVEST = 14,
	}
}
