namespace StarChef
{
	/// <summary>
	/// Tags and constants read by SCStarChefTutorials.StepStarting.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public static class SCTutorialMessageIDs
	{
		public const int POOL_PARTY_INTRO_TUTORIAL = (int)SCStarChefTutorialsTags.eSCTutPoolParty_1;
		public const int POOL_PARTY_PICK_DISLAY_SELECT_TUTORIAL = (int)SCStarChefTutorialsTags.eSCTutPoolParty_2;
		public const int POOL_PARTY_RECIPE_SELECT_TUTORIAL = (int)SCStarChefTutorialsTags.eSCTutPoolParty_3;
		public const int POOL_PARTY_RECIPE_PICK_SELECT_SCREEN = (int)SCStarChefTutorialsTags.eSCTutPoolParty_4;
		public const int POOL_PARTY_RECIPE_PICK_SELECT_SWIPE_TUTORIAL = (int)SCStarChefTutorialsTags.eSCTutPoolParty_5;
	}
}
