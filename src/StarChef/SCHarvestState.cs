namespace StarChef
{
	/// <summary>
	/// The harvest state field of an entity (recipes keep their category in it): 3 is harvestable.
	/// </summary>
	public enum SCHarvestState
	{
		eSCHarvestStateHarvestable = 3,
		eSCHarvestStateRecycled = 4
	}
}
