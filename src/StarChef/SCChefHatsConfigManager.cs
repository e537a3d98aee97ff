/*
 * Loads three tables from one bundle and serves lookups on them. Chef hat kinds are kept as a list
 * searched in order; rewards and reward chances are kept in dictionaries keyed by id. LoadFromJson
 * clears all three first, so each call replaces the previous contents, and lookups made before any
 * call find nothing.
 */
using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The chf_hat_infs bundle: the kinds of chef hats ("chef_hats"), the chef hat rewards
	/// ("rewards") and the chances of them ("reward_probs"), each found by its "id".
	/// </summary>
	public class SCChefHatsConfigManager
	{
		/// <summary>
		/// Chef hat source of SCEventManager.SendChefHatSourceEvent for video ads (its case 1).
		/// </summary>
		public const int SOURCE_VIDEO_AD = 1;

		private static SCChefHatsConfigManager _instance;
		/// <summary>
		/// Duplicates are kept. The Find lookups return the first match, or null when none matches.
		/// </summary>
		protected List<SCChefHatsInfo> mChefHatsInfos = new List<SCChefHatsInfo>();
		protected Dictionary<int, SCRewardInfo> mRewardInfos = new Dictionary<int, SCRewardInfo>();
		protected Dictionary<int, SCRewardProbabilityInfo> mRewardProbabilityInfos = new Dictionary<int, SCRewardProbabilityInfo>();

		public static SCChefHatsConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCChefHatsConfigManager();
				}
				return _instance;
			}
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mChefHatsInfos.Clear();
			mRewardInfos.Clear();
			mRewardProbabilityInfos.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "chef_hats"))
			{
				SCChefHatsInfo info = new SCChefHatsInfo();
				info.InitFromJSON(entry);
				mChefHatsInfos.Add(info);
			}
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "rewards"))
			{
				SCRewardInfo info = new SCRewardInfo();
				info.LoadFromJson(entry);
				// This assigns through the indexer, so a later entry with the same id replaces an
				// earlier one.
				mRewardInfos[SCEconomyJSON.GetInt(entry, "id")] = info;
			}
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "reward_probs"))
			{
				SCRewardProbabilityInfo info = new SCRewardProbabilityInfo();
				info.LoadFromJson(entry);
				mRewardProbabilityInfos[SCEconomyJSON.GetInt(entry, "id")] = info;
			}
		}

		public List<SCChefHatsInfo> GetChefHatsInfos()
		{
			// This is the live list, so changes a caller makes affect later lookups.
			return mChefHatsInfos;
		}

		public SCChefHatsInfo GetChefHatsInfoWithId(int inId)
		{
			return mChefHatsInfos.Find(inInfo => inInfo.GetId() == inId);
		}

		public SCChefHatsInfo GetChefHatsInfoWithEntityId(int inEntityId)
		{
			return mChefHatsInfos.Find(inInfo => inInfo.GetEntityId() == inEntityId);
		}

		public SCChefHatsInfo GetChefHatsInfoWithCollectibleEntityId(int inEntityId)
		{
			return mChefHatsInfos.Find(inInfo => inInfo.GetCollectibleEntityId() == inEntityId);
		}

		public SCRewardInfo GetChefHatsRewardInfoWithId(int inId)
		{
			SCRewardInfo info;
			// Returns null for an id the bundle does not list.
			return mRewardInfos.TryGetValue(inId, out info) ? info : null;
		}

		public SCRewardProbabilityInfo GetChefHatsRewardProbabilityInfoWithId(int inId)
		{
			SCRewardProbabilityInfo info;
			return mRewardProbabilityInfos.TryGetValue(inId, out info) ? info : null;
		}
	}
}
