using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The seasonal special event (goals of the spl_evnt_goal bundle) and the player's progress
	/// in it.
	/// </summary>
	public class SCSpecialEventGoalManager : SCGoalEventManager
	{
		private static SCSpecialEventGoalManager _instance;

		public static SCSpecialEventGoalManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCSpecialEventGoalManager();
				}
				return _instance;
			}
		}

		SCSpecialEventGoalManager() : base(SCSpecialEventGoalConfigManager.Instance, "spl_evnt_goal")
		{
		}

		public int GetSpecialEventGoalId()
		{
			return GetCurrentEventId();
		}

		public void GenerateSpecialEventGoalDetails(int inEventId)
		{
			GenerateGoalDetails(inEventId);
		}

		public void RemoveSpecialEventGoalDetailsForId(int inEventId)
		{
			RemoveGoalDetailsForId(inEventId);
		}

		/// <summary>
		/// Shows what the special event asks of the player now: for an event taken part in that is
		/// over, its failure (nothing earned) or failure with reward; for the running one, its
		/// intro until joined, its reward once its goals are complete, else its goal control.
		/// </summary>
		public void CheckAndShowAnySpecialEventGoal()
		{
			int aEventId = GetCurrentEventId();
			SCUserInterfaceScene aScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			foreach (int aJoinedId in mAddedCounts.Keys)
			{
				if (aJoinedId != aEventId && !IsEventGoalCompleteForEventId(aJoinedId))
				{
					if (CalculateXpValue(aJoinedId) > 0)
					{
						aScene.ShowSpecialEventFailureWithRewardDialog(aJoinedId);
					}
					else
					{
						aScene.ShowSpecialEventFailureDialog(aJoinedId);
					}
					return;
				}
				if (IsEventGoalCompleteForEventId(aJoinedId))
				{
					aScene.ShowSpecialEventCompletionCreditDialog(aJoinedId);
					return;
				}
			}
			if (aEventId == 0 || IsEventGoalCompleteForEventId(aEventId))
			{
				return;
			}
			if (!mAddedCounts.ContainsKey(aEventId))
			{
				aScene.ShowSpecialGoalEventIntroDialog(aEventId);
			}
			else
			{
				aScene.ShowSpecialEventGoalControlForEvent(aEventId);
			}
		}

		public int GetDecorIdForEventId(int inEventId)
		{
			return mConfig.GetDecorRewardIdForEvent(inEventId);
		}

		public void SaveSpecialEventGoalDetailsToJSONWriter(Dictionary<string, object> inWriter, bool inOnlyUpdated, double inToken)
		{
			SaveGoalDetailsToJSONWriter(inWriter, inOnlyUpdated, inToken);
		}

		public void LoadSavedSpecialEventGoalDetails(Dictionary<string, object> inJson)
		{
			LoadSavedGoalDetails(inJson);
		}
	}
}
