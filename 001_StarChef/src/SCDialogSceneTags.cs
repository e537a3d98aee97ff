namespace StarChef
{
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
