/*
 * Holds one star rating read from a bundle entry. InitFromJSON fills the plain values and turns
 * each goal object into an SCPlacementRule through ReadRule, replacing any lists left from an
 * earlier read. The getters hand these values out unchanged. SCStarRatingConfigManager keeps one
 * instance per entry and finds it by its star value or by the item it unlocks. Decor goals are
 * looked up by area, through the area's position in the "deco" list.
 */
using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A star rating of the star_ratings bundle: the goals that reach it (tables, appliances,
	/// decor of each area, staff, plots, utilities, friends), the chef designation it gives, and
	/// what it unlocks.
	/// </summary>
	public class SCStarRating
	{
		protected uint mStarRating;
		protected int mGoalLevel;
		protected string mIconPath = string.Empty;
		protected string mChefDesignationKey = string.Empty;
		protected string mChefDesignationDescriptionKey = string.Empty;
		protected int mFBStoryID;
		protected uint mUnlockedItemID;
		protected uint mUnlockedDecoItemID;
		/// <summary>
		/// These rules stay null until InitFromJSON runs, so their getters return null before that.
		/// </summary>
		protected SCPlacementRule mTablePlacements;
		protected SCPlacementRule mApplianceAdditions;
		/// <summary>
		/// The two lists are created with the object, so their getters never return null, even
		/// before any read.
		/// </summary>
		protected List<SCPlacementRule> mDecoPlacements = new List<SCPlacementRule>();
		protected SCPlacementRule mStaffHires;
		protected SCPlacementRule mPlotConstructions;
		protected List<SCPlacementRule> mUtitilityConstructions = new List<SCPlacementRule>();
		protected int mFriendAdditions;
		protected int mFriendAdditionsIndex;

		public uint GetStarRating() { return mStarRating; }
		public int GetGoalLevel() { return mGoalLevel; }
		public string GetIconPath() { return mIconPath; }
		public string GetChefDesignationKey() { return mChefDesignationKey; }
		public string GetChefDesignationDescriptionKey() { return mChefDesignationDescriptionKey; }
		public int GetFBStoryID() { return mFBStoryID; }
		public uint GetUnlockedItemID() { return mUnlockedItemID; }
		public uint GetUnlockedDecoItemID() { return mUnlockedDecoItemID; }
		public SCPlacementRule GetTablePlacements() { return mTablePlacements; }
		public SCPlacementRule GetApplianceAdditions() { return mApplianceAdditions; }
		public SCPlacementRule GetStaffHires() { return mStaffHires; }
		public SCPlacementRule GetPlotConstructions() { return mPlotConstructions; }
		public List<SCPlacementRule> GetUtitilityConstructions() { return mUtitilityConstructions; }
		public int GetFriendAdditions() { return mFriendAdditions; }
		public int GetFriendAdditionsIndex() { return mFriendAdditionsIndex; }

		/// <summary>
		/// The decor goal of an area; an empty rule for an area the rating does not list.
		/// </summary>
		public SCPlacementRule GetDecoPlacements(SCDecoTypes inType)
		{
			int index = (int)inType;
			// The i-th entry of "deco" is the goal of the area whose enum value is i. With two
			// entries, area 2 fails the index check and gets a new empty rule on each call, so
			// changes made to that rule are not kept.
			return index < mDecoPlacements.Count ? mDecoPlacements[index] : ReadRule(null);
		}

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mStarRating = (uint)SCEconomyJSON.GetInt(inJson, "star");
			mGoalLevel = SCEconomyJSON.GetInt(inJson, "goal_lvl");
			mIconPath = SCEconomyJSON.GetString(inJson, "icon");
			mChefDesignationKey = SCEconomyJSON.GetString(inJson, "desig");
			mChefDesignationDescriptionKey = SCEconomyJSON.GetString(inJson, "desig_desc");
			mFBStoryID = SCEconomyJSON.GetInt(inJson, "fb_story");
			// The config manager compares entity ids against these two ids to find the rating that
			// unlocks an item.
			mUnlockedItemID = (uint)SCEconomyJSON.GetInt(inJson, "unlock_item");
			mUnlockedDecoItemID = (uint)SCEconomyJSON.GetInt(inJson, "unlock_deco");
			// A goal key that is missing, or whose value is not an object, reaches ReadRule as
			// null.
			mTablePlacements = ReadRule(GetDictionary(inJson, "tables"));
			mApplianceAdditions = ReadRule(GetDictionary(inJson, "appliances"));
			mStaffHires = ReadRule(GetDictionary(inJson, "staff"));
			mPlotConstructions = ReadRule(GetDictionary(inJson, "plots"));
			// Clearing first makes a second read replace the goals instead of adding to them.
			mDecoPlacements.Clear();
			foreach (Dictionary<string, object> rule in SCEconomyJSON.GetList(inJson, "deco"))
			{
				mDecoPlacements.Add(ReadRule(rule));
			}
			mUtitilityConstructions.Clear();
			foreach (Dictionary<string, object> rule in SCEconomyJSON.GetList(inJson, "utilities"))
			{
				mUtitilityConstructions.Add(ReadRule(rule));
			}
			mFriendAdditions = SCEconomyJSON.GetInt(inJson, "friends");
			mFriendAdditionsIndex = SCEconomyJSON.GetInt(inJson, "friends_idx");
		}

		protected static Dictionary<string, object> GetDictionary(Dictionary<string, object> inJson, string inKey)
		{
			// The `as` cast turns a value that is not an object into null, the same result as a
			// missing key.
			return inJson.ContainsKey(inKey) ? inJson[inKey] as Dictionary<string, object> : null;
		}

		/// <summary>
		/// A goal: a count to reach ("limit", "points"), its index among the rating's goals
		/// ("idx"), and particular objects to place ("objects": id to count).
		/// </summary>
		protected static SCPlacementRule ReadRule(Dictionary<string, object> inJson)
		{
			SCPlacementRule rule = new SCPlacementRule();
			// Each rule gets its own dictionary, so mObjectList is empty rather than null when
			// there is no "objects" entry.
			rule.mObjectList = new Dictionary<int, int>();
			rule.mLimitCount = SCEconomyJSON.GetInt(inJson, "limit");
			rule.mLimitPoint = SCEconomyJSON.GetInt(inJson, "points");
			rule.mListIndex = SCEconomyJSON.GetInt(inJson, "idx");
			// GetDictionary calls ContainsKey on its argument, so the null check comes first for
			// the empty rule asked for with ReadRule(null).
			Dictionary<string, object> objects = inJson != null ? GetDictionary(inJson, "objects") : null;
			if (objects != null)
			{
				foreach (KeyValuePair<string, object> pair in objects)
				{
					// JSON object keys are strings, so {"12": 2} becomes mObjectList[12] = 2. A
					// key that is not a number makes Convert.ToInt32 throw.
					rule.mObjectList[Convert.ToInt32(pair.Key)] = Convert.ToInt32(pair.Value);
				}
			}
			return rule;
		}
	}
}
