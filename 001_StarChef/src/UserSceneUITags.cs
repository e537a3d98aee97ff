namespace StarChef
{
	public enum UserSceneUITags
	{
		eUserSceneUIRecipeReferenceTag = 7200100,
		eUserSceneUIRecipeStorage = 7200200,
		eUserSceneUIRefrigiratorStorage = 7200300
	}
}
