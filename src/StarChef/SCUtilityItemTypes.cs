namespace StarChef
{
	/// <summary>
	/// Storage utility item sub types, from 1.
	/// </summary>
	public enum SCUtilityItemTypes
	{
		Recipe = 1,
		Shelf = 2,
		WoodenCabinet = 3
	}
}
