/*
 * Keeps the bot players as one shared list, rebuilt by InitFromJSON from the dictionaries found in
 * a raw JSON list. Lookups scan it for an exact id match.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The bot players: the list of the bot_details bundle.
	/// </summary>
	public class SCBotConfigManager
	{
		private static SCBotConfigManager _instance;
		protected List<SCBotInfo> mBotInfos = new List<SCBotInfo>();

		public static SCBotConfigManager Instance()
		{
			if (_instance == null)
			{
				_instance = new SCBotConfigManager();
			}
			return _instance;
		}

		public void InitFromJSON(List<object> inJsonValue)
		{
			List<Dictionary<string, object>> entries = new List<Dictionary<string, object>>();
			SCEconomyJSON.AddDictionaries(inJsonValue, entries);
			// Entries are gathered before the clear, and the list is then rebuilt in full.
			mBotInfos.Clear();
			foreach (Dictionary<string, object> entry in entries)
			{
				SCBotInfo info = new SCBotInfo();
				info.InitFromJSON(entry);
				mBotInfos.Add(info);
			}
		}

		public List<SCBotInfo> GetBotInfoMap()
		{
			// Returns the stored list itself, not a copy, so changes made through it change the
			// manager's list.
			return mBotInfos;
		}

		public SCBotInfo GetBotInfoForId(string inId)
		{
			// Returns the first bot whose id matches exactly, or null; CheckIsBotId relies on that
			// null.
			return mBotInfos.Find(inInfo => inInfo.mId == inId);
		}

		public bool CheckIsBotId(string inId)
		{
			return GetBotInfoForId(inId) != null;
		}
	}
}
