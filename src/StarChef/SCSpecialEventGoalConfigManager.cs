namespace StarChef
{
	/// <summary>
	/// The spl_evnt_goal bundle: the seasonal special events and their goals.
	/// </summary>
	public class SCSpecialEventGoalConfigManager : SCGoalEventConfigManager
	{
		private static SCSpecialEventGoalConfigManager _instance;

		public static SCSpecialEventGoalConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCSpecialEventGoalConfigManager();
				}
				return _instance;
			}
		}

		public int GetSpecialEventStartTimeForEvent(int inEventId)
		{
			return GetStartTimeForEvent(inEventId);
		}
	}
}
