namespace StarChef
{
	/// <summary>
	/// Z orders that SCUserInterfaceScene.CateringDialogsAndCurrencyAnimations.cs gives its dialogs and elements: values that
	/// SCDialogScene.GetSortingLayerNameForZorder knows (75 DefaultUIDialog, 77 ChildUIDialog, 120 CollectionAnim).
	/// </summary>
	public enum ZOrderEmumTypes
	{
		COLLECTION_ANIM_ORDER = 120
	}
}
