namespace StarChef
{
	/// <summary>
	/// Booster pack types of the weekday events, as listed in a pack's "types".
	/// </summary>
	public static class SCBoosterItemTypes
	{
		public const int BOOSTER_TYPE_MEGA_MONDAY = 11;
		public const int BOOSTER_TYPE_SUPER_SATURDAY = 12;
	}
}
