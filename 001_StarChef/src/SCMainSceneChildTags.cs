namespace StarChef
{
	public enum SCMainSceneChildTags
	{
		eSCUISceneElementTopMenu = 3800100
	}
}
