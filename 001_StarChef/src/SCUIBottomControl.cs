namespace StarChef
{
	public enum SCUIBottomControl
	{
		SC_TAG_DAILY_CHALLENGE_GOAL = (int)UserInterfaceSceneTags.eDailyChallengeGoalScene
	}
}
