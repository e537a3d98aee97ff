using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The fortune hut of a player level: the currencies a try can be paid with, the chests it
	/// can give, the distribution that picks how many chests of which kinds, and the tries a day.
	/// Read from {"id", "lvl", "trials", "pick_prob_id", "currencies": [currency ids],
	/// "items": [chest kinds]}.
	/// </summary>
	public class SCFortuneHutRewardInfo
	{
		protected Dictionary<string, object> mJson;
		protected List<SCFortuneHutRewardItemInfo> mRewardItemInfos = new List<SCFortuneHutRewardItemInfo>();

		public SCFortuneHutRewardInfo(Dictionary<string, object> inJson = null)
		{
			mJson = inJson ?? new Dictionary<string, object>();
			List<object> aItems = mJson.ContainsKey("items") ? mJson["items"] as List<object> : null;
			if (aItems != null)
			{
				foreach (object aEntry in aItems)
				{
					mRewardItemInfos.Add(new SCFortuneHutRewardItemInfo((Dictionary<string, object>)aEntry));
				}
			}
		}

		int GetInt(string inKey)
		{
			return mJson.ContainsKey(inKey) ? Convert.ToInt32(mJson[inKey]) : 0;
		}

		public int GetId()
		{
			return GetInt("id");
		}

		public int GetLevel()
		{
			return GetInt("lvl");
		}

		public int GetTrialCount()
		{
			return GetInt("trials");
		}

		public int GetRewardItemPickProbDistId()
		{
			return GetInt("pick_prob_id");
		}

		public SCFortuneHutRewardItemInfo GetRewardItemInfoWithType(int inType)
		{
			return mRewardItemInfos.Find(aInfo => aInfo.GetRewardType() == inType);
		}

		/// <summary>
		/// The currency of this hut paid in the given currency type (SCCurrencyType), or null.
		/// </summary>
		public SCCurrencyInfo GetCurrencyInfoWithEntitySubType(int inCurrencyType)
		{
			List<object> aIds = mJson.ContainsKey("currencies") ? mJson["currencies"] as List<object> : null;
			if (aIds != null)
			{
				foreach (object aId in aIds)
				{
					SCCurrencyInfo aCurrency = SCFortuneHutConfigManager.Instance.GetCurrencyInfoWithId(Convert.ToInt32(aId));
					if (aCurrency != null && aCurrency.IsOfCurrencyType(inCurrencyType))
					{
						return aCurrency;
					}
				}
			}
			return null;
		}
	}
}
