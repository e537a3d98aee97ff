using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The daily login bundle: "levels", a list of {"level", "goodies_base", "goodies_inc",
	/// "coins_base", "coins_inc", "cash_base", "cash_inc", "xp_base", "xp_inc", "reward_count"}
	/// in ascending level order, where the entry with the highest level at or below the player's
	/// applies; "mystery_rewards", a list of {"day", ...} read by SCMysteryRewardInfo; and
	/// "mystery_booster_packs", a list read by SCBoosterPackInfo.
	/// </summary>
	public class SCDailyLoginConfigManager
	{
		private static SCDailyLoginConfigManager _instance;

		private List<Dictionary<string, object>> mLevelInfos;
		private SortedDictionary<int, SCMysteryRewardInfo> mMysteryRewardInfos;
		private List<SCBoosterPackInfo> mMysteryBoosterPackInfos;

		public SCDailyLoginConfigManager()
		{
			mLevelInfos = new List<Dictionary<string, object>>();
			mMysteryRewardInfos = new SortedDictionary<int, SCMysteryRewardInfo>();
			mMysteryBoosterPackInfos = new List<SCBoosterPackInfo>();
		}

		public static SCDailyLoginConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCDailyLoginConfigManager();
				}
				return _instance;
			}
		}

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mLevelInfos.Clear();
			mMysteryRewardInfos.Clear();
			mMysteryBoosterPackInfos.Clear();
			if (inJson == null)
			{
				return;
			}
			foreach (Dictionary<string, object> entry in GetList(inJson, "levels"))
			{
				mLevelInfos.Add(entry);
			}
			foreach (Dictionary<string, object> entry in GetList(inJson, "mystery_rewards"))
			{
				SCMysteryRewardInfo info = new SCMysteryRewardInfo();
				info.InitFromJSON(entry);
				mMysteryRewardInfos[GetInt(entry, "day")] = info;
			}
			foreach (Dictionary<string, object> entry in GetList(inJson, "mystery_booster_packs"))
			{
				SCBoosterPackInfo info = new SCBoosterPackInfo();
				info.InitFromJSON(entry);
				mMysteryBoosterPackInfos.Add(info);
			}
		}

		static List<Dictionary<string, object>> GetList(Dictionary<string, object> inJson, string inKey)
		{
			List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
			List<object> values = inJson.ContainsKey(inKey) ? (inJson[inKey] as List<object>) : null;
			if (values != null)
			{
				foreach (object value in values)
				{
					Dictionary<string, object> entry = value as Dictionary<string, object>;
					if (entry != null)
					{
						list.Add(entry);
					}
				}
			}
			return list;
		}

		static int GetInt(Dictionary<string, object> inJson, string inKey)
		{
			object value;
			return (inJson != null && inJson.TryGetValue(inKey, out value) && value != null) ? Convert.ToInt32(value) : 0;
		}

		/// <summary>
		/// The value of the key in the entry for the player's level.
		/// </summary>
		int GetForCurrentLevel(string inKey)
		{
			long level = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Dictionary<string, object> found = null;
			foreach (Dictionary<string, object> entry in mLevelInfos)
			{
				if (GetInt(entry, "level") <= level)
				{
					found = entry;
				}
			}
			return GetInt(found, inKey);
		}

		public int GetDailyLoginGoodiesBaseCountForCurrentLevel() { return GetForCurrentLevel("goodies_base"); }
		public int GetDailyLoginGoodiesIncCountForCurrentLevel() { return GetForCurrentLevel("goodies_inc"); }
		public int GetDailyLoginCoinsBaseCountForCurrentLevel() { return GetForCurrentLevel("coins_base"); }
		public int GetDailyLoginCoinsIncCountForCurrentLevel() { return GetForCurrentLevel("coins_inc"); }
		public int GetDailyLoginCashBaseCountForCurrentLevel() { return GetForCurrentLevel("cash_base"); }
		public int GetDailyLoginCashIncCountForCurrentLevel() { return GetForCurrentLevel("cash_inc"); }
		public int GetDailyLoginXpBaseCountForCurrentLevel() { return GetForCurrentLevel("xp_base"); }
		public int GetDailyLoginXpIncCountForCurrentLevel() { return GetForCurrentLevel("xp_inc"); }
		public int GetDailyLoginRewardCountForCurrentLevel() { return GetForCurrentLevel("reward_count"); }

		/// <summary>
		/// The mystery reward of that login day, or null.
		/// </summary>
		public SCMysteryRewardInfo GetMysteryRewardInfoForDay(int inDay)
		{
			SCMysteryRewardInfo info;
			mMysteryRewardInfos.TryGetValue(inDay, out info);
			return info;
		}

		public List<SCMysteryRewardInfo> GetMysteryRewardInfos()
		{
			return new List<SCMysteryRewardInfo>(mMysteryRewardInfos.Values);
		}

		/// <summary>
		/// The first day after the given one that has a mystery reward; the given day itself when
		/// none follows.
		/// </summary>
		public int GetNextMysteryRewardDay(int inDay)
		{
			foreach (int day in mMysteryRewardInfos.Keys)
			{
				if (day > inDay)
				{
					return day;
				}
			}
			return inDay;
		}

		public SCBoosterPackInfo GetMysteryBoosterPackInfoWithID(int inId)
		{
			return mMysteryBoosterPackInfos.Find(info => info.GetId() == inId);
		}
	}
}
