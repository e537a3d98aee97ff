namespace StarChef
{
	/// <summary>
	/// Z orders that SCUserInterfaceScene.CateringDialogsAndCurrencyAnimations.cs gives its dialogs and elements: values that
	/// SCDialogScene.GetSortingLayerNameForZorder knows (75 DefaultUIDialog, 77 ChildUIDialog, 120 CollectionAnim).
	/// </summary>
	public enum ElementDepth
	{
		DEPTH_UI_STAR_FIVE_STATUS_DIALOG = 75,
		DEPTH_UI_DIALOG_CUISINE_INTRO = 75,
		DEPTH_UI_NEW_RECIPE_COOKED = 75,
		DEPTH_UI_CHEF_STORE_ITEM_DELETE_DIALOG = 75,
		DEPTH_UI_ORDER_DELIVERY = 75,
		DEPTH_UI_ORDER_DELIVERED = 75,
		DEPTH_UI_CATERING_ORDER = 75,
		DEPTH_UI_CATERING_ORDER_COMPLETION = 75,
		DEPTH_UI_CATERING_HELP_ALERT = 75,
		DEPTH_UI_CATERING_EXTEND_TIME_ALERT = 75,
		DEPTH_UI_CATERING_CANCEL_EVENT_ALERT = 75,
		DEPTH_UI_CATERING_COLLECTION = 75
	}
}
