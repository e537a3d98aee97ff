namespace StarChef
{
	/// <summary>
	/// Entry region of a wine counter slot: fruits or recipes.
	/// </summary>
	public enum SCWineCounterItemType
	{
		eSCWineCounterItemTypeFruits = 0,
		eSCWineCounterItemTypeRecipes = 1,
	}
}
