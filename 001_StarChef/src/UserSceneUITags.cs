namespace StarChef
{
	public enum UserSceneUITags
	{
		eUserSceneUIRecipeReferenceTag = 7200100,
		eUserSceneUIRecipeStorage = (int)UserInterfaceSceneTags.eRecipeStoreSceneTag,
		eUserSceneUIRefrigiratorStorage = (int)UserInterfaceSceneTags.eStoreRefrigeratorSceneTag
	}
}
