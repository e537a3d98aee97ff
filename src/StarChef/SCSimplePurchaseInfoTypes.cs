namespace StarChef
{
	/// <summary>
	/// Wall items for SCEventManager.SendSimplePurchaseEvent; both count as restaurant wall decor (5).
	/// </summary>
	public enum SCSimplePurchaseInfoTypes
	{
		eItemTypeWallDecor = 5,
		eItemTypeWindow = 5,
	}
}
