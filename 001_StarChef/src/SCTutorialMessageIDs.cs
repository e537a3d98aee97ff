namespace StarChef
{
	public static class SCTutorialMessageIDs
	{
		public const int POOL_PARTY_INTRO_TUTORIAL = 2390010;
		public const int POOL_PARTY_PICK_DISLAY_SELECT_TUTORIAL = 2390020;
		public const int POOL_PARTY_RECIPE_PICK_SELECT_SCREEN = 2390030;
		public const int POOL_PARTY_RECIPE_PICK_SELECT_SWIPE_TUTORIAL = 2390040;
		public const int POOL_PARTY_RECIPE_SELECT_TUTORIAL = 2390050;
	}
}
