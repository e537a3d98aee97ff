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

		static string sStreamingAssetsPath;

		/// <summary>
		/// The data shipped with the game (its "assets/..." files): the project's folder, found
		/// upward from the running program by its Game.csproj, unless the host sets another. Only the
		/// folder found is stored, so that threads that look at once never clear another's find.
		/// </summary>
		public static string streamingAssetsPath
		{
			get
			{
				for (DirectoryInfo dir = new DirectoryInfo(System.AppContext.BaseDirectory); sStreamingAssetsPath == null && dir != null; dir = dir.Parent)
				{
					if (File.Exists(Path.Combine(dir.FullName, "Game.csproj")))
					{
						sStreamingAssetsPath = dir.FullName;
					}
				}
				return sStreamingAssetsPath ?? Directory.GetCurrentDirectory();
			}
			set { sStreamingAssetsPath = value; }
		}

		/// <summary>The host may set it to test the game without network.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static string bundleIdentifier { get; set; } = "com.example.game";

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}

		public static void Quit()
		{
			// Android ends the app's activity, which pauses the app before its process ends.
			PlayerLoop.SendToAll("OnApplicationPause", true);
			PlayerLoop.QuitRequested = true;
		}
	}
}
