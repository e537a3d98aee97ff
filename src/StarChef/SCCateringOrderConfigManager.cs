/*
 * Parses the catering order settings into a list of events, three numbers and an optional chef hat
 * reward, then answers lookups by event name. InitFromJSON must run before the getters return
 * anything but defaults. Each lookup walks the event list in order. The category helpers expand
 * each category's count into a flat list, which callers read by position: first the count, then
 * the name at each index.
 */
using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Reads the catering_order bundle: {"max_cook_time", "xp_pct", "coins_pct",
	/// "ch_rwd": {"rwd_id"}, "events": [{"name", "unlock_lvl", "duration", "banner_left",
	/// "banner_right", "categories": {category: count}, "recipes": {category: [recipe ids]}}]}.
	/// An event asks for "count" recipes of each of its categories, in the bundle's order.
	/// </summary>
	public class SCCateringOrderConfigManager
	{
		/// <summary>
		/// Events are kept in the order of the bundle's "events" list. Name lookups return the
		/// first match, so a repeated name hides any later event with that name.
		/// </summary>
		protected List<SCCateringOrderEvent> mEvents = new List<SCCateringOrderEvent>();
		protected int mMaxCookTime;
		protected int mRewardXpPercent;
		protected int mRewardCoinsPercent;
		protected SCRewardProbabilityInfo mRewardProbabilityInfo;

		private static SCCateringOrderConfigManager _instance;

		public static SCCateringOrderConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCCateringOrderConfigManager();
				}
				return _instance;
			}
		}

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mEvents.Clear();
			// On null input the event list stays empty, but the cook time, the two percents and
			// the reward keep whatever an earlier call set.
			if (inJson == null)
			{
				return;
			}
			// Convert.ToInt32 rounds a fractional number to the nearest integer, ties to even, so
			// 2.5 becomes 2 and 3.5 becomes 4.
			mMaxCookTime = inJson.ContainsKey("max_cook_time") ? Convert.ToInt32(inJson["max_cook_time"]) : 0;
			mRewardXpPercent = inJson.ContainsKey("xp_pct") ? Convert.ToInt32(inJson["xp_pct"]) : 0;
			mRewardCoinsPercent = inJson.ContainsKey("coins_pct") ? Convert.ToInt32(inJson["coins_pct"]) : 0;
			// This is reset here so that a bundle without "ch_rwd" leaves GetRewardProbabilityInfo
			// returning null.
			mRewardProbabilityInfo = null;
			if (inJson.ContainsKey("ch_rwd"))
			{
				mRewardProbabilityInfo = new SCRewardProbabilityInfo();
				// The as cast passes null to LoadFromJson when "ch_rwd" is not an object.
				mRewardProbabilityInfo.LoadFromJson(inJson["ch_rwd"] as Dictionary<string, object>);
			}
			// A missing "events" key, or one that is not a list, ends loading with no events.
			List<object> aEvents = inJson.ContainsKey("events") ? inJson["events"] as List<object> : null;
			if (aEvents == null)
			{
				return;
			}
			foreach (object aEntry in aEvents)
			{
				// Each entry must be an object with a "name". Otherwise the cast or the key lookup
				// throws, loading stops partway, and the events already added stay.
				Dictionary<string, object> aJson = (Dictionary<string, object>)aEntry;
				SCCateringOrderEvent aEvent = new SCCateringOrderEvent();
				aEvent.mEventName = Convert.ToString(aJson["name"]);
				aEvent.mUnlockLevel = aJson.ContainsKey("unlock_lvl") ? Convert.ToInt32(aJson["unlock_lvl"]) : 0;
				aEvent.mEventDuration = aJson.ContainsKey("duration") ? Convert.ToDouble(aJson["duration"]) : 0;
				aEvent.mBannerImageLeft = aJson.ContainsKey("banner_left") ? Convert.ToString(aJson["banner_left"]) : string.Empty;
				aEvent.mBannerImageRight = aJson.ContainsKey("banner_right") ? Convert.ToString(aJson["banner_right"]) : string.Empty;
				aEvent.mEventCategoryList = new Dictionary<string, int>();
				Dictionary<string, object> aCategories = aJson.ContainsKey("categories") ? aJson["categories"] as Dictionary<string, object> : null;
				if (aCategories != null)
				{
					foreach (KeyValuePair<string, object> aCategory in aCategories)
					{
						// A count of zero or below adds no entries in GetEventCategoryNames.
						aEvent.mEventCategoryList[aCategory.Key] = Convert.ToInt32(aCategory.Value);
					}
				}
				aEvent.mEventRecipeList = new Dictionary<string, List<int>>();
				Dictionary<string, object> aRecipes = aJson.ContainsKey("recipes") ? aJson["recipes"] as Dictionary<string, object> : null;
				if (aRecipes != null)
				{
					foreach (KeyValuePair<string, object> aCategory in aRecipes)
					{
						List<int> aIds = new List<int>();
						// Each category's value must be a list, or this cast throws.
						foreach (object aId in (List<object>)aCategory.Value)
						{
							aIds.Add(Convert.ToInt32(aId));
						}
						aEvent.mEventRecipeList[aCategory.Key] = aIds;
					}
				}
				mEvents.Add(aEvent);
			}
		}

		/// <summary>
		/// A default event (no name, null lists) when the name is unknown.
		/// </summary>
		public SCCateringOrderEvent GetEventForEventName(string inEventName)
		{
			foreach (SCCateringOrderEvent aEvent in mEvents)
			{
				if (aEvent.mEventName == inEventName)
				{
					return aEvent;
				}
			}
			// A new object is made on each miss, so changes made to it are not kept.
			return new SCCateringOrderEvent();
		}

		/// <summary>
		/// A new list each call, so the caller may change it.
		/// </summary>
		public List<string> GetEventNameList()
		{
			List<string> aNames = new List<string>();
			foreach (SCCateringOrderEvent aEvent in mEvents)
			{
				aNames.Add(aEvent.mEventName);
			}
			return aNames;
		}

		/// <summary>
		/// The categories of an event, each repeated as many times as recipes are asked of it.
		/// </summary>
		List<string> GetEventCategoryNames(string inEventName)
		{
			List<string> aNames = new List<string>();
			SCCateringOrderEvent aEvent = GetEventForEventName(inEventName);
			// This guards against the default event of an unknown name, whose lists are null.
			if (aEvent.mEventCategoryList != null)
			{
				foreach (KeyValuePair<string, int> aCategory in aEvent.mEventCategoryList)
				{
					// For example, categories {"soup": 2, "cake": 1} give ["soup", "soup",
					// "cake"]. The count is 3, and index 2 gives "cake".
					for (int i = 0; i < aCategory.Value; i++)
					{
						aNames.Add(aCategory.Key);
					}
				}
			}
			return aNames;
		}

		public int GetEventCategoryCountForEvent(string inEventName)
		{
			// The whole expanded list is built again on each call.
			return GetEventCategoryNames(inEventName).Count;
		}

		public string GetEventCategoryNameAtIndex(string inEventName, int inIndex)
		{
			List<string> aNames = GetEventCategoryNames(inEventName);
			// An out-of-range index gives an empty string; in the example above, index 3 does.
			return (inIndex >= 0 && inIndex < aNames.Count) ? aNames[inIndex] : string.Empty;
		}

		public double GetEventDurationForEventName(string inEventName)
		{
			// An unknown name gives the default event's values.
			return GetEventForEventName(inEventName).mEventDuration;
		}

		public int GetEventUnlockLevelForEventName(string inEventName)
		{
			return GetEventForEventName(inEventName).mUnlockLevel;
		}

		public string GetLeftBannerForEventName(string inEventName)
		{
			return GetEventForEventName(inEventName).mBannerImageLeft;
		}

		public string GetRightBannerForEventName(string inEventName)
		{
			return GetEventForEventName(inEventName).mBannerImageRight;
		}

		/// <summary>
		/// Cook time, in seconds, that one container of an order is sized to.
		/// </summary>
		public int GetMaxCooktime()
		{
			return mMaxCookTime;
		}

		public int GetRewardXpPercent()
		{
			return mRewardXpPercent;
		}

		public int GetRewardCoinsPercent()
		{
			return mRewardCoinsPercent;
		}

		public SCRewardProbabilityInfo GetRewardProbabilityInfo()
		{
			return mRewardProbabilityInfo;
		}
	}
}
