namespace StarChef
{
	public enum SCUIOrderDeliveryBreakSceneTagIndex
	{
		kCashTextTagIndex = 2480010,
		kCountDownTagIndex = 2480020,
		kSceneDescTextTagIndex = 2480030,
		kSceneHeadTextTagIndex = 2480040,
		kSpeedUpBtnTagOrderDeliveryBreakScene = 2480050
	}
}
