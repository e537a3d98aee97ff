namespace StarChef
{
	/// <summary>
	/// Z orders that SCUserInterfaceScene.OffersAndCreditDialogs.cs gives its dialogs and elements: values that
	/// SCDialogScene.GetSortingLayerNameForZorder knows (75 DefaultUIDialog, 77 ChildUIDialog, 120 CollectionAnim).
	/// </summary>
	public enum SC_LAYER_ORDER_Enums
	{
		DIALOG = 75,
		POPUP = 77
	}
}
