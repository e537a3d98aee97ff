namespace StarChef
{
	/// <summary>
	/// Harvest state a recipe entity carries in the bundle: 1 is a recipe that cannot be ordered now (seasonal); 2 is a garden restaurant recipe.
	/// </summary>
	public enum SCCookableState
	{
		eSCNotAvailable = 1,
	}
}
