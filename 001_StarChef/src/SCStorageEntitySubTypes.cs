namespace StarChef
{
	/// <summary>
	/// Storage sub types, from 1.
	/// </summary>
	public enum SCStorageEntitySubTypes
	{
		eSCStorageEntitySubTypeBackYard = 1,
		eSCStorageEntitySubTypeRecipe = 2,
		eSCStorageEntitySubTypeRefrigerator = 3
	}
}
