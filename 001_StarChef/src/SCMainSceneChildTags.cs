namespace StarChef
{
	public enum SCMainSceneChildTags
	{
		eSCUISceneElementTopMenu = 2300010
	}
}
