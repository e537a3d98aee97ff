// Stand-in for the Unity engine: UnityEngine.SocialPlatforms.Local, the platform Social uses until the
// game sets another: nobody can sign in, so the user stays unauthenticated and nothing is reported.
using System;

namespace UnityEngine.SocialPlatforms
{
	public class Local : ISocialPlatform
	{
		sealed class NobodyUser : ILocalUser
		{
			public string userName { get { return "Nobody"; } }
			public string id { get { return "0"; } }
			public Texture2D image { get { return null; } }
			public IUserProfile[] friends { get { return new IUserProfile[0]; } }
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { callback?.Invoke(false); }
			public void LoadFriends(Action<bool> callback) { callback?.Invoke(false); }
		}

		readonly ILocalUser mUser = new NobodyUser();

		public ILocalUser localUser { get { return mUser; } }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback?.Invoke(false); }
		public void LoadAchievements(Action<IAchievement[]> callback) { callback?.Invoke(new IAchievement[0]); }
		public void ShowAchievementsUI() { }
	}
}
