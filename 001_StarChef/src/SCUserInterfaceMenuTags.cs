namespace StarChef
{
	public enum SCUserInterfaceMenuTags
	{
		kAccountMenu = 5600100,
		kBottomLeftChefHatButton = 5600200,
		kBottomLeftMenu = 5600300,
		kBottomMenu = 5600400,
		kBottomMenuBoostTagOpen = 5600500,
		kBottomMenuGroupAllItems = 5600600,
		kBottomMenuItemSalesTagOpenSparkleBase = 5600700,
		kBottomMenuItemSalesTagOpenTextLabel = 5600800,
		kBottomMenuNotificationLabel = 5600900,
		kBottomMenuSalesTagOpen = 5601000,
		kBottomRightMenu = 5601100,
		kChefHatSpecialPanel = 5601200,
		kInAppDialogScene = 5601300,
		kInAppOutOfCurrencyDialogScene = 5601400,
		kInstantDialog = 5601500,
		kNeighbouringBar = 5601600,
		kOrderDialog = 5601700,
		kRightMenu = 5601800,
		kTopMenuBar = 5601900
	}
}
