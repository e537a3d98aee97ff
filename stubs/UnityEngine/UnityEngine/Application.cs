// Stand-in for the Unity engine: UnityEngine.Application, on an Android device whose data lives in the
// run's data folder.
using System.IO;
using UnityEngine.LowLevel;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }

		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(PlayerLoop.DataFolder, "files");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string temporaryCachePath
		{
			get
			{
				string path = Path.Combine(PlayerLoop.DataFolder, "cache");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>The host may set it to test the game without network.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static string bundleIdentifier { get; set; } = "com.example.game";
		public static string identifier { get { return bundleIdentifier; } }
		public static string version { get; set; } = "1.0";
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }

		public static void Quit()
		{
			PlayerLoop.QuitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}
}
