using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Reads the cal_evnt_info bundle: {"events": [...]}, one entry per calendar event with its
	/// start date (UTC seconds), number of days, texts, images, reward days and assets, mystery box
	/// contents, the crop bundle of each day and the goals set each day.
	/// </summary>
	public class SCDailyCalendarEventConfigManager
	{
		protected Dictionary<int, Dictionary<string, object>> mEvents;
		protected List<int> mEventIds;

		private static SCDailyCalendarEventConfigManager _instance;

		public static SCDailyCalendarEventConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCDailyCalendarEventConfigManager();
				}
				return _instance;
			}
		}

		public SCDailyCalendarEventConfigManager()
		{
			mEvents = new Dictionary<int, Dictionary<string, object>>();
			mEventIds = new List<int>();
		}

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mEvents.Clear();
			mEventIds.Clear();
			List<object> aEvents = (inJson != null && inJson.ContainsKey("events")) ? inJson["events"] as List<object> : null;
			if (aEvents == null)
			{
				return;
			}
			foreach (object aEntry in aEvents)
			{
				Dictionary<string, object> aEvent = aEntry as Dictionary<string, object>;
				if (aEvent != null && aEvent.ContainsKey("id"))
				{
					int aId = Convert.ToInt32(aEvent["id"]);
					mEvents[aId] = aEvent;
					mEventIds.Add(aId);
				}
			}
		}

		object GetValue(int inEventId, string inKey)
		{
			Dictionary<string, object> aEvent;
			if (mEvents.TryGetValue(inEventId, out aEvent) && aEvent.ContainsKey(inKey))
			{
				return aEvent[inKey];
			}
			return null;
		}

		int GetInt(int inEventId, string inKey)
		{
			object aValue = GetValue(inEventId, inKey);
			return aValue == null ? 0 : Convert.ToInt32(aValue);
		}

		string GetString(int inEventId, string inKey)
		{
			object aValue = GetValue(inEventId, inKey);
			return aValue == null ? string.Empty : Convert.ToString(aValue);
		}

		public double GetCalendarEventStartDate(int inEventId)
		{
			object aValue = GetValue(inEventId, "start_date");
			return aValue == null ? 0 : Convert.ToDouble(aValue);
		}

		public int GetNumberOfDaysOfEvent(int inEventId)
		{
			return GetInt(inEventId, "days");
		}

		/// <summary>
		/// End of the event: its start plus its days.
		/// </summary>
		public double GetCalendarEventEndDate(int inEventId)
		{
			return GetCalendarEventStartDate(inEventId) + GetNumberOfDaysOfEvent(inEventId) * 86400.0;
		}

		/// <summary>
		/// The event that starts next after the given time, or 0 when none is to come.
		/// </summary>
		public int GetEventIdForEventAfterTime(double inTime)
		{
			int aEventId = 0;
			double aStart = double.MaxValue;
			foreach (int aId in mEventIds)
			{
				double aEventStart = GetCalendarEventStartDate(aId);
				if (aEventStart > inTime && aEventStart < aStart)
				{
					aStart = aEventStart;
					aEventId = aId;
				}
			}
			return aEventId;
		}

		/// <summary>
		/// The event announced as coming soon: the next one to start from now.
		/// </summary>
		public int GetEventIdForEventAfterComingSoon()
		{
			return GetEventIdForEventAfterTime(SCGameTimeManager.Instance().GetCurrentTime());
		}

		/// <summary>
		/// The event running at the given time, or 0.
		/// </summary>
		public int GetEventIdRunningAtTime(double inTime)
		{
			foreach (int aId in mEventIds)
			{
				if (inTime >= GetCalendarEventStartDate(aId) && inTime < GetCalendarEventEndDate(aId))
				{
					return aId;
				}
			}
			return 0;
		}

		public string GetCalendarEventHeaderText(int inEventId)
		{
			return GetString(inEventId, "header_text");
		}

		public string GetCalendarEventGoalHeaderText(int inEventId)
		{
			return GetString(inEventId, "goal_header_text");
		}

		public string GetCalendarEventImagePath(int inEventId)
		{
			return GetString(inEventId, "image");
		}

		public int GetCalendarEventChefHatType(int inEventId)
		{
			return GetInt(inEventId, "chef_hat_type");
		}

		/// <summary>
		/// Percentage added to the chef hats earned since the last reward day to price a key.
		/// </summary>
		public int GetChefHatAdditionFactor(int inEventId)
		{
			return GetInt(inEventId, "chef_hat_add_factor");
		}

		/// <summary>
		/// Chef hats a day gives once its goals are done.
		/// </summary>
		public int GetDayChefHatCount(int inEventId)
		{
			return GetInt(inEventId, "day_chef_hats");
		}

		public int GetGoalDuration(int inEventId)
		{
			return GetInt(inEventId, "goal_duration");
		}

		public int GetDecorOrMystryRewardCount(int inEventId)
		{
			return GetRewardDayList(inEventId).Count;
		}

		public List<int> GetRewardDayList(int inEventId)
		{
			List<int> aDays = new List<int>();
			List<object> aList = GetValue(inEventId, "reward_days") as List<object>;
			if (aList != null)
			{
				foreach (object aDay in aList)
				{
					aDays.Add(Convert.ToInt32(aDay));
				}
			}
			return aDays;
		}

		public int GetRewardDayCount(int inEventId)
		{
			return GetRewardDayList(inEventId).Count;
		}

		/// <summary>
		/// The reward day before the given day, or 0 when the day comes before every reward day.
		/// </summary>
		public int GetPreviousRewardDayForDay(int inEventId, int inDay)
		{
			int aPrevious = 0;
			foreach (int aDay in GetRewardDayList(inEventId))
			{
				if (aDay < inDay && aDay > aPrevious)
				{
					aPrevious = aDay;
				}
			}
			return aPrevious;
		}

		public List<string> GetRewardAssetList(int inEventId)
		{
			List<string> aAssets = new List<string>();
			List<object> aList = GetValue(inEventId, "reward_assets") as List<object>;
			if (aList != null)
			{
				foreach (object aAsset in aList)
				{
					aAssets.Add(Convert.ToString(aAsset));
				}
			}
			return aAssets;
		}

		int GetMysteryBoxValue(int inEventId, string inKey)
		{
			Dictionary<string, object> aBox = GetValue(inEventId, "mystery_box") as Dictionary<string, object>;
			return (aBox != null && aBox.ContainsKey(inKey)) ? Convert.ToInt32(aBox[inKey]) : 0;
		}

		public int GetMysteryBoxRewardXp(int inEventId)
		{
			return GetMysteryBoxValue(inEventId, "xp");
		}

		public int GetMysteryBoxRewardCoins(int inEventId)
		{
			return GetMysteryBoxValue(inEventId, "coins");
		}

		public int GetMysteryBoxRewardCash(int inEventId)
		{
			return GetMysteryBoxValue(inEventId, "cash");
		}

		public int GetMysteryBoxRewardGoodies(int inEventId)
		{
			return GetMysteryBoxValue(inEventId, "goodies");
		}

		/// <summary>
		/// The crop bundle of a reward day: {"day", "entity", "size"}; null when the day has none.
		/// </summary>
		Dictionary<string, object> GetBundleForDay(int inEventId, int inDay)
		{
			List<object> aBundles = GetValue(inEventId, "bundles") as List<object>;
			if (aBundles != null)
			{
				foreach (object aEntry in aBundles)
				{
					Dictionary<string, object> aBundle = aEntry as Dictionary<string, object>;
					if (aBundle != null && Convert.ToInt32(aBundle["day"]) == inDay)
					{
						return aBundle;
					}
				}
			}
			return null;
		}

		public int GetBundleEntityTypeForDay(int inEventId, int inDay)
		{
			Dictionary<string, object> aBundle = GetBundleForDay(inEventId, inDay);
			return aBundle == null ? 0 : Convert.ToInt32(aBundle["entity"]);
		}

		public int GetBundleSizeForDay(int inEventId, int inDay)
		{
			Dictionary<string, object> aBundle = GetBundleForDay(inEventId, inDay);
			return aBundle == null ? 0 : Convert.ToInt32(aBundle["size"]);
		}

		/// <summary>
		/// The goals of one day: each {"type", "id", "count", "coins", "xp"} (coins and xp per
		/// item). Days past the list repeat its last entry.
		/// </summary>
		public List<object> GetGoalsForDay(int inEventId, int inDay)
		{
			List<object> aDays = GetValue(inEventId, "day_goals") as List<object>;
			if (aDays == null || aDays.Count == 0)
			{
				return new List<object>();
			}
			int aIndex = Math.Min(Math.Max(inDay, 1), aDays.Count) - 1;
			return aDays[aIndex] as List<object>;
		}
	}
}
