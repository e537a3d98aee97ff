namespace StarChef
{
	public enum SCDialogSceneTags
	{
		eAppliancesSceneTag = 2230010,
		eBackyardItemsSceneTag = 2230020,
		eDecorativesSceneTag = 2230030,
		eIngredientSceneTag = 2230040,
		eStaffsSceneTag = 2230050,
		eTableSetSceneTag = 2230060
	}
}
