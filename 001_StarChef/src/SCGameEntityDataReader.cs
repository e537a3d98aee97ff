namespace StarChef
{
	/// <summary>
	/// Sub type numbers of entities as the data gives them.
	/// </summary>
	public class SCGameEntityDataReader
	{
		/// <summary>
		/// Table sub types, from 1.
		/// </summary>
		public enum eSCTableSubTypes
		{
			eSCTableSubTypeGarden = 1
		}
	}
}
