using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The shr_infs bundle: the Facebook stories ("fb_stories"), what a level up share shows and
	/// pays ("lvl_up"), what a star up share pays ("star_up"), the goodies a recipe share pays by
	/// level ("recipe_goodies"), and the recipes that can be shared ("items"). A level entry
	/// holds from its level up to the next entry's.
	/// </summary>
	public class SCShareConfigManager
	{
		private static SCShareConfigManager _instance;
		protected Dictionary<int, SCFBStoryInfo> mFBStoryInfos = new Dictionary<int, SCFBStoryInfo>();
		protected List<Dictionary<string, object>> mLevelUpShares = new List<Dictionary<string, object>>();
		protected List<Dictionary<string, object>> mStarUpShares = new List<Dictionary<string, object>>();
		protected List<Dictionary<string, object>> mRecipeShareGoodies = new List<Dictionary<string, object>>();
		protected Dictionary<int, SCShareItemInfo> mShareItemInfos = new Dictionary<int, SCShareItemInfo>();

		public static SCShareConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCShareConfigManager();
				}
				return _instance;
			}
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mFBStoryInfos.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "fb_stories"))
			{
				SCFBStoryInfo story = new SCFBStoryInfo();
				story.LoadFromJson(entry);
				mFBStoryInfos[story.GetID()] = story;
			}
			mLevelUpShares = SCEconomyJSON.GetList(inJsonValue, "lvl_up");
			mStarUpShares = SCEconomyJSON.GetList(inJsonValue, "star_up");
			mRecipeShareGoodies = SCEconomyJSON.GetList(inJsonValue, "recipe_goodies");
			mShareItemInfos.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "items"))
			{
				SCShareItemInfo item = new SCShareItemInfo();
				item.InitFromJSON(entry);
				mShareItemInfos[SCEconomyJSON.GetInt(entry, "id")] = item;
			}
		}

		/// <summary>
		/// The entry with the highest inKey value not above inValue; null below the first.
		/// </summary>
		protected Dictionary<string, object> FindEntry(List<Dictionary<string, object>> inEntries, string inKey, int inValue)
		{
			Dictionary<string, object> found = null;
			foreach (Dictionary<string, object> entry in inEntries)
			{
				int value = SCEconomyJSON.GetInt(entry, inKey);
				if (value <= inValue && (found == null || value > SCEconomyJSON.GetInt(found, inKey)))
				{
					found = entry;
				}
			}
			return found;
		}

		public SCFBStoryInfo GetFBStoryInfo(int inStoryId)
		{
			SCFBStoryInfo story;
			return mFBStoryInfos.TryGetValue(inStoryId, out story) ? story : null;
		}

		public SCShareInfo GetLevelUpShareInfo(int inLevel)
		{
			Dictionary<string, object> entry = FindEntry(mLevelUpShares, "lvl", inLevel);
			if (entry == null)
			{
				return null;
			}
			SCShareInfo info = new SCShareInfo();
			info.InitFromJSON(entry);
			return info;
		}

		public int GetLevelUpShareCash(int inLevel)
		{
			return SCEconomyJSON.GetInt(FindEntry(mLevelUpShares, "lvl", inLevel), "cash");
		}

		public int GetStarUpShareCash(int inStarRating)
		{
			return SCEconomyJSON.GetInt(FindEntry(mStarUpShares, "star", inStarRating), "cash");
		}

		public int GetRecipeShareGoodies(int inLevel)
		{
			return SCEconomyJSON.GetInt(FindEntry(mRecipeShareGoodies, "lvl", inLevel), "goodies");
		}

		/// <summary>
		/// Null for a recipe that cannot be shared.
		/// </summary>
		public SCShareItemInfo GetShareItemInfo(int inRecipeId)
		{
			SCShareItemInfo item;
			return mShareItemInfos.TryGetValue(inRecipeId, out item) ? item : null;
		}
	}
}
