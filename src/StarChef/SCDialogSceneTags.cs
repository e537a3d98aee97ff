namespace StarChef
{
	/// <summary>
	/// Tags read by SCUserInterfaceScene.BottomBarAndStoreScenes.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCDialogSceneTags
	{
		eAppliancesSceneTag = (int)UserInterfaceSceneTags.eStoreAppliancesScene,
		eTableSetSceneTag = (int)UserInterfaceSceneTags.eStoreTableSetsScene,
		eDecorativesSceneTag = (int)UserInterfaceSceneTags.eStoreDecorativesScene,
		eIngredientSceneTag = (int)UserInterfaceSceneTags.eStoreIngredientsScene,
		eStaffsSceneTag = (int)UserInterfaceSceneTags.eStoreStaffsScene,
		eBackyardItemsSceneTag = (int)UserInterfaceSceneTags.eStoreFarmItemScene
	}
}
