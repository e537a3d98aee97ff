namespace StarChef
{
	public enum SCUserInterfaceMenuTags
	{
		kAccountMenu = 5700100,
		kBottomLeftChefHatButton = 5700200,
		kBottomLeftMenu = 5700300,
		kBottomMenu = 5700400,
		kBottomMenuBoostTagOpen = 5700500,
		kBottomMenuGroupAllItems = 5700600,
		kBottomMenuItemSalesTagOpenSparkleBase = 5700700,
		kBottomMenuItemSalesTagOpenTextLabel = 5700800,
		kBottomMenuNotificationLabel = 5700900,
		kBottomMenuSalesTagOpen = 5701000,
		kBottomRightMenu = 5701100,
		kChefHatSpecialPanel = 5701200,
		kInAppDialogScene = 5701300,
		kInAppOutOfCurrencyDialogScene = 5701400,
		kInstantDialog = 5701500,
		kNeighbouringBar = 5701600,
		kOrderDialog = 5701700,
		kRightMenu = 5701800,
		kTopMenuBar = 5701900
	}
}
