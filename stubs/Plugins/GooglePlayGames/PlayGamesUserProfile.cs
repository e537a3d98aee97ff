// Stand-in for Google Play Games' PlayGamesUserProfile: a player's profile with its avatar URL.
// Nobody is signed in, so the stand-in never makes one.
namespace GooglePlayGames
{
	public class PlayGamesUserProfile
	{
		public string AvatarURL { get; private set; }
	}
}
