namespace StarChef
{
	/// <summary>
	/// Tags read by SCApplianceDeliveryStatusScene.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCUIElementTags
	{
		DELIVERY_STATUS_IMAGE = 5000100,
		DELIVERY_STATUS_PROGRESS_BAR = 5000200,
		DELIVERY_STATUS_TIME_TEXT = 5000300,
		DELIVERY_STATUS_TITLE = 5000400,
		INSTANT_CASH_COST_TEXT = 5000500,
		INSTANT_CASH_TOUCH_ACTION = 5212
	}
}
