/*
 * Assorted shared game types: enumerations for referral rewards, mystery gifts, parking lot state,
 * VIP benefits, and subscription platform and state. It also has a struct holding catering ids and
 * an index, plus a callback interface that reports a selection.
 */
using UnityEngine;

namespace StarChef
{
	public enum ReferRewardType
	{
		eNone = 0,
		eWelcome = 1,
		eCongrats = 2,
	}

	public enum SCReferRewardType
	{
		eSCRewardTypeNone = 0,
		eSCRewardTypeGoodies = 1,
		eSCRewardTypeCash = 2,
		eSCRewardTypeCoins = 3,
	}

	public struct SCCateringTempInfo
	{
		public int mTruckId;
		public int mRecipeId;
		public int mIndex;
	}

	internal enum SCHalloweenEventRegionTag
	{
		eHalloweenGhostRegion = 31,
	}

	public enum SCMysteryGiftRewardType
	{
		eSCMysteryGiftRewardTypeCash = 1,
		eSCMystryGiftRewardTypeCoins = 2,
		eSCMysteryGiftRewardTypeGoodies = 3,
		eSCMysteryGiftRewardTypeChefHat = 4,
	}

	public enum SCMysteryGiftUserScene
	{
		eSCMysteryGiftUserSceneSelf = 1,
		eSCMysteryUserSceneFriend = 2,
	}

	internal enum SCParkingLot
	{
		eSCPoolPartyMaintenanceBroomAnim = 12563,
	}

	public enum SCParkingLotState
	{
		eSCParkingLotStateActive = 0,
		eSCParkingLotStateDirty = 1,
		eSCParkingLotStateMaintenance = 2,
	}

	/// <summary>
	/// Values run from 1 to 11 with no 0 member. Members from 6 onward use an m prefix instead of
	/// e, but they are ordinary members of the same enum.
	/// </summary>
	public enum SCVIPBenefit
	{
		eIAPExtra = 1,
		eGoodieTimeReduction = 2,
		eSendGiftSlots = 3,
		eAdsReward = 4,
		ePlotExpansionMoneyBack = 5,
		mApplianceMoneyBack = 6,
		mDecorMoneyBack = 7,
		mCookingTimeReduction = 8,
		mPlantGrowthTimeReduction = 9,
		mSpeedUpTimeMoneyBack = 10,
		mUnlimitedVIPTime = 11,
	}

	/// <summary>
	/// Implementers receive both the sender and the selected item typed as object, so they must
	/// cast to use either one.
	/// </summary>
	public interface SelectableViewDelegate
	{
		void SelectedObject(object sendingObj, object selectedObj);
	}

	public enum SubscriptionPlatform
	{
		eIOS = 0,
		eAndroid = 1,
		eUnknown = 2,
	}

	public enum SubscriptionState
	{
		eInitialBuy = 0,
		eRenewal = 1,
		eInteractiveRenewal = 2,
		eCancel = 3,
		eDidChangeRenewalPreference = 4,
		eUnknown = 5,
	}
}
