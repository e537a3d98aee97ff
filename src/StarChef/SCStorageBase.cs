namespace StarChef
{
	/// <summary>
	/// The kinds of storage whose content the storage collection scene shows.
	/// </summary>
	public static class SCStorageBase
	{
		public enum SCStorageType
		{
			Ingredients = 0,
			PreppedIngredients = 1,
			Recipe = 2
		}
	}
}
