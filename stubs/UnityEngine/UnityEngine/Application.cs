// Stand-in for the Unity engine: UnityEngine.Application, on an Android device whose data lives in the
// run's data folder.
using System.IO;
using UnityEngine.LowLevel;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(PlayerLoop.DataFolder, "files");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>The host may set it to test the game without network.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static string bundleIdentifier { get; set; } = "com.example.game";

		public static void Quit()
		{
			PlayerLoop.QuitRequested = true;
		}
	}
}
