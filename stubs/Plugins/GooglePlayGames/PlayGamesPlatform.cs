using GooglePlayGames.BasicApi;

// Stand-in for Google Play Games' PlayGamesPlatform. Activating it leaves the engine's own social
// platform in place, on which nobody is signed in; signing out does nothing.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled { get; set; }

		public static void InitializeInstance(PlayGamesClientConfiguration inConfiguration)
		{
		}

		public static void Activate()
		{
		}

		public void SignOut()
		{
		}
	}
}
