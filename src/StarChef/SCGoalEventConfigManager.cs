using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Common reader of the goal event bundles (spl_evnt_goal, daily_challenge_goal):
	/// {"events": [{"id", "start_time", "duration", "decor_id", "graphics_index",
	/// "goals": [{"type", "id", "count", "coins", "xp"}], "text_keys": {key: event key}}]}.
	/// Times are UTC seconds.
	/// </summary>
	public class SCGoalEventConfigManager
	{
		protected Dictionary<int, Dictionary<string, object>> mEvents = new Dictionary<int, Dictionary<string, object>>();

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mEvents.Clear();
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
					mEvents[Convert.ToInt32(aEvent["id"])] = aEvent;
				}
			}
		}

		public Dictionary<string, object> GetEvent(int inEventId)
		{
			Dictionary<string, object> aEvent;
			mEvents.TryGetValue(inEventId, out aEvent);
			return aEvent;
		}

		public int GetEventValue(int inEventId, string inKey)
		{
			Dictionary<string, object> aEvent = GetEvent(inEventId);
			return (aEvent != null && aEvent.ContainsKey(inKey)) ? Convert.ToInt32(aEvent[inKey]) : 0;
		}

		public int GetStartTimeForEvent(int inEventId)
		{
			return GetEventValue(inEventId, "start_time");
		}

		public int GetGoalDurationForEvent(int inEventId)
		{
			return GetEventValue(inEventId, "duration");
		}

		public int GetDecorRewardIdForEvent(int inEventId)
		{
			return GetEventValue(inEventId, "decor_id");
		}

		/// <summary>
		/// The event running at the given time, or 0.
		/// </summary>
		public int GetEventIdRunningAtTime(double inTime)
		{
			foreach (int aId in mEvents.Keys)
			{
				int aStart = GetStartTimeForEvent(aId);
				if (inTime >= aStart && inTime < aStart + GetGoalDurationForEvent(aId))
				{
					return aId;
				}
			}
			return 0;
		}

		public List<object> GetGoalsForEvent(int inEventId)
		{
			Dictionary<string, object> aEvent = GetEvent(inEventId);
			List<object> aGoals = (aEvent != null && aEvent.ContainsKey("goals")) ? aEvent["goals"] as List<object> : null;
			return aGoals ?? new List<object>();
		}

		/// <summary>
		/// The event's own text key for a common key, or the common key itself.
		/// </summary>
		public string GetTextKeyForEvent(int inEventId, string inKey)
		{
			Dictionary<string, object> aEvent = GetEvent(inEventId);
			Dictionary<string, object> aKeys = (aEvent != null && aEvent.ContainsKey("text_keys")) ? aEvent["text_keys"] as Dictionary<string, object> : null;
			return (aKeys != null && aKeys.ContainsKey(inKey)) ? Convert.ToString(aKeys[inKey]) : inKey;
		}
	}
}
