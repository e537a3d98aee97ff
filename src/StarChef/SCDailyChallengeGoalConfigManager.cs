namespace StarChef
{
	/// <summary>
	/// The daily_challenge_goal bundle: the daily challenges and their goals.
	/// </summary>
	public class SCDailyChallengeGoalConfigManager : SCGoalEventConfigManager
	{
		private static SCDailyChallengeGoalConfigManager _instance;

		public static SCDailyChallengeGoalConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCDailyChallengeGoalConfigManager();
				}
				return _instance;
			}
		}

		public int GetDailyChallengeStartTimeForEvent(int inEventId)
		{
			return GetStartTimeForEvent(inEventId);
		}
	}
}
