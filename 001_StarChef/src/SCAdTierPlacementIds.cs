namespace StarChef
{
	public enum SCAdTierPlacementIds
	{
	}
}
