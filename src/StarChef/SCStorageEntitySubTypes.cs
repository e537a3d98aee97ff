namespace StarChef
{
	/// <summary>
	/// Storage sub types, as the interface scene tells the storages apart: 1 the recipe storage
	/// (the counter the cooked dishes go to), 2 the refrigerator, 3 the wooden cabinet.
	/// </summary>
	public enum SCStorageEntitySubTypes
	{
		eSCStorageEntitySubTypeRecipe = 1,
		eSCStorageEntitySubTypeRefrigerator = 2,
		eSCStorageEntitySubTypeBackYard = 3
	}
}
