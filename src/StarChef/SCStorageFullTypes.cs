namespace StarChef
{
	/// <summary>
	/// Which storage is full.
	/// </summary>
	public enum SCStorageFullTypes
	{
		eSCStorageFullTypeRecipe = 0
	}
}
