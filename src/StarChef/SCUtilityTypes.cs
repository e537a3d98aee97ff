namespace StarChef
{
	/// <summary>
	/// Utility entity sub types.
	/// </summary>
	public class SCUtilityTypes
	{
		public const uint eSCUtilityTypeVoid = 0;
	}
}
