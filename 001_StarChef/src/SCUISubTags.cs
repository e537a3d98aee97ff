namespace StarChef
{
	public enum SCUISubTags
	{
		eUISubTagSceneTopBarGuiBackyard = 2500010,
		eUISubTagSceneTopBarGuiCook = 2500020
	}
}
