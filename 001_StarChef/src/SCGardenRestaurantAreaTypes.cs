namespace StarChef
{
	/// <summary>
	/// Garden restaurant areas, from 1.
	/// </summary>
	public enum SCGardenRestaurantAreaTypes
	{
		eSCGardenRestaurantTable = 1
	}
}
