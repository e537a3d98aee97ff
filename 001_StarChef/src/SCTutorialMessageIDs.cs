namespace StarChef
{
	/// <summary>
	/// Tags and constants read by SCStarChefTutorials.3.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public static class SCTutorialMessageIDs
	{
		public const int POOL_PARTY_INTRO_TUTORIAL = 4600100;
		public const int POOL_PARTY_PICK_DISLAY_SELECT_TUTORIAL = 4600200;
		public const int POOL_PARTY_RECIPE_PICK_SELECT_SCREEN = 4600300;
		public const int POOL_PARTY_RECIPE_PICK_SELECT_SWIPE_TUTORIAL = 4600400;
		public const int POOL_PARTY_RECIPE_SELECT_TUTORIAL = 4600500;
	}
}
