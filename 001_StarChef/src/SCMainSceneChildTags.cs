namespace StarChef
{
	public enum SCMainSceneChildTags
	{
		eSCUISceneElementTopMenu = (int)UserInterfaceSceneTags.eTopMenu
	}
}
