// Stand-in for the Unity engine: UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform (Apple's; on
// this Android build it is the local platform where nobody signs in).
namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform : Local
	{
	}
}
