using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A pool party of the pl_pty_infs bundle, offered from a player level: how long it lasts,
	/// the recipes of each course it offers and how many of each the guests need, the special
	/// recipes guests ask for, its rewards, the time bonus for filling the recipes early, the
	/// pool maintenance after it and the ratings it can earn. Read from {"id", "lvl", "dur",
	/// "fill_bonus_dur", "mnt_dur", "mnt_coins", "xp", "bonus_xp", "ch_id", "ch_amt",
	/// "rcps": [{"id", "type", "need"}], "spl_rcps": [{"id", "need"}], "ratings": [..]}.
	/// </summary>
	public class SCPoolPartyInfo
	{
		protected Dictionary<string, object> mJson = new Dictionary<string, object>();
		protected List<SCPoolPartyRatingInfo> mRatingInfos = new List<SCPoolPartyRatingInfo>();

		public void LoadFromJson(Dictionary<string, object> inJson)
		{
			mJson = inJson ?? new Dictionary<string, object>();
			mRatingInfos.Clear();
			List<object> aRatings = mJson.ContainsKey("ratings") ? mJson["ratings"] as List<object> : null;
			if (aRatings != null)
			{
				foreach (object aEntry in aRatings)
				{
					SCPoolPartyRatingInfo aRating = new SCPoolPartyRatingInfo();
					aRating.LoadFromJson((Dictionary<string, object>)aEntry);
					mRatingInfos.Add(aRating);
				}
			}
		}

		public int GetValue(string inKey)
		{
			return mJson.ContainsKey(inKey) ? Convert.ToInt32(mJson[inKey]) : 0;
		}

		public int GetId()
		{
			return GetValue("id");
		}

		public int GetLevel()
		{
			return GetValue("lvl");
		}

		public List<Dictionary<string, object>> GetRecipes(string inKey)
		{
			List<Dictionary<string, object>> aRecipes = new List<Dictionary<string, object>>();
			List<object> aList = mJson.ContainsKey(inKey) ? mJson[inKey] as List<object> : null;
			if (aList != null)
			{
				foreach (object aEntry in aList)
				{
					aRecipes.Add((Dictionary<string, object>)aEntry);
				}
			}
			return aRecipes;
		}

		public SCPoolPartyRatingInfo GetRatingInfoWithId(int inId)
		{
			foreach (SCPoolPartyRatingInfo aRating in mRatingInfos)
			{
				if (aRating.GetId() == inId)
				{
					return aRating;
				}
			}
			return null;
		}

		/// <summary>
		/// The best rating the happiness reaches, or null below every rating.
		/// </summary>
		public SCPoolPartyRatingInfo GetRatingInfoForHappiness(int inHappiness)
		{
			SCPoolPartyRatingInfo aBest = null;
			foreach (SCPoolPartyRatingInfo aRating in mRatingInfos)
			{
				if (aRating.GetMinHappiness() <= inHappiness && (aBest == null || aRating.GetRating() > aBest.GetRating()))
				{
					aBest = aRating;
				}
			}
			return aBest;
		}
	}
}
