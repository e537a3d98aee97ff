namespace StarChef
{
	/// <summary>
	/// Goal kinds of the daily challenge.
	/// </summary>
	public enum eDCGType
	{
		eDCGGoalTypeCook = 0,
		eDCGGoalTypeIngredients = 1
	}
}
