namespace StarChef
{
	/// <summary>
	/// Sub types of recipe entities: the four courses of the menu, and recipes that only go into
	/// other recipes.
	/// </summary>
	public enum SCRecipeSubTypes
	{
		eSCRecipeTypeAppetizer = 1,
		eSCRecipeTypeMainCourse = 2,
		eSCRecipeTypeDesserts = 3,
		eSCRecipeTypeBeverages = 4,
		eSCRecipeTypeSubRecipe = 5,
	}
}
