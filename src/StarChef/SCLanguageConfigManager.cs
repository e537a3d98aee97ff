using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The languages of the config_variables bundle, its "languages" list of
	/// {"key", "name", "bot_profile"}, in the order the language list shows them.
	/// </summary>
	public class SCLanguageConfigManager
	{
		private static SCLanguageConfigManager _instance;

		private List<SCLanguageInfo> mLanguages;

		public SCLanguageConfigManager()
		{
			mLanguages = new List<SCLanguageInfo>();
		}

		public static SCLanguageConfigManager Instance()
		{
			if (_instance == null)
			{
				_instance = new SCLanguageConfigManager();
			}
			return _instance;
		}

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mLanguages.Clear();
			List<object> languages = (inJson != null && inJson.ContainsKey("languages")) ? (inJson["languages"] as List<object>) : null;
			if (languages == null)
			{
				return;
			}
			foreach (object item in languages)
			{
				Dictionary<string, object> entry = item as Dictionary<string, object>;
				if (entry == null || !entry.ContainsKey("key"))
				{
					continue;
				}
				SCLanguageInfo info = new SCLanguageInfo();
				info.mKey = Convert.ToString(entry["key"]);
				info.mName = entry.ContainsKey("name") ? Convert.ToString(entry["name"]) : info.mKey;
				info.mBotProfileKey = entry.ContainsKey("bot_profile") ? Convert.ToString(entry["bot_profile"]) : string.Empty;
				mLanguages.Add(info);
			}
		}

		public int GetCountOfLanguage()
		{
			return mLanguages.Count;
		}

		/// <summary>
		/// The code at the list position, empty outside the list.
		/// </summary>
		public string GetLanguageKeyAtIndex(int inIndex)
		{
			return (inIndex >= 0 && inIndex < mLanguages.Count) ? mLanguages[inIndex].mKey : string.Empty;
		}

		public SCLanguageInfo GetLanguageInfo(string inKey)
		{
			return mLanguages.Find(info => info.mKey == inKey);
		}

		/// <summary>
		/// The language's own name, the code itself for an unknown code.
		/// </summary>
		public string GetLanguageNameForKey(string inKey)
		{
			SCLanguageInfo info = GetLanguageInfo(inKey);
			return (info != null) ? info.mName : inKey;
		}
	}
}
