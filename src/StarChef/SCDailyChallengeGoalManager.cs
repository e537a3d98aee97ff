using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The daily challenge (goals of the daily_challenge_goal bundle) and the player's progress
	/// in it.
	/// </summary>
	public class SCDailyChallengeGoalManager : SCGoalEventManager
	{
		protected int mLastEventId;
		protected int mCreditShownEventId;

		private static SCDailyChallengeGoalManager _instance;

		public static SCDailyChallengeGoalManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCDailyChallengeGoalManager();
				}
				return _instance;
			}
		}

		SCDailyChallengeGoalManager() : base(SCDailyChallengeGoalConfigManager.Instance, "daily_challenge_goal")
		{
		}

		public int GetDailyChallengeGoalId()
		{
			return GetCurrentEventId();
		}

		public void GenerateDailyChallengeGoalDetails(int inEventId)
		{
			GenerateGoalDetails(inEventId);
		}

		public void RemoveDailyChallengeGoalDetailsForId(int inEventId)
		{
			RemoveGoalDetailsForId(inEventId);
		}

		/// <summary>
		/// Called each second in the gameplay scene. A challenge that ends (its time up) before it is met ends with the failure dialog; one
		/// met gets its completion credit dialog, once, while its details wait for the collect.
		/// </summary>
		public void UpdateEvent()
		{
			int aEventId = GetCurrentEventId();
			if (aEventId != mLastEventId)
			{
				if (mLastEventId != 0)
				{
					EndMissedChallenges(aEventId);
				}
				mLastEventId = aEventId;
			}
			if (aEventId != 0 && aEventId != mCreditShownEventId && IsEventGoalCompleteForEventId(aEventId) && mAddedCounts.ContainsKey(aEventId))
			{
				mCreditShownEventId = aEventId;
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyChallengeCompletionCreditDialogWithDelay(aEventId);
			}
		}

		/// <summary>The failure dialog of each challenge taken part in, not met, that is not the one running.</summary>
		void EndMissedChallenges(int inRunningEventId)
		{
			foreach (int aEventId in new List<int>(mAddedCounts.Keys))
			{
				if (aEventId != inRunningEventId && !IsEventGoalCompleteForEventId(aEventId))
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyChallengeFailureDialog(aEventId);
					RemoveGoalDetailsForId(aEventId);
				}
			}
		}

		/// <summary>
		/// Offers the running challenge: its intro when the player has not joined it yet,
		/// otherwise its goal control while its goals are not complete.
		/// </summary>
		public void CheckAndShowAnyDailyChallengeGoal()
		{
			int aEventId = GetCurrentEventId();
			SCUserInterfaceScene aScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			if (aScene == null)
			{
				return;
			}
			EndMissedChallenges(aEventId);
			if (aEventId == 0 || IsEventGoalCompleteForEventId(aEventId))
			{
				return;
			}
			if (!mAddedCounts.ContainsKey(aEventId))
			{
				aScene.ShowDailyChallengeGoalIntroDialog(aEventId);
			}
			else if (!IsEventGoalCompleteForEventId(aEventId))
			{
				aScene.ShowDailyChallengeGoalControlForEvent(aEventId);
			}
		}

		/// <summary>
		/// Reminds the player before the running challenge ends, while its goals are not done.
		/// </summary>
		public void AddDailyChallengeGoalLocalNotification()
		{
			int aEventId = GetCurrentEventId();
			double aRemaining = GetEventRemainingTime();
			if (aEventId != 0 && aRemaining > 0 && !CheckAllGoalsCompletedForEventId(aEventId))
			{
				SCLocalNotificationManager.Instance.GenerateLocalNotification(CLocalizationManager.Instance().GetLocalizedStringForKey("LOC_NOTIF_DLY_CHLNG"), aRemaining, 0);
			}
		}

		public void SaveDailyChallengeGoalDetailsToJSONWriter(Dictionary<string, object> inWriter, bool inOnlyUpdated, double inToken)
		{
			SaveGoalDetailsToJSONWriter(inWriter, inOnlyUpdated, inToken);
		}

		public void LoadSavedDailyChallengeGoalDetails(Dictionary<string, object> inJson)
		{
			LoadSavedGoalDetails(inJson);
		}
	}
}
