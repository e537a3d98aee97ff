using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The player's pool party: which party (SCPoolPartyInfo) and state, its recipes and their
	/// fill, when the recipe filling, the party and the pool maintenance started, the guests'
	/// happiness, the special recipes served and the rewards worked out at its end.
	/// </summary>
	public class SCUserPoolPartyInfo
	{
		protected int mId;
		protected int mState = (int)SCPoolPartyStates.eSCPoolPartyStateLocked;
		protected List<SCUserPoolPartyRecipeInfo> mRecipeInfos = new List<SCUserPoolPartyRecipeInfo>();
		protected List<SCUserPoolPartyRecipeInfo> mSpecialRecipeInfos = new List<SCUserPoolPartyRecipeInfo>();
		protected double mRecipeFillStartTime;
		protected double mPartyStartTime;
		protected double mMaintenanceStartTime;
		protected int mGuestHappinessLevel;
		protected int mServedSpecialRecipesCount;
		protected int mRatingId;
		protected int mRewardXP;
		protected int mRewardBonusXP;
		protected int mRewardChefHatsId;
		protected int mRewardChefHatsAmount;

		double Now()
		{
			return SCGameTimeManager.Instance().GetCurrentTime();
		}

		public int GetId()
		{
			return mId;
		}

		/// <summary>
		/// The party config, null before a party was generated.
		/// </summary>
		public SCPoolPartyInfo GetPartyInfo()
		{
			return SCPoolPartyConfigManager.Instance.GetPoolPartyInfoWithId(mId);
		}

		int GetPartyValue(string inKey)
		{
			SCPoolPartyInfo aInfo = GetPartyInfo();
			return aInfo == null ? 0 : aInfo.GetValue(inKey);
		}

		public int GetState()
		{
			return mState;
		}

		public void SetState(int inState)
		{
			mState = inState;
		}

		/// <summary>
		/// The pool area is open.
		/// </summary>
		public bool IsActive()
		{
			return mState != (int)SCPoolPartyStates.eSCPoolPartyStateLocked;
		}

		/// <summary>
		/// Starts a new party from its config: its course recipes and special recipes, nothing
		/// filled or selected yet, happiness and rewards at zero.
		/// </summary>
		public void SetupParty(SCPoolPartyInfo inInfo)
		{
			mId = inInfo.GetId();
			mRecipeInfos.Clear();
			foreach (Dictionary<string, object> aRecipe in inInfo.GetRecipes("rcps"))
			{
				mRecipeInfos.Add(new SCUserPoolPartyRecipeInfo(Convert.ToInt32(aRecipe["id"]), Convert.ToInt32(aRecipe["type"]), Convert.ToInt32(aRecipe["need"])));
			}
			mSpecialRecipeInfos.Clear();
			foreach (Dictionary<string, object> aRecipe in inInfo.GetRecipes("spl_rcps"))
			{
				mSpecialRecipeInfos.Add(new SCUserPoolPartyRecipeInfo(Convert.ToInt32(aRecipe["id"]), 0, Convert.ToInt32(aRecipe["need"])));
			}
			mRecipeFillStartTime = 0;
			mPartyStartTime = 0;
			mGuestHappinessLevel = 0;
			mServedSpecialRecipesCount = 0;
			mRatingId = 0;
			mRewardXP = 0;
			mRewardBonusXP = 0;
			mRewardChefHatsId = 0;
			mRewardChefHatsAmount = 0;
		}

		public List<SCUserPoolPartyRecipeInfo> GetRecipeInfos()
		{
			return mRecipeInfos;
		}

		public List<SCUserPoolPartyRecipeInfo> GetRecipeInfosWithType(int inType)
		{
			return mRecipeInfos.FindAll(aInfo => aInfo.GetRecipeType() == inType);
		}

		/// <summary>
		/// The recipe picked for a course, or null.
		/// </summary>
		public SCUserPoolPartyRecipeInfo GetSelectedRecipeInfoWithType(int inType)
		{
			return mRecipeInfos.Find(aInfo => aInfo.GetRecipeType() == inType && aInfo.IsSelected() > 0);
		}

		public List<SCUserPoolPartyRecipeInfo> GetSpecialRecipeInfos()
		{
			return mSpecialRecipeInfos;
		}

		public double GetRecipeFillStartTime()
		{
			return mRecipeFillStartTime;
		}

		public void SetRecipeFillStartTime(double inTime)
		{
			mRecipeFillStartTime = inTime;
		}

		/// <summary>
		/// Seconds from the start of the recipe filling within which a full fill earns the
		/// bonus XP.
		/// </summary>
		public int GetRecipeFillBonusDuration()
		{
			return GetPartyValue("fill_bonus_dur");
		}

		public double GetPartyStartTime()
		{
			return mPartyStartTime;
		}

		public void SetPartyStartTime(double inTime)
		{
			mPartyStartTime = inTime;
		}

		public double GetRemainingPartyTime()
		{
			return Math.Max(0, mPartyStartTime + GetPartyValue("dur") - Now());
		}

		public void SetMaintenanceStartTime(double inTime)
		{
			mMaintenanceStartTime = inTime;
		}

		public int GetMaintenanceDuration()
		{
			return GetPartyValue("mnt_dur");
		}

		public int GetMaintenanceCoins()
		{
			return GetPartyValue("mnt_coins");
		}

		public double GetRemainingMaintenanceTime()
		{
			return Math.Max(0, mMaintenanceStartTime + GetMaintenanceDuration() - Now());
		}

		/// <summary>
		/// The pool is faulty and its maintenance time is not over.
		/// </summary>
		public bool IsMaintenanceActive()
		{
			return mState == (int)SCPoolPartyStates.Faulty && GetRemainingMaintenanceTime() > 0;
		}

		public int GetGuestHappinessLevel()
		{
			return mGuestHappinessLevel;
		}

		/// <summary>
		/// Happiness stays between 0 and 100.
		/// </summary>
		public void AddGuestHappiness(int inAmount)
		{
			mGuestHappinessLevel = Math.Max(0, Math.Min(100, mGuestHappinessLevel + inAmount));
		}

		public int GetServedSpecialRecipesCount()
		{
			return mServedSpecialRecipesCount;
		}

		public void AddServedSpecialRecipe()
		{
			mServedSpecialRecipesCount++;
		}

		public SCPoolPartyRatingInfo GetRatingInfo()
		{
			SCPoolPartyInfo aInfo = GetPartyInfo();
			return aInfo == null ? null : aInfo.GetRatingInfoForHappiness(mGuestHappinessLevel);
		}

		public int GetRatingId()
		{
			return mRatingId;
		}

		public int GetRewardXP()
		{
			return mRewardXP;
		}

		public int GetRewardBonusXP()
		{
			return mRewardBonusXP;
		}

		public int GetRewardChefHatsId()
		{
			return mRewardChefHatsId;
		}

		public int GetRewardChefHatsAmount()
		{
			return mRewardChefHatsAmount;
		}

		public void SetRewards(int inRatingId, int inXP, int inBonusXP, int inChefHatsId, int inChefHatsAmount)
		{
			mRatingId = inRatingId;
			mRewardXP = inXP;
			mRewardBonusXP = inBonusXP;
			mRewardChefHatsId = inChefHatsId;
			mRewardChefHatsAmount = inChefHatsAmount;
		}
	}
}
