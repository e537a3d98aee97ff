/*
 * Tracks one player's run through a daily calendar event, joining the event definitions in
 * SCDailyCalendarEventConfigManager with per-player state held in an event detail, a list of day
 * infos and a list of reward infos. SetupDailyCalendarEvent builds that state for the event
 * running now and calls CheckForNewDay, which has to be called again as the clock moves so that
 * old days are marked missed and the new day's goals are loaded. Goal progress, key counts and
 * reward states change through setters that raise mIsDataUpdated, which the save method checks and
 * clears. Loading rebuilds the same lists from the saved shape, and server replies fill the
 * friends' progress.
 */
using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Runs the daily calendar event of the cal_evnt_info bundle: which event and day it is, the
	/// goals of the day and what was added to them, the day statuses, the keys (blocks) earned by
	/// completed days, the chef hats each day gave and the decor or mystery rewards bought with
	/// them. The state is saved with the profile.
	/// </summary>
	public class SCDailyCalendarEventManager
	{
		/// <summary>
		/// Stored as ints in day infos and save data, so renumbering breaks saved profiles. The
		/// order matters: completion checks compare against AlreadyCompleted with &gt;=, so the
		/// three completed states must stay last. CheckForNewDay treats only Locked and Unlocked as
		/// unfinished.
		/// </summary>
		public enum GoalStatus
		{
			Locked = 0,
			Unlocked,
			MissedGoal,
			AlreadyCompleted,
			AlreadyCompletedForReward,
			AlreadyCompletedForRewardRedeemed
		}

		/// <summary>
		/// Stored as ints in reward infos and save data; CheckAllDecorOrMystryRewardUnlocked needs
		/// every reward at RedeemedOrDecorAdded.
		/// </summary>
		public enum RewardState
		{
			Locked = 0,
			Unlocked,
			RedeemedOrDecorAdded
		}

		/// <summary>
		/// Day length for day numbers, day start times and the one-day window before an event; it
		/// matches the config manager's end date arithmetic.
		/// </summary>
		const double kSecondsPerDay = 86400.0;

		protected SCDailyCalendarEventDetail mEventDetail;
		protected List<SCDailyCalendarDayInfo> mDayInfos;
		protected List<SCDailyCalendarDecorOrMystryRewardInfo> mRewardInfos;
		/// <summary>
		/// Friend id to day number, filled by FriendsProgressDidComplete and cleared by
		/// SetupDailyCalendarEvent.
		/// </summary>
		protected Dictionary<string, int> mFbFriendsProgress;
		protected bool mIsEventCompleted;
		/// <summary>
		/// Percentage applied to goal counts; it stays 100 (counts unscaled) until
		/// LoadEasyPercentageFromJson, and only affects goals set by later CheckForNewDay calls.
		/// </summary>
		protected int mEasyPercentage;
		/// <summary>
		/// Holds the "chef_chlnge" dictionary from SetUpChefChallengeInfo, or null.
		/// </summary>
		protected Dictionary<string, object> mChefChallengeInfo;
		/// <summary>
		/// Dirty flag raised by each state change and cleared when the state is written.
		/// </summary>
		protected bool mIsDataUpdated;
		protected bool mIsSentToServer;
		/// <summary>
		/// Token given to the last save.
		/// </summary>
		protected double mUpdateToken;

		private static SCDailyCalendarEventManager _instance;

		public static SCDailyCalendarEventManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCDailyCalendarEventManager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// mEventDetail stays null until setup or load, and most getters return zero or false while
		/// it is null.
		/// </summary>
		public SCDailyCalendarEventManager()
		{
			mDayInfos = new List<SCDailyCalendarDayInfo>();
			mRewardInfos = new List<SCDailyCalendarDecorOrMystryRewardInfo>();
			mFbFriendsProgress = new Dictionary<string, int>();
			mEasyPercentage = 100;
		}

		/// <summary>
		/// The next Instance access builds a fresh manager with empty state and the default easy
		/// percentage.
		/// </summary>
		public void DeleteInstance()
		{
			_instance = null;
		}

		/// <summary>
		/// All time comparisons use these seconds, the same scale as the config's start dates.
		/// </summary>
		double Now()
		{
			return SCGameTimeManager.Instance().GetCurrentTime();
		}

		SCDailyCalendarEventConfigManager Config()
		{
			return SCDailyCalendarEventConfigManager.Instance;
		}

		// ---- Which event runs

		/// <summary>
		/// An event was set up, is not over and was not closed by its completion dialog.
		/// </summary>
		public bool IsShowingAnyDailyCalendarEvent()
		{
			// Uses the stored event id, so a stored event whose end has passed stops showing even
			// if it was never marked completed.
			return mEventDetail != null && !mIsEventCompleted
				&& Now() < Config().GetCalendarEventEndDate(mEventDetail.mEventId);
		}

		public bool HasAnyDailyCalendarEvent()
		{
			// Looks only at the config, not at the player's stored state.
			return Config().GetEventIdRunningAtTime(Now()) != 0;
		}

		public bool HasShownCurrentDailyCalendarEvent()
		{
			// A stored event from an earlier event gives false, which tells the caller a new setup
			// is needed.
			int aEventId = Config().GetEventIdRunningAtTime(Now());
			return mEventDetail != null && mEventDetail.mEventId == aEventId;
		}

		/// <summary>
		/// True during the day before the next event starts.
		/// </summary>
		public bool IsPreviousDayOfDailyCalendarEvent()
		{
			// Only events starting after now count. Example: an event starting at T with now
			// T-3600 gives 3600 <= 86400, so true.
			int aEventId = Config().GetEventIdForEventAfterComingSoon();
			return aEventId != 0 && Config().GetCalendarEventStartDate(aEventId) - Now() <= kSecondsPerDay;
		}

		/// <summary>
		/// Starts the event running now: one locked day per day of the event, one locked reward
		/// per reward day, then unlocks the current day.
		/// </summary>
		public void SetupDailyCalendarEvent()
		{
			int aEventId = Config().GetEventIdRunningAtTime(Now());
			// With no running event, the existing state is left untouched.
			if (aEventId == 0)
			{
				return;
			}
			mEventDetail = new SCDailyCalendarEventDetail();
			mEventDetail.mEventId = aEventId;
			mEventDetail.mIsTargetedUser = true;
			mEventDetail.mEventStartTime = Config().GetCalendarEventStartDate(aEventId);
			mEventDetail.mDailyCalendarEventGoalInfoList = new List<SCDailyCalendarEventGoalInfo>();
			mIsEventCompleted = false;
			mFbFriendsProgress.Clear();

			mDayInfos.Clear();
			int aDays = Config().GetNumberOfDaysOfEvent(aEventId);
			for (int aDay = 1; aDay <= aDays; aDay++)
			{
				SCDailyCalendarDayInfo aInfo = new SCDailyCalendarDayInfo();
				aInfo.mDayNumber = aDay;
				// Day 1 starts at the event start; for example, day 3 starts 172800 seconds later.
				aInfo.mDayStartTime = mEventDetail.mEventStartTime + (aDay - 1) * kSecondsPerDay;
				aInfo.mGoalStatus = (int)GoalStatus.Locked;
				mDayInfos.Add(aInfo);
			}

			mRewardInfos.Clear();
			List<int> aRewardDays = Config().GetRewardDayList(aEventId);
			for (int i = 0; i < aRewardDays.Count; i++)
			{
				SCDailyCalendarDecorOrMystryRewardInfo aReward = new SCDailyCalendarDecorOrMystryRewardInfo();
				aReward.mIndex = i;
				aReward.mDayNumber = aRewardDays[i];
				// The last entry of the config list becomes the mystery box and earlier ones
				// bundles; this follows list order, not the largest day number.
				aReward.mRewardType = (i == aRewardDays.Count - 1) ? (int)SCDailyCalendarRewardType.eDailyCalendarRewardTypeMysteryBox : (int)SCDailyCalendarRewardType.eDailyCalendarRewardTypeBundle;
				aReward.mRewardState = (int)RewardState.Locked;
				mRewardInfos.Add(aReward);
			}
			// The calendar's blocks (keys) to collect: one a reward day, two or four.
			mEventDetail.mBlockToCollectCount = mRewardInfos.Count;
			// Zero forces CheckForNewDay to treat the current day as new, since the day it
			// computes is at least 1.
			mEventDetail.mDayNumber = 0;
			CheckForNewDay();
			mIsDataUpdated = true;
		}

		/// <summary>
		/// Moves to the day the clock is in: a day left behind without its goal done is missed,
		/// the new day is unlocked and its goals are set.
		/// </summary>
		public void CheckForNewDay()
		{
			if (mEventDetail == null)
			{
				return;
			}
			// Example: start S, now S+90000 gives floor(1.04)+1 = 2. The clamp maps times before
			// the start to day 1 and times after the end to the last day.
			int aDay = (int)Math.Floor((Now() - mEventDetail.mEventStartTime) / kSecondsPerDay) + 1;
			aDay = Math.Max(1, Math.Min(aDay, mDayInfos.Count));
			// With no days, the clamp yields 1, and this return stops before any day info is
			// looked up.
			if (aDay == mEventDetail.mDayNumber || mDayInfos.Count == 0)
			{
				return;
			}
			// Every earlier day still Locked or Unlocked becomes missed and loses its chef hats,
			// so hat totals and reward prices no longer count it; completed days keep theirs.
			foreach (SCDailyCalendarDayInfo aInfo in mDayInfos)
			{
				if (aInfo.mDayNumber < aDay && (aInfo.mGoalStatus == (int)GoalStatus.Locked || aInfo.mGoalStatus == (int)GoalStatus.Unlocked))
				{
					aInfo.mGoalStatus = (int)GoalStatus.MissedGoal;
					aInfo.mChefHatRewardCount = 0;
				}
			}
			mEventDetail.mDayNumber = aDay;
			// After setup, day numbers run from 1 to the count, so the clamped day is found in the
			// list.
			SCDailyCalendarDayInfo aToday = GetDayInfo(aDay);
			aToday.mGoalStatus = (int)GoalStatus.Unlocked;
			aToday.mGoalStartTime = Now();
			// The day's chef hats, shown with its goals and paid when they are done.
			aToday.mChefHatRewardCount = Config().GetDayChefHatCount(mEventDetail.mEventId);

			// The previous day's goals and their progress are dropped here.
			mEventDetail.mDailyCalendarEventGoalInfoList.Clear();
			foreach (object aEntry in Config().GetGoalsForDay(mEventDetail.mEventId, aDay))
			{
				Dictionary<string, object> aGoal = aEntry as Dictionary<string, object>;
				if (aGoal == null)
				{
					continue;
				}
				SCDailyCalendarEventGoalInfo aInfo = new SCDailyCalendarEventGoalInfo();
				aInfo.mGoalType = Convert.ToInt32(aGoal["type"]);
				aInfo.mGoalId = Convert.ToInt32(aGoal["id"]);
				// The server's easy percentage scales the required counts, at least one item.
				aInfo.mGoalReqCnt = Math.Max(1, Convert.ToInt32(aGoal["count"]) * mEasyPercentage / 100);
				mEventDetail.mDailyCalendarEventGoalInfoList.Add(aInfo);
			}
			mIsDataUpdated = true;
		}

		/// <summary>
		/// Once set, IsShowingAnyDailyCalendarEvent returns false until a new setup clears it.
		/// </summary>
		public void CalendarEventCompleted()
		{
			mIsEventCompleted = true;
			mIsDataUpdated = true;
		}

		public int GetDailyCalendarEventId()
		{
			return mEventDetail == null ? 0 : mEventDetail.mEventId;
		}

		public int GetDailyCalendarDayNumber()
		{
			return mEventDetail == null ? 0 : mEventDetail.mDayNumber;
		}

		/// <summary>
		/// An unknown day yields a new info that is not stored, so getters return defaults, and
		/// setters change nothing that is saved while still raising the dirty flag.
		/// </summary>
		SCDailyCalendarDayInfo GetDayInfo(int inDay)
		{
			foreach (SCDailyCalendarDayInfo aInfo in mDayInfos)
			{
				if (aInfo.mDayNumber == inDay)
				{
					return aInfo;
				}
			}
			return new SCDailyCalendarDayInfo();
		}

		public bool IsDailyCalendarRewardDay(int inDay)
		{
			// Uses the config's reward days of the stored event; with no event the id is 0 and the
			// list is empty.
			return Config().GetRewardDayList(GetDailyCalendarEventId()).Contains(inDay);
		}

		public int GetDailyCalendarGoalStatusForDay(int inDay)
		{
			return GetDayInfo(inDay).mGoalStatus;
		}

		public double GetDailyCalendarGoalDayStartTimeForDay(int inDay)
		{
			return GetDayInfo(inDay).mGoalStartTime;
		}

		/// <summary>
		/// Seconds, since the goal notification adds it to a goal start time.
		/// </summary>
		public int GetDailyCalendarGoalDuration()
		{
			return Config().GetGoalDuration(GetDailyCalendarEventId());
		}

		public bool HasShownDailyCalendarGoalDayUnlockForDay(int inDay)
		{
			return GetDayInfo(inDay).mHasShownUnlock;
		}

		public void SetDailyCalendarGoalDayUnlockAnimShownForDay(int inDay)
		{
			GetDayInfo(inDay).mHasShownUnlock = true;
			mIsDataUpdated = true;
		}

		public bool HasShownDailyCalendarGoalItemScrollForDay(int inDay)
		{
			return GetDayInfo(inDay).mHasShownGoalItemScroll;
		}

		public void SetDailyCalendarGoalItemScrollShownForDay(int inDay)
		{
			GetDayInfo(inDay).mHasShownGoalItemScroll = true;
			mIsDataUpdated = true;
		}

		public bool IsUserProgressSent(int inDay)
		{
			return GetDayInfo(inDay).mIsUserProgressSent;
		}

		public void SetUserProgressSentForDay(int inDay)
		{
			GetDayInfo(inDay).mIsUserProgressSent = true;
			mIsDataUpdated = true;
		}

		// ---- Goals of the day

		public int GetDailyCalendarGoalCount()
		{
			return mEventDetail == null ? 0 : mEventDetail.mDailyCalendarEventGoalInfoList.Count;
		}

		public SCDailyCalendarEventGoalInfo GetDailyCalendarEventGoalInfoAtIndex(int inIndex)
		{
			// Out-of-range indexes, and every index when no event exists, give null.
			if (inIndex < 0 || inIndex >= GetDailyCalendarGoalCount())
			{
				return null;
			}
			return mEventDetail.mDailyCalendarEventGoalInfoList[inIndex];
		}

		public int GetDailyCalendarGoalIdAtIndex(int inIndex)
		{
			SCDailyCalendarEventGoalInfo aGoal = GetDailyCalendarEventGoalInfoAtIndex(inIndex);
			return aGoal == null ? 0 : aGoal.mGoalId;
		}

		public int GetDailyCalendarGoalTypeAtIndex(int inIndex)
		{
			SCDailyCalendarEventGoalInfo aGoal = GetDailyCalendarEventGoalInfoAtIndex(inIndex);
			return aGoal == null ? 0 : aGoal.mGoalType;
		}

		public int GetDailyCalendarGoalItemRequiredCountAtIndex(int inIndex)
		{
			SCDailyCalendarEventGoalInfo aGoal = GetDailyCalendarEventGoalInfoAtIndex(inIndex);
			return aGoal == null ? 0 : aGoal.mGoalReqCnt;
		}

		public int GetDailyCalendarGoalItemAddedCountAtIndex(int inIndex)
		{
			SCDailyCalendarEventGoalInfo aGoal = GetDailyCalendarEventGoalInfoAtIndex(inIndex);
			return aGoal == null ? 0 : aGoal.mGoalAddedCnt;
		}

		/// <summary>
		/// Adds to a goal, never past its required count.
		/// </summary>
		public void AddToDailyCalendarGoalItemAddedCntAtIndex(int inIndex, int inCount)
		{
			SCDailyCalendarEventGoalInfo aGoal = GetDailyCalendarEventGoalInfoAtIndex(inIndex);
			if (aGoal != null)
			{
				// Example: required 5, added 3, adding 4 stores 5.
				aGoal.mGoalAddedCnt = Math.Min(aGoal.mGoalReqCnt, aGoal.mGoalAddedCnt + inCount);
				mIsDataUpdated = true;
			}
		}

		public bool CheckAllGoalsCompleted()
		{
			// A day with no goals never counts as complete.
			if (GetDailyCalendarGoalCount() == 0)
			{
				return false;
			}
			foreach (SCDailyCalendarEventGoalInfo aGoal in mEventDetail.mDailyCalendarEventGoalInfoList)
			{
				if (aGoal.mGoalAddedCnt < aGoal.mGoalReqCnt)
				{
					return false;
				}
			}
			return true;
		}

		public bool CheckGoalCompletedForCurrDay()
		{
			int aStatus = GetDailyCalendarGoalStatusForDay(GetDailyCalendarDayNumber());
			// Depends on the completed states being last in GoalStatus.
			return aStatus >= (int)GoalStatus.AlreadyCompleted;
		}

		/// <summary>
		/// Closes the day's goal: a reward day is marked for its reward and unlocks its key, which
		/// chef hats then buy.
		/// </summary>
		public void SetDayGoalComplete()
		{
			int aDay = GetDailyCalendarDayNumber();
			SCDailyCalendarDayInfo aInfo = GetDayInfo(aDay);
			// A second call does nothing, so the status and rewards stay as they are.
			if (aInfo.mGoalStatus >= (int)GoalStatus.AlreadyCompleted)
			{
				return;
			}
			aInfo.mGoalStatus = IsDailyCalendarRewardDay(aDay) ? (int)GoalStatus.AlreadyCompletedForReward : (int)GoalStatus.AlreadyCompleted;
			// Unlocks only locked rewards of this day; unlocked or redeemed ones are left alone.
			foreach (SCDailyCalendarDecorOrMystryRewardInfo aReward in mRewardInfos)
			{
				if (aReward.mDayNumber == aDay && aReward.mRewardState == (int)RewardState.Locked)
				{
					aReward.mRewardState = (int)RewardState.Unlocked;
				}
			}
			mIsDataUpdated = true;
		}

		int GetGoalValue(int inIndex, string inKey)
		{
			// Reads coins and xp from the config rather than from the stored goals. CheckForNewDay
			// skips entries that are not dictionaries, so indexes only line up with the stored
			// goals when every config entry is a dictionary.
			List<object> aGoals = Config().GetGoalsForDay(GetDailyCalendarEventId(), GetDailyCalendarDayNumber());
			if (inIndex < 0 || inIndex >= aGoals.Count)
			{
				return 0;
			}
			Dictionary<string, object> aGoal = aGoals[inIndex] as Dictionary<string, object>;
			return (aGoal != null && aGoal.ContainsKey(inKey)) ? Convert.ToInt32(aGoal[inKey]) : 0;
		}

		public int CalculateCoinValueForEventWithIndexAndCount(int inIndex, int inCount)
		{
			// Example: 20 coins per item and a count of 3 gives 60.
			return GetGoalValue(inIndex, "coins") * inCount;
		}

		public int CalculateXpValueForEventWithIndexAndCount(int inIndex, int inCount)
		{
			return GetGoalValue(inIndex, "xp") * inCount;
		}

		// ---- Keys and chef hats

		public int GetDailyCalendarBlockToCollectCount()
		{
			return mEventDetail == null ? 0 : mEventDetail.mBlockToCollectCount;
		}

		public int GetDailyCalendarBlockCollectedCount()
		{
			return mEventDetail == null ? 0 : mEventDetail.mBlockCollectedCount;
		}

		public void AddToDailyCalendarBlockCollectedCount(int inCount)
		{
			if (mEventDetail != null)
			{
				// Capped at the count to collect, so extra keys are dropped.
				mEventDetail.mBlockCollectedCount = Math.Min(mEventDetail.mBlockToCollectCount, mEventDetail.mBlockCollectedCount + inCount);
				mIsDataUpdated = true;
			}
		}

		public bool IsKeyAvailableToCollect()
		{
			// False when no event exists, since both counts are then 0.
			return GetDailyCalendarBlockCollectedCount() < GetDailyCalendarBlockToCollectCount();
		}

		public int GetDailyCalendarChefHatRewardCountForDay(int inDay)
		{
			return GetDayInfo(inDay).mChefHatRewardCount;
		}

		/// <summary>
		/// Chef hats the days from inDay to today gave.
		/// </summary>
		public int GetChefHatEarnedCountFromDay(int inDay)
		{
			int aCount = 0;
			foreach (SCDailyCalendarDayInfo aInfo in mDayInfos)
			{
				// Inclusive of inDay and today; later days are left out even if they hold counts.
				if (aInfo.mDayNumber >= inDay && aInfo.mDayNumber <= GetDailyCalendarDayNumber())
				{
					aCount += aInfo.mChefHatRewardCount;
				}
			}
			return aCount;
		}

		// ---- Decor or mystery rewards

		SCDailyCalendarDecorOrMystryRewardInfo GetRewardInfo(int inIndex)
		{
			// The index is the position in mRewardInfos, which equals mIndex after setup and after
			// load.
			return (inIndex >= 0 && inIndex < mRewardInfos.Count) ? mRewardInfos[inIndex] : null;
		}

		public int GetDailyCalendarDecorOrMystryRewardState(int inIndex)
		{
			SCDailyCalendarDecorOrMystryRewardInfo aReward = GetRewardInfo(inIndex);
			// An out-of-range index reads as Locked.
			return aReward == null ? (int)RewardState.Locked : aReward.mRewardState;
		}

		public void UpdateDailyCalendarDecorOrMystryRewardState(int inIndex, int inState)
		{
			SCDailyCalendarDecorOrMystryRewardInfo aReward = GetRewardInfo(inIndex);
			if (aReward != null)
			{
				// The given state is stored as is.
				aReward.mRewardState = inState;
				mIsDataUpdated = true;
			}
		}

		/// <summary>
		/// Price of a reward: the chef hats earned since the previous reward day plus the event's
		/// addition factor in percent, the fraction dropped.
		/// </summary>
		public int GetDailyCalendarDecorOrMystryRewardChefHatToSpend(int inIndex)
		{
			SCDailyCalendarDecorOrMystryRewardInfo aReward = GetRewardInfo(inIndex);
			if (aReward == null)
			{
				return 0;
			}
			int aEventId = GetDailyCalendarEventId();
			// Example: reward days [3, 7] and a reward on day 7 give previous day 3, so days 4 to
			// 7 count. With 10 hats a day, 40 hats at factor 25 give 40 + 1000/100 = 50.
			int aFrom = Config().GetPreviousRewardDayForDay(aEventId, aReward.mDayNumber) + 1;
			int aHats = 0;
			foreach (SCDailyCalendarDayInfo aInfo in mDayInfos)
			{
				if (aInfo.mDayNumber >= aFrom && aInfo.mDayNumber <= aReward.mDayNumber)
				{
					aHats += aInfo.mChefHatRewardCount;
				}
			}
			// The price is also cached on the reward info.
			aReward.mChefHatToSpend = aHats + aHats * Config().GetChefHatAdditionFactor(aEventId) / 100;
			return aReward.mChefHatToSpend;
		}

		/// <summary>
		/// Every key bought: the mystery box opens.
		/// </summary>
		public bool CheckAllDecorOrMystryRewardUnlocked()
		{
			foreach (SCDailyCalendarDecorOrMystryRewardInfo aReward in mRewardInfos)
			{
				if (aReward.mRewardState != (int)RewardState.RedeemedOrDecorAdded)
				{
					return false;
				}
			}
			// An empty reward list gives false, so an event without reward days never reports all
			// unlocked.
			return mRewardInfos.Count > 0;
		}

		// ---- Friends and server

		public Dictionary<string, int> GetFbFriendsProgress()
		{
			return mFbFriendsProgress;
		}

		/// <summary>
		/// Asks the server for the friends' progress in this event; the reply fills
		/// GetFbFriendsProgress (friend id to day number).
		/// </summary>
		public void UpdateFriendInfoAfterLoad()
		{
			Dictionary<string, object> aParams = new Dictionary<string, object>();
			aParams.Add("event_id", GetDailyCalendarEventId());
			// FriendsProgressDidComplete handles the reply.
			SCNetworkInterface.Instance().PostRequest(aParams, SC_MESSAGE_TYPE.SCM_EVENT_CAL_FB_FRD_PROG, this, null, FriendsProgressDidComplete, null, true);
		}

		public void FriendsProgressDidComplete(object inObject)
		{
			Dictionary<string, object> aReply = inObject as Dictionary<string, object>;
			// The reply must hold "message_data" as a dictionary of friend id to a day number
			// convertible to int.
			Dictionary<string, object> aData = (aReply != null && aReply.ContainsKey("message_data")) ? aReply["message_data"] as Dictionary<string, object> : null;
			if (aData == null)
			{
				return;
			}
			// Old progress is cleared only when a usable reply arrives.
			mFbFriendsProgress.Clear();
			foreach (KeyValuePair<string, object> aEntry in aData)
			{
				mFbFriendsProgress[aEntry.Key] = Convert.ToInt32(aEntry.Value);
			}
		}

		public void SetCalendarEventUserProgress()
		{
			Dictionary<string, object> aParams = new Dictionary<string, object>();
			aParams.Add("event_id", GetDailyCalendarEventId());
			aParams.Add("day", GetDailyCalendarDayNumber());
			// Sends the stored event id and current day with no reply handler.
			SCNetworkInterface.Instance().PostRequest(aParams, SC_MESSAGE_TYPE.SCM_EVENT_CAL_USER_PROG, this, null, null, null, true);
		}

		public void SendCalendarEventCompletionGiftToFriends()
		{
			Dictionary<string, object> aParams = new Dictionary<string, object>();
			aParams.Add("event_id", GetDailyCalendarEventId());
			// Gift recipients are the friend ids from the last progress reply.
			aParams.Add("friends", new List<string>(mFbFriendsProgress.Keys));
			SCNetworkInterface.Instance().PostRequest(aParams, SC_MESSAGE_TYPE.SCM_EVENT_CAL_COMP_GIFT, this, null, null, null, true);
		}

		/// <summary>
		/// The server's chef challenge text: "chef_chlnge" holds the settings, among them
		/// "easy_pct", the percentage of each goal count a player has to reach.
		/// </summary>
		public void LoadEasyPercentageFromJson(Dictionary<string, object> inJson)
		{
			Dictionary<string, object> aInfo = (inJson != null && inJson.ContainsKey("chef_chlnge")) ? inJson["chef_chlnge"] as Dictionary<string, object> : null;
			if (aInfo != null && aInfo.ContainsKey("easy_pct"))
			{
				// The percentage changes only when "easy_pct" is present; otherwise the previous
				// value stays.
				mEasyPercentage = Convert.ToInt32(aInfo["easy_pct"]);
			}
		}

		public void SetUpChefChallengeInfo(Dictionary<string, object> inJson)
		{
			mChefChallengeInfo = (inJson != null && inJson.ContainsKey("chef_chlnge")) ? inJson["chef_chlnge"] as Dictionary<string, object> : null;
		}

		// ---- Notifications

		public void AddDailyCalendarGoalLocalNotification()
		{
			// The goal ends at its start plus the duration. Example: start 1000, duration 3600 and
			// now 2000 schedule the notification 2600 seconds out.
			double aEnd = GetDailyCalendarGoalDayStartTimeForDay(GetDailyCalendarDayNumber()) + GetDailyCalendarGoalDuration();
			double aRemaining = aEnd - Now();
			// No notification is added once the goal is done or its time has run out.
			if (!CheckGoalCompletedForCurrDay() && aRemaining > 0)
			{
				SCLocalNotificationManager.Instance.GenerateLocalNotification(CLocalizationManager.Instance().GetLocalizedStringForKey("LOC_NOTIF_DLY_CAL_GOAL"), aRemaining, 0);
			}
		}

		public void AddDailyCalendarEventStartNotification()
		{
			int aEventId = Config().GetEventIdForEventAfterComingSoon();
			if (aEventId != 0)
			{
				// The delay is the next event's start minus now, which GetEventIdForEventAfterTime
				// keeps positive.
				SCLocalNotificationManager.Instance.GenerateLocalNotification(CLocalizationManager.Instance().GetLocalizedStringForKey("LOC_NOTIF_DLY_CAL_START"), Config().GetCalendarEventStartDate(aEventId) - Now(), 0);
			}
		}

		// ---- Saving

		public void SaveDailyCalendarEventDetailsToJSONWriter(Dictionary<string, object> inWriter, bool inOnlyUpdated, double inToken)
		{
			// Writes when an event exists and the state is dirty, has been written before, or a
			// full save is asked for.
			if (mEventDetail == null || !(mIsDataUpdated || mIsSentToServer || !inOnlyUpdated))
			{
				return;
			}
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			aJson.Add("id", mEventDetail.mEventId);
			aJson.Add("day", mEventDetail.mDayNumber);
			aJson.Add("start", mEventDetail.mEventStartTime);
			aJson.Add("to_collect", mEventDetail.mBlockToCollectCount);
			aJson.Add("collected", mEventDetail.mBlockCollectedCount);
			aJson.Add("completed", mIsEventCompleted);
			List<object> aGoals = new List<object>();
			foreach (SCDailyCalendarEventGoalInfo aGoal in mEventDetail.mDailyCalendarEventGoalInfoList)
			{
				// Positional fields: type, id, required and added count; the loader reads the same
				// indexes, so both must change together.
				aGoals.Add(new List<object> { aGoal.mGoalType, aGoal.mGoalId, aGoal.mGoalReqCnt, aGoal.mGoalAddedCnt });
			}
			aJson.Add("goals", aGoals);
			List<object> aDays = new List<object>();
			foreach (SCDailyCalendarDayInfo aDay in mDayInfos)
			{
				// Eight positional fields, read back by index in
				// LoadSavedDailyCalendarEventDetails.
				aDays.Add(new List<object> { aDay.mDayNumber, aDay.mGoalStatus, aDay.mDayStartTime, aDay.mGoalStartTime, aDay.mChefHatRewardCount, aDay.mHasShownUnlock, aDay.mHasShownGoalItemScroll, aDay.mIsUserProgressSent });
			}
			aJson.Add("days", aDays);
			List<object> aRewards = new List<object>();
			foreach (SCDailyCalendarDecorOrMystryRewardInfo aReward in mRewardInfos)
			{
				aRewards.Add(new List<object> { aReward.mDayNumber, aReward.mRewardType, aReward.mRewardState });
			}
			aJson.Add("rewards", aRewards);
			// Stored under "daily_calendar", the key the loader looks for.
			inWriter["daily_calendar"] = aJson;

			mIsDataUpdated = false;
			mIsSentToServer = true;
			mUpdateToken = inToken;
		}

		public void LoadSavedDailyCalendarEventDetails(Dictionary<string, object> inJson)
		{
			// Without a saved entry, the current state is kept.
			Dictionary<string, object> aJson = (inJson != null && inJson.ContainsKey("daily_calendar")) ? inJson["daily_calendar"] as Dictionary<string, object> : null;
			if (aJson == null)
			{
				return;
			}
			mEventDetail = new SCDailyCalendarEventDetail();
			// Missing keys or wrong shapes throw here or in the casts below.
			mEventDetail.mEventId = Convert.ToInt32(aJson["id"]);
			mEventDetail.mDayNumber = Convert.ToInt32(aJson["day"]);
			mEventDetail.mEventStartTime = Convert.ToDouble(aJson["start"]);
			mEventDetail.mBlockToCollectCount = Convert.ToInt32(aJson["to_collect"]);
			mEventDetail.mBlockCollectedCount = Convert.ToInt32(aJson["collected"]);
			// Saved state always loads as a targeted user, matching setup.
			mEventDetail.mIsTargetedUser = true;
			mIsEventCompleted = Convert.ToBoolean(aJson["completed"]);
			// Restores the saved day's goals with their progress; a later CheckForNewDay replaces
			// them when the day has moved on.
			mEventDetail.mDailyCalendarEventGoalInfoList = new List<SCDailyCalendarEventGoalInfo>();
			foreach (object aEntry in (List<object>)aJson["goals"])
			{
				List<object> aGoal = (List<object>)aEntry;
				SCDailyCalendarEventGoalInfo aInfo = new SCDailyCalendarEventGoalInfo();
				aInfo.mGoalType = Convert.ToInt32(aGoal[0]);
				aInfo.mGoalId = Convert.ToInt32(aGoal[1]);
				aInfo.mGoalReqCnt = Convert.ToInt32(aGoal[2]);
				aInfo.mGoalAddedCnt = Convert.ToInt32(aGoal[3]);
				mEventDetail.mDailyCalendarEventGoalInfoList.Add(aInfo);
			}
			mDayInfos.Clear();
			foreach (object aEntry in (List<object>)aJson["days"])
			{
				List<object> aDay = (List<object>)aEntry;
				SCDailyCalendarDayInfo aInfo = new SCDailyCalendarDayInfo();
				aInfo.mDayNumber = Convert.ToInt32(aDay[0]);
				aInfo.mGoalStatus = Convert.ToInt32(aDay[1]);
				aInfo.mDayStartTime = Convert.ToDouble(aDay[2]);
				aInfo.mGoalStartTime = Convert.ToDouble(aDay[3]);
				aInfo.mChefHatRewardCount = Convert.ToInt32(aDay[4]);
				aInfo.mHasShownUnlock = Convert.ToBoolean(aDay[5]);
				aInfo.mHasShownGoalItemScroll = Convert.ToBoolean(aDay[6]);
				aInfo.mIsUserProgressSent = Convert.ToBoolean(aDay[7]);
				mDayInfos.Add(aInfo);
			}
			mRewardInfos.Clear();
			List<object> aRewards = (List<object>)aJson["rewards"];
			for (int i = 0; i < aRewards.Count; i++)
			{
				List<object> aReward = (List<object>)aRewards[i];
				SCDailyCalendarDecorOrMystryRewardInfo aInfo = new SCDailyCalendarDecorOrMystryRewardInfo();
				// mIndex is rebuilt from the list position rather than saved.
				aInfo.mIndex = i;
				aInfo.mDayNumber = Convert.ToInt32(aReward[0]);
				aInfo.mRewardType = Convert.ToInt32(aReward[1]);
				aInfo.mRewardState = Convert.ToInt32(aReward[2]);
				mRewardInfos.Add(aInfo);
			}
		}
	}
}
