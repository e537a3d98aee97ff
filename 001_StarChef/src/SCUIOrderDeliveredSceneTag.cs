namespace StarChef
{
	public enum SCUIOrderDeliveredSceneTag
	{
		EdwardsImage = 2460010
	}
}
