namespace StarChef
{
	public enum SCDialogType
	{
		WatchTvDialog = (int)UserInterfaceSceneTags.eOfferWallRewardDialog
	}
}
