namespace StarChef
{
	/// <summary>
	/// Sub type numbers of entities as the data gives them.
	/// </summary>
	public class SCGameEntityDataReader
	{
		/// <summary>
		/// Table sub types: a garden table is the decorative sub type of that name.
		/// </summary>
		public enum eSCTableSubTypes
		{
			eSCTableSubTypeGarden = (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenTable
		}
	}
}
