namespace StarChef
{
	public enum SCUIOrderDeliveredSceneTagIndex
	{
		kCloseButton = 2470010,
		kDiscardButton = 2470020,
		kDiscardTextTag = 2470030,
		kFBImage = 2470040,
		kHeaderTxt = 2470050,
		kItemCountText = 2470060,
		kItemImage = 2470070,
		kItemPriceText = 2470080,
		kListViewOrderNow = 2470090,
		kOrderNowBoards = 2470100,
		kPlayerVisitGroup = 2470110,
		kUsername = 2470120
	}
}
