using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// What a mystery reward can give: booster packs, cash rewards, and by player level a chef
	/// hats reward, a plain reward item and the distribution that picks between them. Read from
	/// {"bstr_ids": [..], "cash_ids": [..], "lvls": [{"lvl", "ch_rwd": {..}, "item": {..},
	/// "prob_id"}]}; a player gets the entry of the highest "lvl" not above their level.
	/// </summary>
	public class SCMysteryRewardInfo
	{
		protected List<int> mBoosterPackIDs = new List<int>();
		protected List<int> mCashRewardIDs = new List<int>();
		protected List<Dictionary<string, object>> mLevelInfos = new List<Dictionary<string, object>>();

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mBoosterPackIDs = ReadIds(inJson, "bstr_ids");
			mCashRewardIDs = ReadIds(inJson, "cash_ids");
			mLevelInfos.Clear();
			List<object> aLevels = (inJson != null && inJson.ContainsKey("lvls")) ? inJson["lvls"] as List<object> : null;
			if (aLevels != null)
			{
				foreach (object aLevel in aLevels)
				{
					if (aLevel is Dictionary<string, object>)
					{
						mLevelInfos.Add((Dictionary<string, object>)aLevel);
					}
				}
			}
		}

		static List<int> ReadIds(Dictionary<string, object> inJson, string inKey)
		{
			List<int> aIds = new List<int>();
			List<object> aList = (inJson != null && inJson.ContainsKey(inKey)) ? inJson[inKey] as List<object> : null;
			if (aList != null)
			{
				foreach (object aId in aList)
				{
					aIds.Add(Convert.ToInt32(aId));
				}
			}
			return aIds;
		}

		public List<int> GetBoosterPackIDs()
		{
			return mBoosterPackIDs;
		}

		public List<int> GetCashRewardIDs()
		{
			return mCashRewardIDs;
		}

		Dictionary<string, object> GetLevelInfo(int inLevel)
		{
			Dictionary<string, object> aBest = null;
			foreach (Dictionary<string, object> aInfo in mLevelInfos)
			{
				int aLevel = Convert.ToInt32(aInfo["lvl"]);
				if (aLevel <= inLevel && (aBest == null || aLevel > Convert.ToInt32(aBest["lvl"])))
				{
					aBest = aInfo;
				}
			}
			return aBest;
		}

		/// <summary>
		/// Null when the player's level has no chef hats reward.
		/// </summary>
		public SCRewardProbabilityInfo GetChefHatsRewardProbabilityInfoForLevel(int inLevel)
		{
			Dictionary<string, object> aInfo = GetLevelInfo(inLevel);
			if (aInfo == null || !aInfo.ContainsKey("ch_rwd"))
			{
				return null;
			}
			SCRewardProbabilityInfo aReward = new SCRewardProbabilityInfo();
			aReward.LoadFromJson(aInfo["ch_rwd"] as Dictionary<string, object>);
			return aReward;
		}

		/// <summary>
		/// Null when the player's level has no reward item.
		/// </summary>
		public SCRewardItemInfo GetMysteryRewardItemInfoForLevel(int inLevel)
		{
			Dictionary<string, object> aInfo = GetLevelInfo(inLevel);
			if (aInfo == null || !aInfo.ContainsKey("item"))
			{
				return null;
			}
			SCRewardItemInfo aItem = new SCRewardItemInfo();
			aItem.LoadFromJson(aInfo["item"] as Dictionary<string, object>);
			return aItem;
		}

		public int GetRewardItemsProbabilityDistributionIdForLevel(int inLevel)
		{
			Dictionary<string, object> aInfo = GetLevelInfo(inLevel);
			return (aInfo != null && aInfo.ContainsKey("prob_id")) ? Convert.ToInt32(aInfo["prob_id"]) : 0;
		}
	}
}
