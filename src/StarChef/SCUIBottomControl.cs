namespace StarChef
{
	/// <summary>
	/// Tags read by SCUserInterfaceScene.RedesignControlsAndLevelUp.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCUIBottomControl
	{
		SC_TAG_DAILY_CHALLENGE_GOAL = (int)UserInterfaceSceneTags.eDailyChallengeGoalScene
	}
}
