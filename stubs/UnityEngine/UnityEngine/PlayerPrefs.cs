// Stand-in for the Unity engine: UnityEngine.PlayerPrefs, kept in the file playerprefs.json of the run's
// data folder (written at each change, read at the start of the run).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine.LowLevel;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// Each value is stored with its kind in front: "i:", "f:" or "s:".
		static Dictionary<string, string> sValues;

		static string FilePath { get { return Path.Combine(PlayerLoop.DataFolder, "playerprefs.json"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (sValues == null)
				{
					Load();
				}
				return sValues;
			}
		}

		internal static void Load()
		{
			sValues = File.Exists(FilePath)
				? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
				: new Dictionary<string, string>();
		}

		public static void Save()
		{
			Directory.CreateDirectory(PlayerLoop.DataFolder);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		static string Get(string key, string kind)
		{
			return Values.TryGetValue(key, out string v) && v.StartsWith(kind) ? v.Substring(2) : null;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key))
			{
				Save();
			}
		}

		public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s:" + value); }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			string v = Get(key, "i:");
			return v != null ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			return Get(key, "s:") ?? defaultValue;
		}
	}
}
