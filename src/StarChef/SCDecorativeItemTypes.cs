namespace StarChef
{
	/// <summary>
	/// Decorative item categories, from 1.
	/// </summary>
	public enum SCDecorativeItemTypes
	{
		eSCDecorativeItemTypeDecorFloorCategory = 1,
		eSCDecorativeItemTypeDecorGardenWallCategory = 2,
		eSCDecorativeItemTypeDecorWallIngredientCategory = 3
	}
}
