namespace StarChef
{
	public enum SC_DIALOG_TAGS
	{
		SC_TV_OFFER_REWARD_DIALOG = (int)UserInterfaceSceneTags.eOfferWallRewardDialog
	}
}
