namespace StarChef
{
	public enum SCUISubTags
	{
		eUISubTagSceneTopBarGuiBackyard = 5200100,
		eUISubTagSceneTopBarGuiCook = 5200200
	}
}
