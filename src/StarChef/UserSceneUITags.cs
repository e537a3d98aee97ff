namespace StarChef
{
	/// <summary>
	/// Tags read by SCUserInterfaceScene.BottomBarAndStoreScenes.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum UserSceneUITags
	{
		eUserSceneUIRecipeReferenceTag = 7200100,
		eUserSceneUIRecipeStorage = (int)UserInterfaceSceneTags.eRecipeStoreSceneTag,
		eUserSceneUIRefrigiratorStorage = (int)UserInterfaceSceneTags.eStoreRefrigeratorSceneTag
	}
}
