using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Common state of the goal events (special events, daily challenges): for each event taken
	/// part in, how many of each goal item the player added and whether the event was completed.
	/// Goals, times and rewards come from the event's config manager; the state is saved with the
	/// profile under the manager's own key.
	/// </summary>
	public class SCGoalEventManager
	{
		/// <summary>
		/// Progress, in percent of the goals, from which an event that was not completed still
		/// pays a third or two thirds of its rewards (the event scenes use the same stages).
		/// </summary>
		public readonly float PROGRESS_STAGE_1 = 33.40f;
		public readonly float PROGRESS_STAGE_2 = 66.70f;

		protected SCGoalEventConfigManager mConfig;
		protected string mSaveKey;
		protected Dictionary<int, List<int>> mAddedCounts = new Dictionary<int, List<int>>();
		protected List<int> mCompletedEvents = new List<int>();
		protected bool mIsDataUpdated;
		protected bool mIsSentToServer;
		protected double mUpdateToken;

		protected SCGoalEventManager(SCGoalEventConfigManager inConfig, string inSaveKey)
		{
			mConfig = inConfig;
			mSaveKey = inSaveKey;
		}

		protected double Now()
		{
			return SCGameTimeManager.Instance().GetCurrentTime();
		}

		/// <summary>
		/// The event running now, or 0.
		/// </summary>
		protected int GetCurrentEventId()
		{
			return mConfig.GetEventIdRunningAtTime(Now());
		}

		/// <summary>
		/// Starts the goals of an event at zero; an event already taken part in keeps its counts.
		/// </summary>
		protected void GenerateGoalDetails(int inEventId)
		{
			if (!mAddedCounts.ContainsKey(inEventId))
			{
				mAddedCounts[inEventId] = new List<int>(new int[mConfig.GetGoalsForEvent(inEventId).Count]);
				mIsDataUpdated = true;
			}
		}

		protected void RemoveGoalDetailsForId(int inEventId)
		{
			mAddedCounts.Remove(inEventId);
			mIsDataUpdated = true;
		}

		public int GetEventStartTimeForEventId(int inEventId)
		{
			return mConfig.GetStartTimeForEvent(inEventId);
		}

		public int GetEventDurationForEventId(int inEventId)
		{
			return mConfig.GetGoalDurationForEvent(inEventId);
		}

		/// <summary>
		/// Seconds left in the event running now, 0 when none runs.
		/// </summary>
		public double GetEventRemainingTime()
		{
			int aEventId = GetCurrentEventId();
			if (aEventId == 0)
			{
				return 0;
			}
			return GetEventStartTimeForEventId(aEventId) + GetEventDurationForEventId(aEventId) - Now();
		}

		public int GetNumberOfGoalForEventId(int inEventId)
		{
			return mConfig.GetGoalsForEvent(inEventId).Count;
		}

		int GetGoalValue(int inEventId, int inIndex, string inKey)
		{
			List<object> aGoals = mConfig.GetGoalsForEvent(inEventId);
			if (inIndex < 0 || inIndex >= aGoals.Count)
			{
				return 0;
			}
			Dictionary<string, object> aGoal = aGoals[inIndex] as Dictionary<string, object>;
			return (aGoal != null && aGoal.ContainsKey(inKey)) ? Convert.ToInt32(aGoal[inKey]) : 0;
		}

		public int GetGoalItemForEventIdAtIndex(int inEventId, int inIndex)
		{
			return GetGoalValue(inEventId, inIndex, "id");
		}

		public int GetGoalTypeForEventIdAtIndex(int inEventId, int inIndex)
		{
			return GetGoalValue(inEventId, inIndex, "type");
		}

		public int GetGoalItemReqCntForEventIdAtIndex(int inEventId, int inIndex)
		{
			return GetGoalValue(inEventId, inIndex, "count");
		}

		public int GetGoalItemAddedCntForEventIdAtIndex(int inEventId, int inIndex)
		{
			List<int> aCounts;
			if (mAddedCounts.TryGetValue(inEventId, out aCounts) && inIndex >= 0 && inIndex < aCounts.Count)
			{
				return aCounts[inIndex];
			}
			return 0;
		}

		/// <summary>
		/// Adds items to a goal, never past its required count.
		/// </summary>
		public void AddToGoalItemAddedCntForEventIdAtIndex(int inEventId, int inIndex, int inCount)
		{
			GenerateGoalDetails(inEventId);
			List<int> aCounts = mAddedCounts[inEventId];
			if (inIndex >= 0 && inIndex < aCounts.Count)
			{
				aCounts[inIndex] = Math.Min(GetGoalItemReqCntForEventIdAtIndex(inEventId, inIndex), aCounts[inIndex] + inCount);
				mIsDataUpdated = true;
			}
		}

		public bool CheckAllGoalsCompletedForEventId(int inEventId)
		{
			int aGoalCount = GetNumberOfGoalForEventId(inEventId);
			for (int i = 0; i < aGoalCount; i++)
			{
				if (GetGoalItemAddedCntForEventIdAtIndex(inEventId, i) < GetGoalItemReqCntForEventIdAtIndex(inEventId, i))
				{
					return false;
				}
			}
			return aGoalCount > 0;
		}

		public void SetEventGoalCompleteForEventId(int inEventId)
		{
			if (!mCompletedEvents.Contains(inEventId))
			{
				mCompletedEvents.Add(inEventId);
				mIsDataUpdated = true;
			}
		}

		public bool IsEventGoalCompleteForEventId(int inEventId)
		{
			return mCompletedEvents.Contains(inEventId);
		}

		public int CalculateCoinValueForEventWithIndexAndCount(int inEventId, int inIndex, int inCount)
		{
			return GetGoalValue(inEventId, inIndex, "coins") * inCount;
		}

		public int CalculateXpValueForEventWithIndexAndCount(int inEventId, int inIndex, int inCount)
		{
			return GetGoalValue(inEventId, inIndex, "xp") * inCount;
		}

		/// <summary>
		/// Coins earned by the items added so far.
		/// </summary>
		public int CalculateCoinValue(int inEventId)
		{
			int aValue = 0;
			for (int i = 0; i < GetNumberOfGoalForEventId(inEventId); i++)
			{
				aValue += CalculateCoinValueForEventWithIndexAndCount(inEventId, i, GetGoalItemAddedCntForEventIdAtIndex(inEventId, i));
			}
			return aValue;
		}

		public int CalculateXpValue(int inEventId)
		{
			int aValue = 0;
			for (int i = 0; i < GetNumberOfGoalForEventId(inEventId); i++)
			{
				aValue += CalculateXpValueForEventWithIndexAndCount(inEventId, i, GetGoalItemAddedCntForEventIdAtIndex(inEventId, i));
			}
			return aValue;
		}

		/// <summary>
		/// Coins that all goals together give once complete.
		/// </summary>
		public int CalculateTotalCoinValue(int inEventId)
		{
			int aValue = 0;
			for (int i = 0; i < GetNumberOfGoalForEventId(inEventId); i++)
			{
				aValue += CalculateCoinValueForEventWithIndexAndCount(inEventId, i, GetGoalItemReqCntForEventIdAtIndex(inEventId, i));
			}
			return aValue;
		}

		public int CalculateTotalXpValue(int inEventId)
		{
			int aValue = 0;
			for (int i = 0; i < GetNumberOfGoalForEventId(inEventId); i++)
			{
				aValue += CalculateXpValueForEventWithIndexAndCount(inEventId, i, GetGoalItemReqCntForEventIdAtIndex(inEventId, i));
			}
			return aValue;
		}

		public string GetRequiredKeyForCurrentEvent(string inKey)
		{
			return mConfig.GetTextKeyForEvent(GetCurrentEventId(), inKey);
		}

		/// <summary>
		/// Shows the graphic of the running event on the element.
		/// </summary>
		public void SetGraphicsIndexOfElementForCurrentEvent(CRenderElement inElement)
		{
			if (inElement != null)
			{
				inElement.SetCurrentGraphicsIndex(mConfig.GetEventValue(GetCurrentEventId(), "graphics_index"));
			}
		}

		protected void SaveGoalDetailsToJSONWriter(Dictionary<string, object> inWriter, bool inOnlyUpdated, double inToken)
		{
			if (mIsDataUpdated || mIsSentToServer || !inOnlyUpdated)
			{
				Dictionary<string, object> aJson = new Dictionary<string, object>();
				Dictionary<string, object> aCounts = new Dictionary<string, object>();
				foreach (KeyValuePair<int, List<int>> aEntry in mAddedCounts)
				{
					aCounts.Add(aEntry.Key.ToString(), new List<int>(aEntry.Value));
				}
				aJson.Add("added", aCounts);
				aJson.Add("completed", new List<int>(mCompletedEvents));
				inWriter[mSaveKey] = aJson;

				mIsDataUpdated = false;
				mIsSentToServer = true;
				mUpdateToken = inToken;
			}
		}

		protected void LoadSavedGoalDetails(Dictionary<string, object> inJson)
		{
			Dictionary<string, object> aJson = (inJson != null && inJson.ContainsKey(mSaveKey)) ? inJson[mSaveKey] as Dictionary<string, object> : null;
			if (aJson == null)
			{
				return;
			}
			mAddedCounts.Clear();
			foreach (KeyValuePair<string, object> aEntry in (Dictionary<string, object>)aJson["added"])
			{
				List<int> aCounts = new List<int>();
				foreach (object aCount in (List<object>)aEntry.Value)
				{
					aCounts.Add(Convert.ToInt32(aCount));
				}
				mAddedCounts[Convert.ToInt32(aEntry.Key)] = aCounts;
			}
			mCompletedEvents.Clear();
			foreach (object aId in (List<object>)aJson["completed"])
			{
				mCompletedEvents.Add(Convert.ToInt32(aId));
			}
		}
	}
}
