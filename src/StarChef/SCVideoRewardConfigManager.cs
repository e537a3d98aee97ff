using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Video ad reward limits of the watch_cfg_info bundle: per in-app segment group ("seg_limits",
	/// segment 0 for a group with no entry) the most of each reward a player may earn in a period
	/// and the least time between chef hat rewards; and per level ("store_goodies") the goodies a
	/// store video gives. Rewards are offered in steps of 25 percent of a limit.
	/// </summary>
	public class SCVideoRewardConfigManager
	{
		public const int VIDEO_REWARD_LEVEL_25_PERCENTAGE = 25;
		public const int VIDEO_REWARD_LEVEL_100_PERCENTAGE = 100;

		private static SCVideoRewardConfigManager _instance;
		protected List<Dictionary<string, object>> mSegmentLimits = new List<Dictionary<string, object>>();
		protected List<Dictionary<string, object>> mStoreGoodies = new List<Dictionary<string, object>>();

		public static SCVideoRewardConfigManager Instance()
		{
			if (_instance == null)
			{
				_instance = new SCVideoRewardConfigManager();
			}
			return _instance;
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mSegmentLimits = SCEconomyJSON.GetList(inJsonValue, "seg_limits");
			mStoreGoodies = SCEconomyJSON.GetList(inJsonValue, "store_goodies");
		}

		protected int GetLimit(int inSegment, string inKey)
		{
			Dictionary<string, object> limits = mSegmentLimits.Find(inEntry => SCEconomyJSON.GetInt(inEntry, "seg") == inSegment);
			if (limits == null)
			{
				limits = mSegmentLimits.Find(inEntry => SCEconomyJSON.GetInt(inEntry, "seg") == 0);
			}
			return SCEconomyJSON.GetInt(limits, inKey);
		}

		public int GetCoinsMaxLimitForSegment(int inSegment) { return GetLimit(inSegment, "coins"); }
		public int GetGoodiesMaxLimitForSegment(int inSegment) { return GetLimit(inSegment, "goodies"); }
		public int GetChefHatMaxLimitForSegment(int inSegment) { return GetLimit(inSegment, "ch"); }
		public int GetChefHatFreqForSegment(int inSegment) { return GetLimit(inSegment, "ch_freq"); }
		public int GetRecipeMaxLimitForSegment(int inSegment) { return GetLimit(inSegment, "recipe"); }
		public int GetIngredientMaxLimitForSegment(int inSegment) { return GetLimit(inSegment, "ingr"); }

		/// <summary>
		/// The count of the highest level entry not above inLevel; 0 below the first entry.
		/// </summary>
		public int GetStoreGoodyRwdCntForLvl(int inLevel)
		{
			int count = 0;
			int bestLevel = -1;
			foreach (Dictionary<string, object> entry in mStoreGoodies)
			{
				int level = SCEconomyJSON.GetInt(entry, "lvl");
				if (level <= inLevel && level > bestLevel)
				{
					bestLevel = level;
					count = SCEconomyJSON.GetInt(entry, "count");
				}
			}
			return count;
		}
	}
}
