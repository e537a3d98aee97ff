namespace StarChef
{
	/// <summary>
	/// Garden restaurant areas: a garden table is the decorative sub type of that name.
	/// </summary>
	public enum SCGardenRestaurantAreaTypes
	{
		eSCGardenRestaurantTable = SCDecorativeSubTypes.eSCDecorativeTypeGardenTable
	}
}
