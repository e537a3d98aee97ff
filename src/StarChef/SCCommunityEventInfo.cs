using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The player's view of a community event, as the server reports it and as saved with the
	/// profile: its state and start, how many sink items all players gave, the player's own
	/// entry, friends and leaderboard, and what the player has claimed or collected. The counter
	/// shown in the interface (UI sink count) catches up with the real count step by step.
	/// </summary>
	public class SCCommunityEventInfo
	{
		/// <summary>
		/// Event states as the server numbers them ("s").
		/// </summary>
		public static class SCCommunityEventInfoEventState
		{
			public const int SCCommunityEventInfoEventStateActive = 1;
			public const int SCCommunityEventInfoEventStateCompleted = 2;
			public const int SCCommunityEventInfoEventStateClaimed = 3;
			public const int SCCommunityEventInfoEventStateNeedsReset = 4;
		}

		const int kUISinkCountSteps = 10;

		protected int mId;
		protected int mState;
		protected double mStartTime;
		protected int mSinkCount;
		protected SCCommunityPlayerInfo mPlayerInfo = new SCCommunityPlayerInfo();
		protected List<SCCommunityPlayerInfo> mFriendPlayerInfos = new List<SCCommunityPlayerInfo>();
		protected List<SCCommunityPlayerInfo> mLeaderboardPlayerInfos = new List<SCCommunityPlayerInfo>();
		protected bool mIsTargetedUser;
		protected bool mHasRewarded;
		protected bool mHasClaimedSuccessfulReward;
		protected List<int> mCollectedRewards = new List<int>();
		protected bool mNeedsToSyncServer;
		protected int mUISinkCount;
		protected double mUISceneIconShowTime;

		public void Reset()
		{
			mId = 0;
			mState = 0;
			mStartTime = 0;
			mSinkCount = 0;
			mPlayerInfo = new SCCommunityPlayerInfo();
			mFriendPlayerInfos.Clear();
			mLeaderboardPlayerInfos.Clear();
			mHasRewarded = false;
			mHasClaimedSuccessfulReward = false;
			mCollectedRewards.Clear();
			mNeedsToSyncServer = false;
			mUISinkCount = 0;
			mUISceneIconShowTime = 0;
		}

		SCCommunityEventConfig GetConfig()
		{
			return SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(mId);
		}

		public int GetId()
		{
			return mId;
		}

		public int GetState()
		{
			return mState;
		}

		public double GetStartTime()
		{
			return mStartTime;
		}

		/// <summary>
		/// Sink items given by all players.
		/// </summary>
		public int GetSinkCount()
		{
			return mSinkCount;
		}

		public void SetSinkCount(int inCount)
		{
			mSinkCount = inCount;
		}

		public SCCommunityPlayerInfo GetPlayerInfo()
		{
			return mPlayerInfo;
		}

		public List<SCCommunityPlayerInfo> GetFriendPlayerInfos()
		{
			return mFriendPlayerInfos;
		}

		public List<SCCommunityPlayerInfo> GetLeaderboardPlayerInfos()
		{
			return mLeaderboardPlayerInfos;
		}

		public bool IsTargetedUser()
		{
			return mIsTargetedUser;
		}

		public void SetIsTargetedUser(bool inIsTargeted)
		{
			mIsTargetedUser = inIsTargeted;
		}

		public bool HasRewarded()
		{
			return mHasRewarded;
		}

		public void SetRewarded(bool inHasRewarded)
		{
			mHasRewarded = inHasRewarded;
		}

		public bool HasClaimedSuccessfulReward()
		{
			return mHasClaimedSuccessfulReward;
		}

		public void SetClaimedSuccessfulReward(bool inHasClaimed)
		{
			mHasClaimedSuccessfulReward = inHasClaimed;
		}

		public bool HasCollectedReward(int inGoalId)
		{
			return mCollectedRewards.Contains(inGoalId);
		}

		public void SetCollectedReward(int inGoalId, bool inHasCollected)
		{
			mCollectedRewards.Remove(inGoalId);
			if (inHasCollected)
			{
				mCollectedRewards.Add(inGoalId);
			}
		}

		public bool NeedsToSyncServer()
		{
			return mNeedsToSyncServer;
		}

		public void SetNeedsToSyncServer(bool inNeedsSync)
		{
			mNeedsToSyncServer = inNeedsSync;
		}

		public int GetUISinkCount()
		{
			return mUISinkCount;
		}

		public void SetUISinkCount(int inCount)
		{
			mUISinkCount = inCount;
		}

		/// <summary>
		/// How much the shown counter moves per step: a tenth of what it lags behind, at least 1.
		/// </summary>
		public int GetUISinkCountDelta()
		{
			int aLag = mSinkCount - mUISinkCount;
			return aLag <= 0 ? 0 : Math.Max(1, aLag / kUISinkCountSteps);
		}

		public double GetUISceneIconShowTime()
		{
			return mUISceneIconShowTime;
		}

		public void SetUISceneIconShowTime(double inTime)
		{
			mUISceneIconShowTime = inTime;
		}

		/// <summary>
		/// Items can be given while the event is active.
		/// </summary>
		public bool CanContribute()
		{
			return mId > 0 && mState == SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateActive;
		}

		/// <summary>
		/// The server has closed the event with its rewards and the player was not rewarded yet.
		/// </summary>
		public bool CanClaimReward()
		{
			return mId > 0 && mState == SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateClaimed && !mHasRewarded;
		}

		/// <summary>
		/// All players together reached the event's count and this eligible player has not
		/// claimed the success reward yet.
		/// </summary>
		public bool CanClaimSuccessfulReward()
		{
			SCCommunityEventConfig aConfig = GetConfig();
			return aConfig != null && !mHasClaimedSuccessfulReward && IsPlayerEligibleForGlobalEvent()
				&& mSinkCount >= aConfig.GetSinkItemCount();
		}

		/// <summary>
		/// The player gave at least the count that makes them share the event's result.
		/// </summary>
		public bool IsPlayerEligibleForGlobalEvent()
		{
			SCCommunityEventConfig aConfig = GetConfig();
			return aConfig != null && mPlayerInfo.GetSinkCount() >= aConfig.GetEligibilitySinkCountForLevel(mPlayerInfo.GetLevel());
		}

		public bool HasPlayerCompletedPersonalGoals()
		{
			SCCommunityEventConfig aConfig = GetConfig();
			if (aConfig == null)
			{
				return false;
			}
			foreach (SCCommunityEventGoalConfig aGoal in aConfig.GetPersonalGoalConfigsForLevel(mPlayerInfo.GetLevel()))
			{
				if (mPlayerInfo.GetSinkCount() < aGoal.GetCount())
				{
					return false;
				}
			}
			return true;
		}

		public bool HasPlayerUnclaimedPersonalGoalReward()
		{
			SCCommunityEventConfig aConfig = GetConfig();
			if (aConfig == null)
			{
				return false;
			}
			foreach (SCCommunityEventGoalConfig aGoal in aConfig.GetPersonalGoalConfigsForLevel(mPlayerInfo.GetLevel()))
			{
				if (mPlayerInfo.GetSinkCount() >= aGoal.GetCount() && !HasCollectedReward(aGoal.GetId()))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The player's own entry in the friends and leaderboard lists takes the player's current
		/// count, then the ranks are worked out again.
		/// </summary>
		public void CheckAndUpdatePlayerInfo()
		{
			foreach (List<SCCommunityPlayerInfo> aList in new List<SCCommunityPlayerInfo>[] { mFriendPlayerInfos, mLeaderboardPlayerInfos })
			{
				foreach (SCCommunityPlayerInfo aInfo in aList)
				{
					if (aInfo.GetGameID() == mPlayerInfo.GetGameID())
					{
						aInfo.SetSinkCount(mPlayerInfo.GetSinkCount());
					}
				}
			}
			UpdateRanks();
		}

		/// <summary>
		/// Ranks the leaderboard by count, highest first (rank 1), and gives the player the rank
		/// of their entry.
		/// </summary>
		public void UpdateRanks()
		{
			mLeaderboardPlayerInfos.Sort((aFirst, aSecond) => aSecond.GetSinkCount().CompareTo(aFirst.GetSinkCount()));
			for (int i = 0; i < mLeaderboardPlayerInfos.Count; i++)
			{
				mLeaderboardPlayerInfos[i].SetRank(i + 1);
				if (mLeaderboardPlayerInfos[i].GetGameID() == mPlayerInfo.GetGameID())
				{
					mPlayerInfo.SetRank(i + 1);
				}
			}
		}

		// ---- Icons, from the event's images

		void LoadIcon(CRenderElement inElement, string inImageName)
		{
			SCCommunityEventConfig aConfig = GetConfig();
			if (inElement != null && aConfig != null)
			{
				inElement.SetGraphics(new List<string> { aConfig.GetImagePath(inImageName) });
			}
		}

		public void LoadVanIcon(CRenderElement inElement)
		{
			LoadIcon(inElement, "van");
		}

		public void LoadDisabledVanIcon(CRenderElement inElement)
		{
			LoadIcon(inElement, "van_disabled");
		}

		public void LoadIntroIcon(CRenderElement inElement)
		{
			LoadIcon(inElement, "intro");
		}

		public void LoadSinkItemIcon(CRenderElement inElement)
		{
			LoadIcon(inElement, "sink");
		}

		public void LoadCompletionRewardIcon(CRenderElement inElement)
		{
			LoadIcon(inElement, "completion_reward");
		}

		public void LoadLeaderboardRewardIcon(CRenderElement inElement, int inRank)
		{
			LoadIcon(inElement, "leaderboard_reward_" + inRank);
		}

		// ---- Loading and saving

		/// <summary>
		/// The server's view: {"id", "s", "st", "s_c", "pi": player, "fpi": [players],
		/// "lpi": [players]}; keys that are absent keep their values.
		/// </summary>
		public void LoadFromServerJson(Dictionary<string, object> inJson)
		{
			if (inJson == null)
			{
				return;
			}
			if (inJson.ContainsKey("id")) mId = Convert.ToInt32(inJson["id"]);
			if (inJson.ContainsKey("s")) mState = Convert.ToInt32(inJson["s"]);
			if (inJson.ContainsKey("st")) mStartTime = Convert.ToDouble(inJson["st"]);
			if (inJson.ContainsKey("s_c")) mSinkCount = Convert.ToInt32(inJson["s_c"]);
			if (inJson.ContainsKey("pi"))
			{
				mPlayerInfo.LoadFromJson(inJson["pi"] as Dictionary<string, object>);
			}
			if (inJson.ContainsKey("fpi"))
			{
				LoadPlayers(inJson["fpi"] as List<object>, mFriendPlayerInfos);
			}
			if (inJson.ContainsKey("lpi"))
			{
				LoadPlayers(inJson["lpi"] as List<object>, mLeaderboardPlayerInfos);
			}
		}

		static void LoadPlayers(List<object> inJson, List<SCCommunityPlayerInfo> outPlayers)
		{
			outPlayers.Clear();
			if (inJson != null)
			{
				foreach (object aEntry in inJson)
				{
					SCCommunityPlayerInfo aInfo = new SCCommunityPlayerInfo();
					aInfo.LoadFromJson(aEntry as Dictionary<string, object>);
					outPlayers.Add(aInfo);
				}
			}
		}

		/// <summary>
		/// The saved view: the server's keys and the player's own progress.
		/// </summary>
		public void LoadFromJson(Dictionary<string, object> inJson)
		{
			LoadFromServerJson(inJson);
			if (inJson == null)
			{
				return;
			}
			if (inJson.ContainsKey("tgt")) mIsTargetedUser = Convert.ToBoolean(inJson["tgt"]);
			if (inJson.ContainsKey("rwd")) mHasRewarded = Convert.ToBoolean(inJson["rwd"]);
			if (inJson.ContainsKey("csr")) mHasClaimedSuccessfulReward = Convert.ToBoolean(inJson["csr"]);
			if (inJson.ContainsKey("sync")) mNeedsToSyncServer = Convert.ToBoolean(inJson["sync"]);
			if (inJson.ContainsKey("ui_s_c")) mUISinkCount = Convert.ToInt32(inJson["ui_s_c"]);
			if (inJson.ContainsKey("ui_t")) mUISceneIconShowTime = Convert.ToDouble(inJson["ui_t"]);
			if (inJson.ContainsKey("cr"))
			{
				mCollectedRewards.Clear();
				foreach (object aId in (List<object>)inJson["cr"])
				{
					mCollectedRewards.Add(Convert.ToInt32(aId));
				}
			}
		}

		/// <summary>
		/// Hook called before SaveToJSONWriter; nothing to prepare here.
		/// </summary>
		public void StartSaveToJSONWriter(Dictionary<string, object> inWriter)
		{
		}

		public void SaveToJSONWriter(Dictionary<string, object> inWriter)
		{
			inWriter["id"] = mId;
			inWriter["s"] = mState;
			inWriter["st"] = mStartTime;
			inWriter["s_c"] = mSinkCount;
			Dictionary<string, object> aPlayer = new Dictionary<string, object>();
			mPlayerInfo.SaveToJSONWriter(aPlayer);
			inWriter["pi"] = aPlayer;
			inWriter["fpi"] = SavePlayers(mFriendPlayerInfos);
			inWriter["lpi"] = SavePlayers(mLeaderboardPlayerInfos);
			inWriter["tgt"] = mIsTargetedUser;
			inWriter["rwd"] = mHasRewarded;
			inWriter["csr"] = mHasClaimedSuccessfulReward;
			inWriter["sync"] = mNeedsToSyncServer;
			inWriter["ui_s_c"] = mUISinkCount;
			inWriter["ui_t"] = mUISceneIconShowTime;
			inWriter["cr"] = new List<int>(mCollectedRewards);
		}

		static List<object> SavePlayers(List<SCCommunityPlayerInfo> inPlayers)
		{
			List<object> aList = new List<object>();
			foreach (SCCommunityPlayerInfo aInfo in inPlayers)
			{
				Dictionary<string, object> aPlayer = new Dictionary<string, object>();
				aInfo.SaveToJSONWriter(aPlayer);
				aList.Add(aPlayer);
			}
			return aList;
		}

		/// <summary>
		/// Hook called after SaveToJSONWriter; nothing to finish here.
		/// </summary>
		public void EndSaveToJSONWriter(Dictionary<string, object> inWriter)
		{
		}
	}
}
