namespace StarChef
{
	/// <summary>
	/// State of a currency item in the fortune hut collection.
	/// </summary>
	public enum FH_COLLECTION_ITEM_STATE
	{
		eFH_COLLECTION_ITEM_STATE_CREDITED = 0,
		eFH_COLLECTION_ITEM_STATE_NOTICE = 1
	}
}
