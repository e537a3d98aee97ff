namespace StarChef
{
	/// <summary>
	/// Finds the id under which the platform's achievement service knows one of the game's
	/// achievements.
	/// </summary>
	public class SCAchievementIDFetcher
	{
		private static SCAchievementIDFetcher _instance;

		public static SCAchievementIDFetcher Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCAchievementIDFetcher();
				}
				return _instance;
			}
		}

		/// <summary>
		/// The achievement's platform id, or the game's own id when the bundle gives none.
		/// </summary>
		public string GetGameCenterAchievementID(string inId)
		{
			SCAchievementInfo aInfo = SCGameCenterConfig.Instance.GetAchievementInfoWithId(inId);
			if (aInfo != null && aInfo.GetPlatformId().Length > 0)
			{
				return aInfo.GetPlatformId();
			}
			return inId;
		}
	}
}
