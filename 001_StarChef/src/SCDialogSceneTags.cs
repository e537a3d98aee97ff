namespace StarChef
{
	public enum SCDialogSceneTags
	{
		eAppliancesSceneTag = 3300100,
		eBackyardItemsSceneTag = 3300200,
		eDecorativesSceneTag = 3300300,
		eIngredientSceneTag = 3300400,
		eStaffsSceneTag = 3300500,
		eTableSetSceneTag = 3300600
	}
}
