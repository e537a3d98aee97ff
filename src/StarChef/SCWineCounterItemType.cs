namespace StarChef
{
	/// <summary>
	/// Entry region of a wine counter slot: fruits or recipes (SCDefaults.SCPrefetchType, which the
	/// counter's slots are filled by).
	/// </summary>
	public enum SCWineCounterItemType
	{
		eSCWineCounterItemTypeFruits = (int)SCDefaults.SCPrefetchType.fruit,
		eSCWineCounterItemTypeRecipes = (int)SCDefaults.SCPrefetchType.recipe,
	}
}
