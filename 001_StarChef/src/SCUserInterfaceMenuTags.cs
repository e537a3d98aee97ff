namespace StarChef
{
	public enum SCUserInterfaceMenuTags
	{
		kAccountMenu = 2560010,
		kBottomLeftChefHatButton = 2560020,
		kBottomLeftMenu = 2560030,
		kBottomMenu = 2560040,
		kBottomMenuBoostTagOpen = 2560050,
		kBottomMenuGroupAllItems = 2560060,
		kBottomMenuItemSalesTagOpenSparkleBase = 2560070,
		kBottomMenuItemSalesTagOpenTextLabel = 2560080,
		kBottomMenuNotificationLabel = 2560090,
		kBottomMenuSalesTagOpen = 2560100,
		kBottomRightMenu = 2560110,
		kChefHatSpecialPanel = 2560120,
		kInAppDialogScene = 2560130,
		kInAppOutOfCurrencyDialogScene = 2560140,
		kInstantDialog = 2560150,
		kNeighbouringBar = 2560160,
		kOrderDialog = 2560170,
		kRightMenu = 2560180,
		kTopMenuBar = 2560190
	}
}
