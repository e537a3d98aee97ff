namespace StarChef
{
	public enum UserSceneUITags
	{
		eUserSceneUIRecipeReferenceTag = 7300100,
		eUserSceneUIRecipeStorage = 7300200,
		eUserSceneUIRefrigiratorStorage = 7300300
	}
}
