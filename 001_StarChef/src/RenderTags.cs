namespace StarChef
{
	public enum RenderTags
	{
		kTagProgressElement = 2160010,
		kTagRefrigeratorDairyList = 2160020,
		kTagRefrigeratorMeatStoreList = 2160030,
		kTagRefrigeratorSuperMarketList = 2160040,
		kTagStorageTopScene = 2160050,
		kTagStoreTabDairyButton = 2160060,
		kTagStoreTabDairyButtonTextTouched = 2160070,
		kTagStoreTabMeatStoreButton = 2160080,
		kTagStoreTabMeatStoreButtonTextTouched = 2160090,
		kTagStoreTabSuperMarketButton = 2160100,
		kTagStoreTabSuperMarketButtonTextTouched = 2160110,
		kTagWindowSceneCloseButton = 2160120
	}
}
