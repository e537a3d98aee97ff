namespace StarChef
{
	/// <summary>
	/// Image variants of an entity.
	/// </summary>
	public enum SCGameEntityImageTypes
	{
		eSCGameEntityImageTypeFTUE = 0
	}
}
