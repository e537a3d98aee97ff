namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCStarChefDelegate.cs.
	/// </summary>
	public enum SCAdTierPlacementIds
	{
	}
}
