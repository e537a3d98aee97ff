using System.IO;
using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// Where the game's files are: the bundled data under Application.streamingAssetsPath (the
	/// folder holding "assets/"), the documents folder (saved state) and its Caches folder
	/// (downloaded data). Paths given to it are relative, such as "assets/config/example1.gz".
	/// </summary>
	public static class CPathUtilities
	{
		public static string GetApplicationDocumentsDirectory()
		{
			return Application.persistentDataPath;
		}

		public static string GetApplicationLibraryCachesDirectory()
		{
			return Path.Combine(Application.persistentDataPath, "Caches");
		}

		public static string GetPathForBundleResource(string inPath)
		{
			return Path.Combine(Application.streamingAssetsPath, inPath);
		}

		public static string GetFullPathForPath(string inPath)
		{
			return GetPathForBundleResource(inPath);
		}

		public static string GetFullPathForPathFromDocumentDirectory(string inPath)
		{
			return GetApplicationDocumentsDirectory() + "/" + inPath;
		}

		/// <summary>
		/// The copy of inPath to read: with inCheckSaved set, a copy in the documents folder and
		/// then one in the caches folder win over the bundled one. "" when none exists.
		/// </summary>
		public static string GetEffectivePathForPath(string inPath, bool inCheckSaved = true)
		{
			if (inCheckSaved)
			{
				string saved = GetFullPathForPathFromDocumentDirectory(inPath);
				if (IsFileExistsAtPath(saved))
				{
					return saved;
				}
				saved = GetApplicationLibraryCachesDirectory() + "/" + inPath;
				if (IsFileExistsAtPath(saved))
				{
					return saved;
				}
			}
			string bundled = GetPathForBundleResource(inPath);
			return IsFileExistsAtPath(bundled) ? bundled : string.Empty;
		}

		public static bool IsFileExistsAtPath(string inPath)
		{
			return !string.IsNullOrEmpty(inPath) && File.Exists(inPath);
		}

		public static bool CreateDirectory(string inPath, bool inWithIntermediates = true)
		{
			Directory.CreateDirectory(inPath);
			return Directory.Exists(inPath);
		}
	}
}
