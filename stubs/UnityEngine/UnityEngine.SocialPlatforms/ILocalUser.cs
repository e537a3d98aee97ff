// Stand-in for the Unity engine: UnityEngine.SocialPlatforms.ILocalUser, the player signed in (or not)
// on the social platform.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		void LoadFriends(Action<bool> callback);
		IUserProfile[] friends { get; }
		bool authenticated { get; }
	}
}
