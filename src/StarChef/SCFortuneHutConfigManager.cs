/*
 * Keeps the fortune hut tables of the ftn_ht bundle in memory and answers lookups by id or by
 * player level. LoadFromJSON rebuilds all four collections on each call. SCFortuneHutRewardInfo
 * reads the currencies back through Instance, so the currencies must be loaded before a hut's
 * currency lookup.
 */
using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Reads the ftn_ht bundle: {"rwds": [fortune huts by level], "currencies": [..],
	/// "bundles": [..], "picks": [..]}.
	/// </summary>
	public class SCFortuneHutConfigManager
	{
		protected List<SCFortuneHutRewardInfo> mRewardInfos = new List<SCFortuneHutRewardInfo>();
		protected List<SCCurrencyInfo> mCurrencyInfos = new List<SCCurrencyInfo>();
		protected Dictionary<int, SCBundleInfo> mBundleInfos = new Dictionary<int, SCBundleInfo>();
		protected List<SCRewardItemPickInfo> mPickInfos = new List<SCRewardItemPickInfo>();

		private static SCFortuneHutConfigManager _instance;

		public static SCFortuneHutConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCFortuneHutConfigManager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// A missing key, a null bundle or a value that is not a list gives an empty list; an entry
		/// that is not an object throws InvalidCastException.
		/// </summary>
		static List<Dictionary<string, object>> GetList(Dictionary<string, object> inJson, string inKey)
		{
			List<Dictionary<string, object>> aList = new List<Dictionary<string, object>>();
			List<object> aEntries = (inJson != null && inJson.ContainsKey(inKey)) ? inJson[inKey] as List<object> : null;
			if (aEntries != null)
			{
				foreach (object aEntry in aEntries)
				{
					aList.Add((Dictionary<string, object>)aEntry);
				}
			}
			return aList;
		}

		/// <summary>
		/// Each collection is cleared before it is filled, so a key absent from the bundle leaves
		/// that table empty rather than keeping older data.
		/// </summary>
		public void LoadFromJSON(Dictionary<string, object> inJson)
		{
			mRewardInfos.Clear();
			foreach (Dictionary<string, object> aJson in GetList(inJson, "rwds"))
			{
				mRewardInfos.Add(new SCFortuneHutRewardInfo(aJson));
			}
			mCurrencyInfos.Clear();
			foreach (Dictionary<string, object> aJson in GetList(inJson, "currencies"))
			{
				SCCurrencyInfo aInfo = new SCCurrencyInfo();
				aInfo.LoadFromJson(aJson);
				mCurrencyInfos.Add(aInfo);
			}
			mBundleInfos.Clear();
			foreach (Dictionary<string, object> aJson in GetList(inJson, "bundles"))
			{
				SCBundleInfo aInfo = new SCBundleInfo();
				aInfo.LoadFromJson(aJson);
				// Bundles are keyed by their id: a repeated id keeps the last entry, and an entry
				// without "id" throws KeyNotFoundException.
				mBundleInfos[Convert.ToInt32(aJson["id"])] = aInfo;
			}
			mPickInfos.Clear();
			foreach (Dictionary<string, object> aJson in GetList(inJson, "picks"))
			{
				mPickInfos.Add(new SCRewardItemPickInfo(aJson));
			}
		}

		/// <summary>
		/// Find returns the first hut with the id, or null.
		/// </summary>
		public SCFortuneHutRewardInfo GetFortuneHutRewardInfoWithId(int inId)
		{
			return mRewardInfos.Find(aInfo => aInfo.GetId() == inId);
		}

		/// <summary>
		/// The hut of the highest level not above the given one, or null.
		/// </summary>
		public SCFortuneHutRewardInfo GetFortuneHutRewardInfoForLevel(int inLevel)
		{
			// Example: with huts at levels 1, 10 and 20, level 15 gives the level 10 hut and level
			// 0 gives null. When two huts share a level, the first is kept, because the comparison
			// is strict.
			SCFortuneHutRewardInfo aBest = null;
			foreach (SCFortuneHutRewardInfo aInfo in mRewardInfos)
			{
				if (aInfo.GetLevel() <= inLevel && (aBest == null || aInfo.GetLevel() > aBest.GetLevel()))
				{
					aBest = aInfo;
				}
			}
			return aBest;
		}

		public SCCurrencyInfo GetCurrencyInfoWithId(int inId)
		{
			return mCurrencyInfos.Find(aInfo => aInfo.GetId() == inId);
		}

		public SCBundleInfo GetBundleInfoWithId(int inId)
		{
			SCBundleInfo aInfo;
			mBundleInfos.TryGetValue(inId, out aInfo);
			return aInfo;
		}

		public SCRewardItemPickInfo GetRewardItemPickInfoWithId(int inId)
		{
			return mPickInfos.Find(aInfo => aInfo.GetId() == inId);
		}
	}
}
