using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Reads the fest_rwd bundle: {"fb_login_cash", "festive": [{"type", "name", "start",
	/// "end"}], "video_ads": [{"lvl", "cash", "coins", "goodies", "prob_id", "ch_prob_id"}],
	/// "special": [reward infos]}. Festive windows and special rewards can also come from the
	/// server (LoadRewardInfos), replacing the bundle's. Times are UTC seconds.
	/// </summary>
	public class SCFestiveRewardConfigManager
	{
		protected int mFBLoginCashRewardCount;
		protected List<SCFestiveRewardInfo> mFestiveRewardInfos = new List<SCFestiveRewardInfo>();
		protected List<SCVideoAdInfo> mVideoAdInfos = new List<SCVideoAdInfo>();
		protected List<SCRewardInfo> mSpecialRewardInfos = new List<SCRewardInfo>();

		private static SCFestiveRewardConfigManager _instance;

		public static SCFestiveRewardConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCFestiveRewardConfigManager();
				}
				return _instance;
			}
		}

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			if (inJson == null)
			{
				return;
			}
			if (inJson.ContainsKey("fb_login_cash"))
			{
				mFBLoginCashRewardCount = Convert.ToInt32(inJson["fb_login_cash"]);
			}
			mVideoAdInfos.Clear();
			List<object> aVideoAds = inJson.ContainsKey("video_ads") ? inJson["video_ads"] as List<object> : null;
			if (aVideoAds != null)
			{
				foreach (object aEntry in aVideoAds)
				{
					Dictionary<string, object> aJson = (Dictionary<string, object>)aEntry;
					SCVideoAdInfo aInfo = new SCVideoAdInfo();
					aInfo.mLevel = Convert.ToInt32(aJson["lvl"]);
					aInfo.mCash = Convert.ToInt32(aJson["cash"]);
					aInfo.mCoins = Convert.ToInt32(aJson["coins"]);
					aInfo.mGoodies = Convert.ToInt32(aJson["goodies"]);
					aInfo.mRewardProbabilityDistributionId = aJson.ContainsKey("prob_id") ? Convert.ToInt32(aJson["prob_id"]) : 0;
					aInfo.mChefHatsRewardProbabilityId = aJson.ContainsKey("ch_prob_id") ? Convert.ToInt32(aJson["ch_prob_id"]) : 0;
					mVideoAdInfos.Add(aInfo);
				}
			}
			LoadRewardInfos(inJson);
		}

		/// <summary>
		/// Festive windows ("festive") and special rewards ("special"), from the bundle or from
		/// the server; a key that is absent keeps what was loaded.
		/// </summary>
		public void LoadRewardInfos(Dictionary<string, object> inJson)
		{
			List<object> aFestive = (inJson != null && inJson.ContainsKey("festive")) ? inJson["festive"] as List<object> : null;
			if (aFestive != null)
			{
				mFestiveRewardInfos.Clear();
				foreach (object aEntry in aFestive)
				{
					Dictionary<string, object> aJson = (Dictionary<string, object>)aEntry;
					SCFestiveRewardInfo aInfo = new SCFestiveRewardInfo();
					aInfo.mRewardType = Convert.ToInt32(aJson["type"]);
					aInfo.mRewardName = aJson.ContainsKey("name") ? Convert.ToString(aJson["name"]) : string.Empty;
					aInfo.mRewardStartTime = Convert.ToDouble(aJson["start"]);
					aInfo.mRewardEndTime = Convert.ToDouble(aJson["end"]);
					mFestiveRewardInfos.Add(aInfo);
				}
			}
			List<object> aSpecial = (inJson != null && inJson.ContainsKey("special")) ? inJson["special"] as List<object> : null;
			if (aSpecial != null)
			{
				mSpecialRewardInfos.Clear();
				foreach (object aEntry in aSpecial)
				{
					SCRewardInfo aInfo = new SCRewardInfo();
					aInfo.LoadFromJson(aEntry as Dictionary<string, object>);
					mSpecialRewardInfos.Add(aInfo);
				}
			}
		}

		public bool CanProvideFestiveReward()
		{
			return mFestiveRewardInfos.Count > 0;
		}

		/// <summary>
		/// A festive window of this type (SCFestiveRewardType) holds the current time, both ends
		/// included.
		/// </summary>
		public bool IsFestiveTimeForType(int inType)
		{
			double aNow = SCGameTimeManager.Instance().GetCurrentTime();
			foreach (SCFestiveRewardInfo aInfo in mFestiveRewardInfos)
			{
				if (aInfo.mRewardType == inType && aInfo.mRewardStartTime <= aNow && aNow <= aInfo.mRewardEndTime)
				{
					return true;
				}
			}
			return false;
		}

		public List<SCRewardInfo> GetSpecialRewardInfos()
		{
			return mSpecialRewardInfos;
		}

		public int GetFBLoginCashRewardCount()
		{
			return mFBLoginCashRewardCount;
		}

		/// <summary>
		/// The video ad rewards of the highest level entry not above the given level; an empty
		/// info (no reward) below every entry.
		/// </summary>
		public SCVideoAdInfo GetVideoAdInfoForLevel(int inLevel)
		{
			SCVideoAdInfo aBest = null;
			foreach (SCVideoAdInfo aInfo in mVideoAdInfos)
			{
				if (aInfo.mLevel <= inLevel && (aBest == null || aInfo.mLevel > aBest.mLevel))
				{
					aBest = aInfo;
				}
			}
			return aBest ?? new SCVideoAdInfo();
		}

		SCVideoAdInfo GetVideoAdInfoForPlayer()
		{
			return GetVideoAdInfoForLevel((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
		}

		public int GetVideoRewardCashCount()
		{
			return GetVideoAdInfoForPlayer().mCash;
		}

		public int GetVideoRewardCoinsCount()
		{
			return GetVideoAdInfoForPlayer().mCoins;
		}

		public int GetVideoRewardGoodiesCount()
		{
			return GetVideoAdInfoForPlayer().mGoodies;
		}
	}
}
