namespace StarChef
{
	public enum UserSceneUITags
	{
		eUserSceneUIRecipeReferenceTag = 2780010,
		eUserSceneUIRecipeStorage = 2780020,
		eUserSceneUIRefrigiratorStorage = 2780030
	}
}
