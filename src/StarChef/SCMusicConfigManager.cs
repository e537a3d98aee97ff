namespace StarChef
{
	/// <summary>
	/// Levels at which the music service prompts appear, from the game variables
	/// ("apple_music_level", "apple_music_daily_recommendations_level").
	/// </summary>
	public class SCMusicConfigManager
	{
		private static SCMusicConfigManager _instance;

		public static SCMusicConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCMusicConfigManager();
				}
				return _instance;
			}
		}

		public int GetAppleMusicLevel()
		{
			return SCGameVariablesConfigManager.Instance().GetInt("apple_music_level");
		}

		public int GetAppleMusicDailyRecommendationsLevel()
		{
			return SCGameVariablesConfigManager.Instance().GetInt("apple_music_daily_recommendations_level");
		}
	}
}
