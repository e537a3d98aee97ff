namespace StarChef
{
	/// <summary>
	/// Tags read by SCUserInterfaceScene.SetupAndTopMenu.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCUserInterfaceMenuTags
	{
		kAccountMenu = 5600100,
		kBottomLeftMenu = 5600300,
		kBottomMenuBoostTagOpen = 5600500,
		kBottomMenuGroupAllItems = 5600600,
		kBottomMenuNotificationLabel = 5600900,
		kBottomRightMenu = 5601100,
		kRightMenu = 5601800,
		kOrderDialog = (int)UserInterfaceSceneTags.eOrderView,
		kBottomMenu = (int)UserInterfaceSceneTags.eBottomMenu,
		kBottomMenuSalesTagOpen = (int)UserInterfaceSceneTags.eStoreOpenStateOffTag,
		kBottomMenuItemSalesTagOpenTextLabel = (int)UserInterfaceSceneTags.eStoreStateOffTagText,
		kBottomMenuItemSalesTagOpenSparkleBase = (int)UserInterfaceSceneTags.eStoreStateOffTagSpark1,
		kTopMenuBar = (int)UserInterfaceSceneTags.eTopMenu,
		kBottomLeftChefHatButton = (int)UserInterfaceSceneTags.eSCChefHatsButton,
		kInAppDialogScene = (int)UserInterfaceSceneTags.eInAppBigUIScene,
		kInAppOutOfCurrencyDialogScene = (int)UserInterfaceSceneTags.eOutOfCurrencyDialog,
		kInstantDialog = (int)UserInterfaceSceneTags.eInstantDialog,
		kNeighbouringBar = (int)UserInterfaceSceneTags.eNeighbourMenuHud,
		kChefHatSpecialPanel = (int)UserInterfaceSceneTags.eSCChefHatsPanel
	}
}
