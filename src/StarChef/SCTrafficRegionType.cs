namespace StarChef
{
	/// <summary>
	/// Region ids of the traffic_details bundle for the stands where collectibles appear.
	/// </summary>
	public enum SCTrafficRegionType
	{
		eSCGoldCollectibleStand = 50,
		eSCDecorPointStand = 51
	}
}
