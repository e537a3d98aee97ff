namespace StarChef
{
	/// <summary>
	/// Where a free video reward was started from, as SCEventManager reports it.
	/// </summary>
	public enum SCFreeRewardSource
	{
		VideoAdTV_RewardScene = 1,
		VideoAdTV_RewardAdDialog = 2,
	}
}
