using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A kind of fortune hut chest (SCFortuneHutRewardType): the entities it can hold with the
	/// level each becomes active at (0 for always), the distribution that draws its bundle size
	/// for each currency, and the bundle ids by bundle level. Read from {"type",
	/// "entities": [{"id", "lvl"}], "bsz_prob": {currency id: distribution id},
	/// "bsz_ids": [{"lvl", "ids": [..]}]}.
	/// </summary>
	public class SCFortuneHutRewardItemInfo
	{
		protected Dictionary<string, object> mJson;

		public SCFortuneHutRewardItemInfo(Dictionary<string, object> inJson)
		{
			mJson = inJson;
		}

		public int GetRewardType()
		{
			return Convert.ToInt32(mJson["type"]);
		}

		/// <summary>
		/// A new list of the entity ids: with inActiveForLevel 1 those active from a level up to
		/// inLevel, with 0 those always active.
		/// </summary>
		public List<int> GetEntityIds(int inLevel, int inActiveForLevel)
		{
			List<int> aIds = new List<int>();
			List<object> aEntities = mJson.ContainsKey("entities") ? mJson["entities"] as List<object> : null;
			if (aEntities != null)
			{
				foreach (object aEntry in aEntities)
				{
					Dictionary<string, object> aEntity = (Dictionary<string, object>)aEntry;
					int aLevel = aEntity.ContainsKey("lvl") ? Convert.ToInt32(aEntity["lvl"]) : 0;
					if ((inActiveForLevel == 1 && aLevel > 0 && aLevel <= inLevel) || (inActiveForLevel == 0 && aLevel == 0))
					{
						aIds.Add(Convert.ToInt32(aEntity["id"]));
					}
				}
			}
			return aIds;
		}

		public int GetBundleSizeProbabilityDistributionId(int inCurrencyId)
		{
			Dictionary<string, object> aProbs = mJson.ContainsKey("bsz_prob") ? mJson["bsz_prob"] as Dictionary<string, object> : null;
			string aKey = inCurrencyId.ToString();
			return (aProbs != null && aProbs.ContainsKey(aKey)) ? Convert.ToInt32(aProbs[aKey]) : 0;
		}

		/// <summary>
		/// The bundle ids of the highest bundle level not above the given one.
		/// </summary>
		public List<int> GetBundleSizeIds(int inBundleLevel)
		{
			List<int> aIds = new List<int>();
			List<object> aLevels = mJson.ContainsKey("bsz_ids") ? mJson["bsz_ids"] as List<object> : null;
			Dictionary<string, object> aBest = null;
			if (aLevels != null)
			{
				foreach (object aEntry in aLevels)
				{
					Dictionary<string, object> aLevel = (Dictionary<string, object>)aEntry;
					int aValue = Convert.ToInt32(aLevel["lvl"]);
					if (aValue <= inBundleLevel && (aBest == null || aValue > Convert.ToInt32(aBest["lvl"])))
					{
						aBest = aLevel;
					}
				}
			}
			if (aBest != null)
			{
				foreach (object aId in (List<object>)aBest["ids"])
				{
					aIds.Add(Convert.ToInt32(aId));
				}
			}
			return aIds;
		}
	}
}
