namespace StarChef
{
	/// <summary>
	/// Purchase categories for SCEventManager.SendSimplePurchaseEvent, numbered as its switch (1 appliances, 4 table, 5 restaurant wall decor, 6 restaurant floor decor, 7 kitchen wall decor, 9 backyard decor, 11 farm soil, 14 special objects).
	/// </summary>
	public enum SCEventPurchaseCategories
	{
		eSCPurchaseCategory_Appliances = 1,
		eSCPurchaseCategory_DoodadsTable = 4,
		eSCPurchaseCategory_DoodadsWall = 5,
		eSCPurchaseCategory_DoodadsDoor = 5,
		eSCPurchaseCategory_DoodadsFloor = 6,
		eSCPurchaseCategory_DoodadsWallOver = 7,
		eSCPurchaseCategory_DoodadsGarden = 9,
		eSCPurchaseCategory_DoodadsFarmItem = 11,
		eSCPurchaseCategory_DoodadsZenTub = 14,
		eSCPurchaseCategory_DoodadsSecureRoom = 14,
	}
}
