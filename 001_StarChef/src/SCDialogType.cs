namespace StarChef
{
	public enum SCDialogType
	{
		WatchTvDialog = 75
	}
}
