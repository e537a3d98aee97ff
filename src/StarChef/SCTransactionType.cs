namespace StarChef
{
	/// <summary>
	/// Ingredient purchases for SCEventManager.SendSimplePurchaseEvent (13 is its ingredient case).
	/// </summary>
	public enum SCTransactionType
	{
		INGREDIENT_STORE_COLLECTION_EVENT = 13,
	}
}
