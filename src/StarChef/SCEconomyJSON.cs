using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Reads values out of the JSON dictionaries of the economy bundles (stores, offers, ads,
	/// social, VIP): a missing or null key gives the default.
	/// </summary>
	internal static class SCEconomyJSON
	{
		public static string GetString(Dictionary<string, object> inJson, string inKey)
		{
			if (inJson != null && inJson.ContainsKey(inKey) && inJson[inKey] != null)
			{
				return Convert.ToString(inJson[inKey]);
			}
			return string.Empty;
		}

		public static double GetDouble(Dictionary<string, object> inJson, string inKey, double inDefault = 0)
		{
			if (inJson != null && inJson.ContainsKey(inKey) && inJson[inKey] != null)
			{
				return Convert.ToDouble(inJson[inKey]);
			}
			return inDefault;
		}

		public static int GetInt(Dictionary<string, object> inJson, string inKey, int inDefault = 0)
		{
			return (int)GetDouble(inJson, inKey, inDefault);
		}

		/// <summary>
		/// The dictionaries of the list under inKey; other entries are skipped.
		/// </summary>
		public static List<Dictionary<string, object>> GetList(Dictionary<string, object> inJson, string inKey)
		{
			List<Dictionary<string, object>> result = new List<Dictionary<string, object>>();
			if (inJson != null && inJson.ContainsKey(inKey))
			{
				AddDictionaries(inJson[inKey] as List<object>, result);
			}
			return result;
		}

		public static void AddDictionaries(List<object> inList, List<Dictionary<string, object>> outResult)
		{
			if (inList != null)
			{
				foreach (object entry in inList)
				{
					Dictionary<string, object> dict = entry as Dictionary<string, object>;
					if (dict != null)
					{
						outResult.Add(dict);
					}
				}
			}
		}

		public static List<int> GetIntList(Dictionary<string, object> inJson, string inKey)
		{
			List<int> result = new List<int>();
			if (inJson != null && inJson.ContainsKey(inKey) && inJson[inKey] is List<object>)
			{
				foreach (object entry in (List<object>)inJson[inKey])
				{
					result.Add(Convert.ToInt32(entry));
				}
			}
			return result;
		}
	}
}
