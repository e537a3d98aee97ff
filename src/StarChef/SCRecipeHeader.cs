namespace StarChef
{
	/// <summary>
	/// Entity ids of the recipes that the cooking station treats apart (the star up goals of the
	/// first recipes cooked).
	/// </summary>
	public static class SCRecipeHeader
	{
		public const int kSCChoppedSaladEntityId = 7003;
		public const int kSCMargheritaPizzaEntityId = 7004;
		public const int kSCMyoFilledBunEntityId = 7005;
	}
}
