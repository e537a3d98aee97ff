/*
 * Enumerations and one value struct for the chef challenge feature: control tags, daily goal
 * difficulty, item type and status, reward kinds, event and reward states, targeting, and
 * cook/grow time reduction info. Every enum here starts at 0 with contiguous explicit values, so a
 * default-initialized field takes the first member listed.
 */
using UnityEngine;

namespace StarChef
{
	public enum SCChefChallengeControlTag
	{
		eCloseControlTag = 0,
		eDayControlTag = 1,
		eInfoControlTag = 2,
	}

	public enum SCChefChallengeDailyGoalDifficultyLevel
	{
		eLevelEasy = 0,
		eLevelMedium = 1,
		eLevelHard = 2,
	}

	public enum SCChefChallengeDailyGoalItemType
	{
		eItemTypeNone = 0,
		eItemTypeRecipe = 1,
		eItemTypeFarm = 2,
	}

	public enum SCChefChallengeDailyGoalStatus
	{
		eSCStatusNone = 0,
		eSCStatusActive = 1,
		eSCStatusLocked = 2,
		eSCStatusCompleted = 3,
		eSCStatusFailed = 4,
		eSCStatusNotAttempted = 5,
	}

	public enum SCChefChallengeDailyRewardType
	{
		eRewardTypeNone = 0,
		eRewardTypeXP = 1,
		eRewardTypeCoin = 2,
		eRewardTypeGoodie = 3,
	}

	/// <summary>
	/// This scale is separate from the daily goal difficulty above. It reserves 0 for none and runs
	/// from 1 to 5, so the two cannot be compared by number: eLevelMedium is 1, while
	/// eDifficultyMedium is 3.
	/// </summary>
	public enum SCChefChallengeDifficulty
	{
		eDifficultyNone = 0,
		eDifficultyVeryEasy = 1,
		eDifficultyEasy = 2,
		eDifficultyMedium = 3,
		eDifficultyHard = 4,
		eDifficultyVeryHard = 5,
	}

	public enum SCChefChallengeEventState
	{
		eStateNotRunning = 0,
		eStateRunningEvent = 1,
		eStateRewardUnlocking = 2,
		eStateGeneratingReward = 3,
		eStateComingSoon = 4,
	}

	public enum SCChefChallengeEventTargetedUser
	{
		eTargetedUserNone = 0,
		eTargetedUserAll = 1,
		eTargetedUserSelected = 2,
	}

	/// <summary>
	/// Fourteen kinds numbered 0 to 13, with 0 meaning none.
	/// </summary>
	public enum SCChefChallengeFinalRewardType
	{
		eRewardTypeNone = 0,
		eRewardTypeAcademyPerDisc = 1,
		eRewardTypeFreeAcademyUpgrades = 2,
		eRewardTypeXPRewards = 3,
		eRewardTypeGoodieRewards = 4,
		eRewardTypeBoosterPerXP = 5,
		eRewardTypeBoosterPerCoin = 6,
		eRewardTypeBoosterFasterCooking = 7,
		eRewardTypeBoosterFasterGoodies = 8,
		eRewardTypeFreeRecipeOrCrop = 9,
		eRewardTypeFreeSkipOrSpeedup = 10,
		eRewardTypeWorkshopPerDisc = 11,
		eRewardTypeFreeWorkshopUpgrades = 12,
		eRewardTypePIL = 13,
	}

	public enum SCChefChallengeGoalControlTag
	{
		eCloseControlTag = 0,
		eContainerControlTag = 1,
	}

	/// <summary>
	/// A value type with two public int fields. Assigning it copies both fields, so changing
	/// mRemainingTime on a copy leaves the original unchanged.
	/// </summary>
	public struct SCChefChallengeReduceCookGrowTimeInfo
	{
		public int mRemainingTime;
		public int mCookGrowTimeReductionPercent;
	}

	public enum SCChefChallengeRewardState
	{
		eStateNone = 0,
		eStateReloading = 1,
		eStateEnabledToCredit = 2,
		eStateCrediting = 3,
	}

	public enum SCChefChallengeTerminationRewardType
	{
		eRewardTypeNone = 0,
		eRewardTypeCash = 1,
		eRewardTypeCoin = 2,
		eRewardTypeGoodie = 3,
	}
}
