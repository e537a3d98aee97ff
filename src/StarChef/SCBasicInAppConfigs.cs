namespace StarChef
{
	/// <summary>
	/// Fixed layout of the in-app store: six pack slots.
	/// </summary>
	public static class SCBasicInAppConfigs
	{
		public const int PACK_COUNT = 6;
	}
}
