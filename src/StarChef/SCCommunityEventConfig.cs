using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A community event of the cte_is bundle: its time window, the item players give (sink) and
	/// how many all players together must give, its texts and images, and by player level the
	/// count that makes a player eligible, the most given at once, the personal goals, the reward
	/// of a successful event and the rewards of the leaderboard ranks. Read from {"id", "start",
	/// "end", "enabled", "sink_id", "sink_cnt", "texts": {key: text key}, "imgs": {name: path},
	/// "levels": [{"lvl", "elig_cnt", "max_at_once", "goals": [..], "rwd": {..},
	/// "ldr": [{"rank", "rwd_id", "rwd_cnt"}]}]}; a player gets the entry of the highest "lvl"
	/// not above their level. Times are UTC seconds.
	/// </summary>
	public class SCCommunityEventConfig
	{
		protected Dictionary<string, object> mJson;

		public SCCommunityEventConfig(Dictionary<string, object> inJson)
		{
			mJson = inJson;
		}

		int GetInt(string inKey)
		{
			return mJson.ContainsKey(inKey) ? Convert.ToInt32(mJson[inKey]) : 0;
		}

		public int GetEventId()
		{
			return GetInt("id");
		}

		public double GetStartTime()
		{
			return mJson.ContainsKey("start") ? Convert.ToDouble(mJson["start"]) : 0;
		}

		public double GetEndTime()
		{
			return mJson.ContainsKey("end") ? Convert.ToDouble(mJson["end"]) : 0;
		}

		public double GetRemainingTime()
		{
			return Math.Max(0, GetEndTime() - SCGameTimeManager.Instance().GetCurrentTime());
		}

		public bool IsEnabled()
		{
			return !mJson.ContainsKey("enabled") || Convert.ToBoolean(mJson["enabled"]);
		}

		/// <summary>
		/// The current time lies in the event's window.
		/// </summary>
		public bool IsActive()
		{
			double aNow = SCGameTimeManager.Instance().GetCurrentTime();
			return GetStartTime() <= aNow && aNow < GetEndTime();
		}

		/// <summary>
		/// An enabled event that has not ended yet can still be joined.
		/// </summary>
		public bool CanParticipate()
		{
			return IsEnabled() && SCGameTimeManager.Instance().GetCurrentTime() < GetEndTime();
		}

		public int GetSinkItemId()
		{
			return GetInt("sink_id");
		}

		public int GetSinkItemCount()
		{
			return GetInt("sink_cnt");
		}

		public string GetTextKey(string inKey)
		{
			Dictionary<string, object> aTexts = mJson.ContainsKey("texts") ? mJson["texts"] as Dictionary<string, object> : null;
			return (aTexts != null && aTexts.ContainsKey(inKey)) ? Convert.ToString(aTexts[inKey]) : inKey;
		}

		public string GetImagePath(string inName)
		{
			Dictionary<string, object> aImages = mJson.ContainsKey("imgs") ? mJson["imgs"] as Dictionary<string, object> : null;
			return (aImages != null && aImages.ContainsKey(inName)) ? Convert.ToString(aImages[inName]) : string.Empty;
		}

		Dictionary<string, object> GetLevelConfig(int inLevel)
		{
			Dictionary<string, object> aBest = null;
			List<object> aLevels = mJson.ContainsKey("levels") ? mJson["levels"] as List<object> : null;
			if (aLevels != null)
			{
				foreach (object aEntry in aLevels)
				{
					Dictionary<string, object> aLevel = (Dictionary<string, object>)aEntry;
					if (Convert.ToInt32(aLevel["lvl"]) <= inLevel && (aBest == null || Convert.ToInt32(aLevel["lvl"]) > Convert.ToInt32(aBest["lvl"])))
					{
						aBest = aLevel;
					}
				}
			}
			return aBest;
		}

		int GetLevelValue(int inLevel, string inKey)
		{
			Dictionary<string, object> aLevel = GetLevelConfig(inLevel);
			return (aLevel != null && aLevel.ContainsKey(inKey)) ? Convert.ToInt32(aLevel[inKey]) : 0;
		}

		public int GetEligibilitySinkCountForLevel(int inLevel)
		{
			return GetLevelValue(inLevel, "elig_cnt");
		}

		public int GetMaxSinkCountAtATimeForLevel(int inLevel)
		{
			return GetLevelValue(inLevel, "max_at_once");
		}

		public List<SCCommunityEventGoalConfig> GetPersonalGoalConfigsForLevel(int inLevel)
		{
			List<SCCommunityEventGoalConfig> aGoals = new List<SCCommunityEventGoalConfig>();
			Dictionary<string, object> aLevel = GetLevelConfig(inLevel);
			List<object> aList = (aLevel != null && aLevel.ContainsKey("goals")) ? aLevel["goals"] as List<object> : null;
			if (aList != null)
			{
				foreach (object aEntry in aList)
				{
					aGoals.Add(new SCCommunityEventGoalConfig((Dictionary<string, object>)aEntry));
				}
			}
			return aGoals;
		}

		/// <summary>
		/// The reward of a successful event for the level, or null.
		/// </summary>
		public SCCommunityEventRewardConfig GetRewardConfigForLevel(int inLevel)
		{
			Dictionary<string, object> aLevel = GetLevelConfig(inLevel);
			Dictionary<string, object> aReward = (aLevel != null && aLevel.ContainsKey("rwd")) ? aLevel["rwd"] as Dictionary<string, object> : null;
			return aReward == null ? null : new SCCommunityEventRewardConfig(aReward);
		}

		/// <summary>
		/// The reward of a leaderboard rank for the level, or null for a rank without one.
		/// </summary>
		public SCCommunityEventRewardConfig GetLeaderboardRewardConfigForLevel(int inLevel, int inRank)
		{
			Dictionary<string, object> aLevel = GetLevelConfig(inLevel);
			List<object> aRanks = (aLevel != null && aLevel.ContainsKey("ldr")) ? aLevel["ldr"] as List<object> : null;
			if (aRanks != null)
			{
				foreach (object aEntry in aRanks)
				{
					Dictionary<string, object> aRank = (Dictionary<string, object>)aEntry;
					if (Convert.ToInt32(aRank["rank"]) == inRank)
					{
						return new SCCommunityEventRewardConfig(aRank);
					}
				}
			}
			return null;
		}
	}
}
