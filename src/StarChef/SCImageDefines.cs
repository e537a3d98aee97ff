namespace StarChef
{
	/// <summary>
	/// Image file names.
	/// </summary>
	public class SCImageDefines
	{
		public const string PNG_EXT = ".png";
	}
}
