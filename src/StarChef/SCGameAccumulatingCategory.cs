namespace StarChef
{
	/// <summary>
	/// Ingredient categories that accumulate in storage, from 1.
	/// </summary>
	public enum SCGameAccumulatingCategory
	{
		eSCGameAccumulatingCategoryCanned = 1,
		eSCGameAccumulatingCategoryDairy = 2,
		eSCGameAccumulatingCategoryFrozen = 3,
		eSCGameAccumulatingCategoryFruitsVegetable = 4,
		eSCGameAccumulatingCategoryHerbs = 5,
		eSCGameAccumulatingCategoryMeat = 6,
		eSCGameAccumulatingCategoryRefrigirated = 7,
		eSCGameAccumulatingCategorySpice = 8
	}
}
