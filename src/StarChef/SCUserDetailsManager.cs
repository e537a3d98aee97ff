/*
 * Holds the current user's game state: ad counters and timers, one-time dialog and animation
 * flags, social and visitor counts, offer timers and currency balances, mostly as plain get/set
 * pairs over fields declared elsewhere in the class. The coin, cash, goodies, XP and decor methods
 * act only on positive amounts, mark the state dirty through mIsDataUpdated and push changes to
 * the top menu of the user interface scene and to SCEventManager analytics. CheckForLevelUp
 * compares XP with the current level's goal, advances the level, carries over surplus XP and
 * resets per-level state in other managers. The ad checks combine SCGameVariablesConfigManager
 * thresholds with the user's purchase history and timing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// The entitiy which manages the current user's details
/// </summary>
/// 
namespace StarChef
{
public partial class SCUserDetailsManager
{
	/// <summary>
	/// Returns the stored daily Vungle count as set; nothing in this class increments it, so
	/// callers own the count and any daily reset.
	/// </summary>
	public int GetVungleAddCountPerDay()
	{
		return mVungleAddCount;
	}
	public void SetVungleAddCountPerDay(int inValue)
	{
		mVungleAddCount = inValue;
	}
	public int GetTapjoyAdCountPerDay()
	{
		return mTapjoyAdCount;
	}
	public void SetTapjoyAdCountPerDay(int inCount)
	{
		mTapjoyAdCount = inCount;
	}
	/// <summary>
	/// Stores an offer-wall time as a double, the same type this class uses for every timestamp it
	/// keeps.
	/// </summary>
	public void SetTapjoyOfferWallTime(double inTime)
	{
		mTapjoyOfferWallTime = inTime;
	}
	public double GetTapjoyOfferWallTime()
	{
		return mTapjoyOfferWallTime;
	}
	public void SetTapjoyOfferWallRewardAmount(int inAmount)
	{
		mTapjoyOfferWallRewardAmount = inAmount;
	}
	public int GetTapjoyOfferWallRewardAmount()
	{
		return mTapjoyOfferWallRewardAmount;
	}
	public int GetTapjoyUserViewedAdCountPerDay()
	{
		return mTapjoyUserViewedAdCount;
	}
	public void SetTapjoyUserViewedAdCountPerDay(int inCount)
	{
		mTapjoyUserViewedAdCount = inCount;
	}
	public double GetTapjoyAddTime()
	{
		return mTapjoyAddTime;
	}
	public void SetTapjoyAddTime(double inTime)
	{
		mTapjoyAddTime = inTime;
	}
	public int GetSuperSonicAddCountPerDay()
	{
		return mSuperSonicAddCount;
	}
	public void SetSuperSonicAddCountPerDay(int inValue)
	{
		mSuperSonicAddCount = inValue;
	}
	public int GetSuperSonicStoreAdCountPerDay()
	{
		return mSuperSonicStoreAdCount;
	}
	public void SetSuperSonicStoreAdCountPerDay(int inValue)
	{
		mSuperSonicStoreAdCount = inValue;
	}
	public double GetSuperSonicAddTime()
	{
		return mSuperSonicAddTime;
	}
	public void SetSuperSonicAddTime(double inTime)
	{
		mSuperSonicAddTime = inTime;
	}
	/// <summary>
	/// Plain accessor pair; callers do the counting and write the result back through the setter.
	/// </summary>
	public int GetCompletedCateringOrderCount()
	{
		return mCompletedCateringOrderCount;
	}
	public void SetCompletedCateringOrderCount(int inValue)
	{
		mCompletedCateringOrderCount = inValue;
	}
	public int GetNewIntroRecipeUnlockLevel()
	{
		return mNewIntroRecipeUnlockLevel;
	}
	public void SetNewIntroRecipeUnlockLevel(int inValue)
	{
		mNewIntroRecipeUnlockLevel = inValue;
	}

	public int GetCurrIAPPackType()
	{
		return mCurrIAPPackType;
	}
	
	public void SetCurrIAPPackType(int inValue)
	{
		mCurrIAPPackType = inValue;
	}
	
	public int GetFBChefStoreSlotsCount()
	{
		return mFBChefStoreSlotsCount;
	}
	
	public void SetFBChefStoreSlotsCount(int inCount)
	{
		mFBChefStoreSlotsCount = inCount;
	}
	
	public bool GetHasShownPicnicCatEvent()
	{
		return mHasShownPicnicCatEvent;
	}
	
	public void SetHasShownPicnicCatEvent(bool inValue)
	{
		mHasShownPicnicCatEvent = inValue;
	}

	public bool GetHasShownFBLoginAlertForFstHelpReq()
	{
		return mHasShownFBLoginAlertForFstHelpReq;
	}

	public void SetHasShownFBLoginAlertForFstHelpReq(bool inValue)
	{
		mHasShownFBLoginAlertForFstHelpReq = inValue;
	}

	public bool GetHasHiredThirdWaiter()
	{
		return mHasHiredThirdWaiter;
	}

	public void SetHasHiredThirdWaiter(bool inHasHired)
	{
		mHasHiredThirdWaiter = inHasHired;
	}
	
	/// <summary>
	/// Unlike most flags here, this getter has no Get prefix, so it pairs with
	/// SetShouldShowMattHelpReq by field rather than by name.
	/// </summary>
	public bool ShouldShowMattHelpReq()
	{
		return mShouldShowMattHelpReq;
	}
	
	public void SetShouldShowMattHelpReq(bool inVal)
	{
		mShouldShowMattHelpReq = inVal;
	}
	
	public bool HasCompletedMattHelpReq()
	{
		return mHasCompletedMattHelpReq;
	}
	
	public void SetHasCompletedMattHelpReq(bool inVal)
	{
		mHasCompletedMattHelpReq = inVal;
	}
	
	public bool HasShownSpecialGoalEventCloseAnim()
	{
		return mHasShownSpecialGoalEventCloseAnim;
	}
	
	public void SetHasShownSpecialGoalEventCloseAnim(bool inVal)
	{
		mHasShownSpecialGoalEventCloseAnim = inVal;
	}
	
	public bool HasShownDailyCalendarCloseAnim()
	{
		return mHasShownDailyCalendarCloseAnim;
	}
	
	public void SetHasShownDailyCalendarCloseAnim(bool inVal)
	{
		mHasShownDailyCalendarCloseAnim = inVal;
	}

	/// <summary>
	/// Reads and writes mHasShownDailyChallenegeGoalCloseAnim; the field name's spelling differs
	/// from the method name, so search for the field as written.
	/// </summary>
	public bool HasShownDailyChallengeGoalCloseAnim()
	{
		return mHasShownDailyChallenegeGoalCloseAnim;
	}

	public void SetHasShownDailyChallengeGoalCloseAnim(bool inVal)
	{
		mHasShownDailyChallenegeGoalCloseAnim = inVal;
	}

	public bool GetHasAnyNewHelper()
	{
		return mHasAnyNewHelper;
	}

	public void SetHasAnyNewHelper(bool inHasAnyNewHelper)
	{
		mHasAnyNewHelper = inHasAnyNewHelper;
	}

	public bool GetHasShownChefCircleInfoAnim()
	{
		return mHasShownChefCircleInfoAnim;
	}

	public void SetHasShownChefCircleInfoAnim(bool inHasShownAnim)
	{
		mHasShownChefCircleInfoAnim = inHasShownAnim;
	}
	
	/// <summary>
	/// The getter and its setter are split apart by the tomato-harvest pair below; both touch only
	/// mIsRegisteredToPushNotif.
	/// </summary>
	public bool GetIsRegisteredToPushNotif()
	{
		return mIsRegisteredToPushNotif;
	}

	public bool GetIsTomatoHarvested()
	{
		return mIsTomatoHarvested;
	}

	public void SetIsTomatoHarvested(bool inVal)
	{
		mIsTomatoHarvested = inVal;
	}

	public void SetIsRegisteredToPushNotif(bool inHasRegistered)
	{
		mIsRegisteredToPushNotif = inHasRegistered;
	}

	public void SetFBLikeDialogShowCount(int inCount)
	{
		mFBLikeDialogShowCount = inCount;
	}

	public int GetFBLikeDialogShowCount()
	{
		return mFBLikeDialogShowCount;
	}

	public void SetShowFBLikeDialogOnUpdate(bool inVal)
	{
		mShowFBLikeDialogOnUpdate = inVal;
	}

	/// <summary>
	/// Returns the same field SetShowFBLikeDialogOnUpdate writes, under a Can prefix instead of
	/// Get.
	/// </summary>
	public bool CanShowFBLikeDialogOnUpdate()
	{
		return mShowFBLikeDialogOnUpdate;
	}

	public void SetUseGardenRestGoodiesMaxLimit(bool inVal)
	{
		mUseGardenRestGoodiesMaxLimit = inVal;
	}

	public bool CanUseGardenRestGoodiesMaxLimit()
	{
		return mUseGardenRestGoodiesMaxLimit;
	}

	public void SetUseCaterUnlkGodyMaxLimit(bool inVal)
	{
		mUseCaterUnlkGodyMaxLimit = inVal;
	}

	public bool CanUseCaterUnlkGodyMaxLimit()
	{
		return mUseCaterUnlkGodyMaxLimit;
	}

	public void SetUseFBFriendAddGodyMaxLimit(bool inVal)
	{
		mUseFBFriendAddGodyMaxLimit = inVal;
	}

	public bool CanUseFBFriendAddGodyMaxLimit()
	{
		return mUseFBFriendAddGodyMaxLimit;
	}

	/// <summary>
	/// Not assigned anywhere in this file, so GetFaceBookInfoOfUser returns whatever other code
	/// stores here, or null until then.
	/// </summary>
	private SCUserFaceBookInfo mUserFacebookInfo;
	/// <summary>
	/// Created with the object, so SetFBStarUpShareInfos can write to it without a null check.
	/// </summary>
	private SCUserFBStarUpShareInfo mFBStarUpShareInfo = new SCUserFBStarUpShareInfo();

	/// <summary>
	/// Private; other code updates this object through SetFBStarUpShareInfos.
	/// </summary>
	private SCUserFBStarUpShareInfo GetFBStarUpShareInfo()
	{
		return mFBStarUpShareInfo;
	}

	public bool GetIsThereAnyGoalAchievementToShow()
	{
		return mIsThereAnyGoalAchievementToShow;
	}

	public void SetIsThereAnyGoalAchievementToShow(bool inState)
	{
		mIsThereAnyGoalAchievementToShow = inState;
	}

	public double GetChefCircleGiftDay()
	{
		return mCurrentDayForChefCircleGift;
	}

	public void SetChefCircleGiftDay(double inDayValue)
	{
		mCurrentDayForChefCircleGift = inDayValue;
	}

	public double GetInAppPurchaseProductFetchDay()
	{
		return mInAppPurchaseProductFetchDay;
	}

	public void SetInAppPurchaseProductFetchDay(double inDayValue)
	{
		mInAppPurchaseProductFetchDay = inDayValue;
	}

	public int GetChefCircleGiftCount()
	{
		return mCurrentGiftSentCount;
	}

	public void SetChefCircleGiftCount(int inCount)
	{
		mCurrentGiftSentCount = inCount;
	}

	public int GetFacebookFriendCount()
	{
		return mFacebookFriendCount;
	}

	public void SetFacebookFriendCount(int inCount)
	{
		mFacebookFriendCount = inCount;
	}

	public int GetRegisteredGiftReceivedCount()
	{
		return mRegisteredGiftReceivedCount;
	}

	public void SetRegisteredGiftReceivedCount(int inCount)
	{
		mRegisteredGiftReceivedCount = inCount;
	}

	public bool GetShouldShowNewGiftIcon()
	{
		return mShouldShowNewGiftIcon;
	}

	/// <summary>
	/// The parameter is named inCount but is a bool flag for the new-gift icon.
	/// </summary>
	public void SetShouldShowNewGiftIcon(bool inCount)
	{
		mShouldShowNewGiftIcon = inCount;
	}

	public bool GetShouldShowNewHelpRequestIcon()
	{
		return mShouldShowNewHelpRequestIcon;
	}

	public void SetShouldShowNewHelpRequestIcon(bool inCount)
	{
		mShouldShowNewHelpRequestIcon = inCount;
	}

	public int GetRegisHelpRequestReceivedCount()
	{
		return mRegisteredRequestReceivedCount;
	}

	public void SetRegisHelpRequestReceivedCount(int inCount)
	{
		mRegisteredRequestReceivedCount = inCount;
	}

	public int GetOrderNowState()
	{
		return mOrderNowState;
	}

	public int GetOrderedItem()
	{
		return mOrderedItem;
	}

	public double GetDailyBonusLoginTime()
	{
		return mDailyBonusLoginTime;
	}

	public int GetDailyBonusConsecutiveLoginCount()
	{
		return mConsecutiveLoginCount;
	}

	/// <summary>
	/// Adds one per call; there is no matching reset in this file, so restarting a streak is left
	/// to other code.
	/// </summary>
	public void AddDailyBonusConsecutiveLoginCount()
	{
		mConsecutiveLoginCount++;
	}

	public bool IsDailyBonusCredited()
	{
		return mIsDailyBonusCredited;
	}

	public bool IsDailyBonusRandomGiftTapped()
	{
		return mIsDailyBonusRandomGiftTapped;
	}

	public bool CanCheckForMysteryReward()
	{
		return mCheckForMysteryReward;
	}

	public void SetCheckForMysteryReward(bool inVal)
	{
		mCheckForMysteryReward = inVal;
	}

	public int GetMysteryRewardType()
	{
		return mMysteryRewardType;
	}

	public void SetMysteryRewardType(int inType)
	{
		mMysteryRewardType = inType;
	}

	// user current version info
	public string GetCurrVersionNumber()
	{
		return mCurrVersionNum;
	}

	public void SetCurrVersionNumber(string inNum)
	{
		mCurrVersionNum = inNum;
	}

	public SCUserBoosterPackInfo GetMysteryBoosterPackInfo()
	{
		return mMysteryBoosterPackInfo;
	}

	public SCRewardItemInfo GetMysteryRewardItemInfo()
	{
		return mMysteryRewardItemInfo;
	}


	public int GetStarUpGoalCount()
	{
		return mStarUpGoalCount;
	}

	public int GetStarUpCompletedGoalCount()
	{
		return mStarUpCompletedGoalCount;
	}
	
	public int GetXpCount()
	{
		return mXPCount;
	}
	
	public uint GetCurrentUserLevelNumber()
	{
		return mLevelNumber;
	}
	
	public double GetGoodiesRefillStartTime()
	{
		return mGoodiesRefillStartTime;
	}

	public double GetLastCashCreditAsGiftTime()
	{
		return mLastCashCreditAsGiftTime;
	}

	/// <summary>
	/// mDecorPoints is unsigned and cast to int here, so a value above int.MaxValue would come back
	/// negative.
	/// </summary>
	public int GetDecorPointsCount()
	{
		return (int)mDecorPoints;
	}
	
	public SCUserFaceBookInfo GetFaceBookInfoOfUser()
	{
		return mUserFacebookInfo;
	}
	
	public void SetRestaurantLikes(int inLikes)
	{
		mRestaurantLikes = inLikes;
	}

	public void SetRestaurantLikesByBot(int inLikes)
	{
		mRestaurantLikesByBot = inLikes;
	}
	
	public int GetRestaurantLikes()
	{
		return mRestaurantLikes;	
	}
	
	public int GetRestaurantLikesByBot()
	{
		return mRestaurantLikesByBot;	
	}

	public void SetFriendRestaurantLikes(int inLikes)
	{
		mFriendRestaurantLikes = inLikes;
	}
	
	public int GetFriendRestaurantLikes()
	{
		return mFriendRestaurantLikes;
	}
	
	public bool GetFriendHasHiredThirdWaiter()
	{
		return mFriendHasHiredThirdWaiter;
	}
	
	public void SetBotRestaurantLikes(int inLikes)
	{
		mBotRestaurantLikes = inLikes;
	}
	
	public int GetBotRestaurantLikes()
	{
		return mBotRestaurantLikes;
	}

	public void SetRestaurantLikeLevel(int inLikeLevel)
	{
		mRestaurantLikeLevel = inLikeLevel;
	}

	public int GetRestaurantLikeLevel()
	{
		return mRestaurantLikeLevel;
	}

	/// <summary>
	/// Game IDs of players this user has liked; it starts empty, so HasPlayerLikedPreviously
	/// returns false until a list is set.
	/// </summary>
	List<string> mPreviouslyLikedPlayerGameIDs = new List<string>();

	/// <summary>
	/// Keeps the caller's list itself rather than a copy, so later changes the caller makes to that
	/// list show up in HasPlayerLikedPreviously.
	/// </summary>
	public void SetPreviouslyLikedPlayerGameIDs(List<string> inGameIDs)
	{
		mPreviouslyLikedPlayerGameIDs = inGameIDs;
	}

	public List<string> GetPreviouslyLikedPlayerGameIDs()
	{
		return mPreviouslyLikedPlayerGameIDs;
	}

	/// <summary>
	/// Linear, case-sensitive ordinal match through List.Contains; duplicates in the list make no
	/// difference to the answer.
	/// </summary>
	public bool HasPlayerLikedPreviously(string inGameID)
	{
		return mPreviouslyLikedPlayerGameIDs.Contains(inGameID);
	}
	
	public void SetVisitorCountForToday(int inVisitorCount)
	{
		mVisitorsCntForTody = inVisitorCount;
	}
	
	public int GetVisitorCountForToday()
	{
		return mVisitorsCntForTody;
	}
	
	public void SetVisitorCountForWeek(int inVisitorCount)
	{
		mVisitorsCntForWeek = inVisitorCount;
	}
	
	public int GetVisitorCountForWeek()
	{
		return mVisitorsCntForWeek;
	}
	
	public void SetVisitorCountOverAll(int inVisitorCount)
	{
		mVisitorsCntOverAll = inVisitorCount;
	}
	
	public int GetVisitorCountOverAll()
	{
		return mVisitorsCntOverAll;
	}

	public void SetLevelSessions(int inSessions)
	{
		mLevelSessions = inSessions;
	}

	public int GetLevelSessions()
	{
		return mLevelSessions;
	}

	/// <summary>
	/// True when either local changes are pending through mIsDataUpdated or mIsSentToServer is set;
	/// every balance and level mutator in this file sets mIsDataUpdated.
	/// </summary>
	public bool IsDataUpdated()
	{
		return (mIsDataUpdated || mIsSentToServer);
	}
	
	public Dictionary<string, SCRandomGiftInfo> GetSocialRandomGiftInfos()
	{
		return mSocialRandomGiftInfos;
	}
	
	public string GetRestaurantNameOfUser()
	{
		return mRestaurantName;
	}
	
	public double GetGameStartTime()
	{
		return mGameStartTime;
	}
	
	public double GetLastInAppTime()
	{
		return mLastInAppTime;
	}	
	
	public double GetOrderNowBreakStartTime()
	{
		return mOrderNowBreakStartTime;
	}

	public int GetFreeServiceCount()
	{
		return mFreeServiceCount;
	}

	public void SetFreeServiceCount(int inCount)
	{
		mFreeServiceCount = inCount;
	}

	/// <summary>
	/// Adds one; SetFreeServiceCount can overwrite the total, including back to zero.
	/// </summary>
	public void AddFreeServiceCount()
	{
		mFreeServiceCount++;
	}
	
	public bool IsRedesignCoinsCredited()
	{
		return mIsRedesignCoinsCredited;
	}

	public void SetIsRedesignCoinsCredited(bool inVal)
	{
		mIsRedesignCoinsCredited = inVal;
	}

	public void SetServerDownCreditId(int inCreditId)
	{
		mLastServerDownCreditId = inCreditId;
	}

	public int GetLastServerDownCreditId()
	{
		return mLastServerDownCreditId;
	}

	public int GetOrderServeCountForNote()
	{
		return mOrderServeCountForNote;
	}

	/// <summary>
	/// Adds inVal with no sign check, so a negative value lowers the count; ResetOrderServedForNote
	/// puts it back to zero.
	/// </summary>
	public void AddOrderServedForNote(int inVal)
	{
		mOrderServeCountForNote = mOrderServeCountForNote + inVal;
	}

	public void ResetOrderServedForNote()
	{
		mOrderServeCountForNote = 0;
	}
	
	public bool IsGameProfileLoadedIsLoaded()
	{
		return mIsLoaded;
	}
	
	public SCStarUpState GetStarUpState()
	{
		return mStarUpState;
	}
	
	public SCCompletedIAPOfferInfo GetCompletedIAPOfferInfo()
	{
		return mCompletedIAPOfferInfo;
	}
	
	public SCUserBoosterPackInfo GetBoosterPackInfo()
	{
		return mBoosterPackInfo;
	}

	public SCUserOfferStore GetPersonalOfferPack()
	{
		return mPersonalOfferPackInfo;	
	}
	
	public void SetPersonalOfferPackTime(double inTime)
	{
		mPersonalOfferPackTime = inTime;
	}
	
	public double GetPersonalOfferPackTime()
	{
		return mPersonalOfferPackTime;
	}
	
	public void SetPersonalOfferPackCount(int inCount)
	{
		mPersonalOfferPackCount = inCount;
	}
	
	public int GetPersonalOfferPackCount()
	{
		return mPersonalOfferPackCount;
	}

	public SCUserOfferStore GetComboOfferPack()
	{
		return mComboOfferPackInfo;
	}

	public Dictionary<int, int> GetApplianceOfferInfoList()
	{
		return mApplianceOfferInfo;
	}
	
	public double GetApplianceOfferStartTime()
	{
		return mApplianceOfferStartTime;
	}

	public double GetApplianceFreqStartTime()
	{
		return mApplianceFreqStartTime;
	}
	
	public int GetApplianceOfferSegId()
	{
		return mApplianceOfferSegId;
	}
	
	public void SetApplianceOfferSegId(int inSegmentId)
	{
		mApplianceOfferSegId = inSegmentId;
	}
	
	public int GetApplianceOfferDuration()
	{
		return mApplianceOfferDuration;
	}
	
	public void SetApplianceOfferDuration(int inDuration)
	{
		mApplianceOfferDuration = inDuration;
	}
	
	public Dictionary<int, int> GetDecorativeOfferInfoList()
	{
		return mDecorativeOfferInfo;
	}
	
	public double GetDecorativeOfferStartTime()
	{
		return mDecorativeOfferStartTime;
	}

	public double GetDecorativeFreqStartTime()
	{
		return mDecorativeFreqStartTime;
	}
	
	public int GetDecorativeOfferSegId()
	{
		return mDecorativeOfferSegId;
	}
	
	public void SetDecorativeOfferSegId(int inSegmentId)
	{
		mDecorativeOfferSegId = inSegmentId;
	}
	
	public int GetDecorativeOfferDuration()
	{
		return mDecorativeOfferDuration;
	}
	
	public void SetDecorativeOfferDuration(int inDuration)
	{
		mDecorativeOfferDuration = inDuration;
	}

	public void SetApplianceOfferStartTime(double inTime)
	{
		mApplianceOfferStartTime = inTime;
	}

	public void SetApplianceFreqStartTime(double inTime)
	{
		mApplianceFreqStartTime = inTime;
	}

	public void SetDecorativeOfferStartTime(double inTime)
	{
		mDecorativeOfferStartTime = inTime;
	}

	public void SetDecorativeFreqStartTime(double inTime)
	{
		mDecorativeFreqStartTime = inTime;
	}
	
	public double GetFBFriendChefHatCreditTime()
	{
		return mFBFriendChefHatCreditTime;
	}
	
	public void SetFBFriendChefHatCreditTime(double inTime)
	{
		mFBFriendChefHatCreditTime = inTime;
	}

	/// <summary>
	/// Temporary counter that IncreaseRandomFrdTempCount raises by one and SetRandomFrdTempCount
	/// overwrites.
	/// </summary>
	public int GetRandomFrdTempCount()
	{
		return mRandomFrdTempCnt;
	}

	public Dictionary<int, bool> GetDecoGoalAcheiInfo()
	{
		return mDecoGoalAcheiInfo;
	}
	
	public void SetRestaurantNameOfUser(string inName)
	{
		mRestaurantName = inName;
	}
	
	public void SetGameStartTime(double inTime)
	{
		mGameStartTime = inTime;
	}
	
	public void SetLastInAppTime(double inTime)
	{
		mLastInAppTime = inTime;
	}
	
	public void SetRandomFrdTempCount(int inCnt)
	{
		mRandomFrdTempCnt = inCnt;
	}
	
	public void IncreaseRandomFrdTempCount()
	{
		mRandomFrdTempCnt = mRandomFrdTempCnt + 1;
	}

	public Dictionary<int, SCUserEventInfo> GetUserEventInfos()
	{
		return mUserEventInfos;
	}
	
	public int GetVideoAdPlacement()
	{
		return mVideoAdPlacement;
	}
	
	public void SetVideoAdPlacement(int inPlacement)
	{
		mVideoAdPlacement = inPlacement;
	}

	public SCVideoAdItemRewardInfo GetVideoAdItemRewardInfo()
	{
		return mVideoAdItemRewardInfo;
	}
	public SCUserPoolPartyInfo GetPoolPartyInfo()
	{
		return mPoolPartyInfo;
	}
	
	public bool GetIsStarZeroGoalIntroduced()
	{
		return mIsStarZeroGoalIntroduced;
	}
	
	public void SetIsStarZeroGoalIntroduced(bool inVal)
	{
		mIsStarZeroGoalIntroduced = inVal;
	}
	
	public bool GetIsCheckedForPendingTransaction()
	{
		return mIsCheckedForPendingTransaction;
	}
	
	public void SetIsCheckedForPendingTransaction(bool inVal)
	{
		mIsCheckedForPendingTransaction = inVal;
	}

	public eSCVideo GetClaimVideoRewardType()
	{
		return mClaimVideoRewardType;
	}
	
	public void SetClaimVideoRewardType(eSCVideo claimVideoType)
	{
		mClaimVideoRewardType = claimVideoType;
	}

	public void SetHasTappedLevelUpDialog(bool inHasSet)
	{
		mHasTappedLevelUpDialog = inHasSet;
	}

	public bool GetHasTappedLevelUpDialog()
	{
		return mHasTappedLevelUpDialog;
	}
	
	/// <summary>
	/// Credits coins only when inVal is positive, so zero or negative amounts do nothing, with no
	/// analytics, no UI update and no dirty flag. Each credit is reported as a coin source event;
	/// with shouldAnimate the top menu gets mode 1, which all the add methods here use, where the
	/// spend methods use 2.
	/// </summary>
	public void AddToCoinsCount(int inVal, bool shouldAnimate = true)
	{
		if (inVal > 0)
		{
			mCoinsCount = mCoinsCount + inVal;
			
			SCEventManager.Instance.SendLevelvsCashCoinSourceEvent(eCategoryType.coin.GetHashCode(), inVal);
			
			if (shouldAnimate)
			{
				// update UI
				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				userInterfaceScene.UpdateTopMenuCoin(1, inVal, true);
			}
			
			mIsDataUpdated = true;
		}
	}
	
	/// <summary>
	/// Same flow as AddToCoinsCount but for the cash balance, logged under the cash category.
	/// </summary>
	public void AddToCashCount(int inVal, bool shouldAnimate = true)
	{
		if (inVal > 0)
		{
			mCashCount = mCashCount + inVal;
			
			SCEventManager.Instance.SendLevelvsCashCoinSourceEvent(eCategoryType.cash.GetHashCode(), inVal);
			
			if (shouldAnimate)
			{
				// update UI
				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				userInterfaceScene.UpdateTopMenuCash(1, inVal, true);
			}
			
			mIsDataUpdated = true;
		}
	}
	
	/// <summary>
	/// Adds to the generated goodies pool only, not to mPurchasedGoodies; no analytics event is
	/// sent, unlike coins and cash.
	/// </summary>
	public void AddToGoodiesCount(int inVal, bool shouldAnimate = true)
	{
		if (inVal > 0)
		{
			mGoodiesCount = mGoodiesCount + inVal;
			
			if (shouldAnimate)
			{
				// update UI
				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				userInterfaceScene.UpdateTopMenuGoodiesUI(1, inVal, shouldAnimate);
			}
			
			mIsDataUpdated = true;
		}		
	}

	/// <summary>
	/// Adds to the purchased pool, which UseGoodies draws from only after generated goodies run
	/// out. The UI refresh happens whether or not shouldAnimate is set and passes 0 as the amount,
	/// so the top menu redraws the total without showing the added amount.
	/// </summary>
	public void AddToPurchasedGoodies(int inValue, bool shouldAnimate = true)
	{
		if (inValue > 0)
		{
			mPurchasedGoodies = mPurchasedGoodies + inValue;
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			userInterfaceScene.UpdateTopMenuGoodiesUI(1, 0, shouldAnimate);
					
			mIsDataUpdated = true;
		}
	}
	
	/// <summary>
	/// Only raises mXPCount; the level change happens when CheckForLevelUp is called afterwards.
	/// </summary>
	public void AddXP(int inVal)
	{
		if (inVal > 0)
		{
			mXPCount = mXPCount + inVal;
			
			mIsDataUpdated = true;
		}
	}

	/// <summary>
	/// Copies the like manager's count into this object only when it is above 1, so a count of 0 or
	/// 1 leaves the stored likes unchanged.
	/// </summary>
	public void SyncRestaurantLikes()
	{
		if (SCRestaurantLikeManager.Instance.GetRestaurantLikes() > 1)
		{
			SetRestaurantLikes(SCRestaurantLikeManager.Instance.GetRestaurantLikes());
		}
	}

	/// <summary>
	/// Advances at most one level per call: with a goal of 100 and 250 XP, one call moves up a
	/// level and leaves 150 XP, and the next level's goal is only checked on a later call. The XP
	/// bar and the dirty flag are refreshed on every path, even when the current level has no
	/// config.
	/// </summary>
	public void CheckForLevelUp()
	{
		SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
		SCGameLevel currGameLevel = SCGameLevelConfigManager.Instance().GetDetailsOfLevel(mLevelNumber);
		// A missing config for the current level skips all level logic; only the XP display and
		// the dirty flag are updated.
		if (currGameLevel != null)
		{
			uint xpToCompleteLevelCount = currGameLevel.GetGoalXP();
			
			// mXPCount is an int compared with a uint goal, so both are widened to long and a
			// negative XP count never qualifies.
			if (mXPCount >= xpToCompleteLevelCount)
			{
				SCGameLevel nextLevel = SCGameLevelConfigManager.Instance().GetDetailsOfLevel(mLevelNumber + 1);
				// A missing next level means the user is at the last configured level; that case
				// is handled by the else branch below.
				if (nextLevel != null)
				{				
					// Sent before the level number changes, so it carries the level just completed
					// with the flag set to true.
					SCEventManager.Instance.SendLevelCompletedEvents((int)mLevelNumber, true);

					// sending Local-ytics  events
					SCEventManager.Instance.SendAllPendingLocalyticsEvents(true);
					
					// Must come before the subtraction and resets below: SetCurrentLevelNumber
					// refreshes the top menu, and the next calls read the new mLevelNumber.
					// Example: at level 5 with goal 100 and 130 XP, this moves to level 6 and the
					// next line leaves 30 XP.
					SetCurrentLevelNumber(mLevelNumber + 1);
					mXPCount = mXPCount - (int)xpToCompleteLevelCount;

					// Reset Quest-item counters and unlock special persons
					SCCollectiblesConfigManager.Instance().ResetCountersForLevel();
					// Uses the new level number, so items unlocked at that level become available.
					SCGameStateManager.Instance.UpdateAllUnlockedItemsForLevel((int)mLevelNumber);
					SCRestaurentManager.Instance.CheckAndUnlockApplianceSlots();
					SCOrderManager.Instance.ResetOrderListForLevel();

        			// The level-up dialog and the session, day and custom events fire only in the
        			// user's own scene; the state changes above apply in every scene.
        			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
        			{
	        			userInterfaceScene.ShowLevelUp();

                        int currentLevel = (int)GetCurrentUserLevelNumber();
                        // Sends the session count for the new level only when there are sessions,
                        // then clears it so counting starts again for this level.
                        if (GetLevelSessions() > 0) {
                            SCEventManager.Instance.SendLevelvsSessionsEvent(currentLevel, GetLevelSessions());
                            SetLevelSessions(0);
                        }

               	        int daysSinceInstall = GetDaysSinceInstall();

                        // A negative day count is not reported.
                        if (daysSinceInstall >= 0) {
                            SCEventManager.Instance.SendLevelVsDayEvent(currentLevel, daysSinceInstall);
                        }

						// custom event of nanigans
						SCEventManager.Instance.SendNanigansCustomEventEvent(string.Format("Completed_Level_{0:000}", currentLevel)); 
					}
					
					// By now mLevelNumber holds the new level, so this second event carries that
					// level with the flag set to false.
					SCEventManager.Instance.SendLevelCompletedEvents((int)mLevelNumber, false);
				}
				else
				{
					// At the last configured level the goal doubles in the shared level config,
					// and surplus XP is kept because nothing subtracts it. Example: goal 1000 at
					// 1200 XP becomes goal 2000, so more orders are needed before this branch runs
					// again.
					currGameLevel.SetGoalXP(currGameLevel.GetGoalXP() * 2);
					SCOrderManager.Instance.ResetOrderListForLevel();
				}
				// Clears the tapped flag whenever the goal was reached, so a new level-up dialog
				// needs a fresh tap.
				SetHasTappedLevelUpDialog(false);
			}
			else
			{
				// Runs only when XP is still below the current goal.
				UpdatedStarUpGoals();
			}
		}
		
		userInterfaceScene.UpdateTopMenuXPValue();
				
		mIsDataUpdated = true;
	}


	/// <summary>
	/// Positive amounts only; the cast to uint is reached only for values above zero.
	/// </summary>
	public void AddToDecorPoints(int inVal)
	{
		if (inVal > 0)
		{
			mDecorPoints = mDecorPoints + (uint)inVal;
			mIsDataUpdated = true;
		}
	}
	
	/// <summary>
	/// Also refreshes the top-menu level display and marks the state dirty. The analytics level
	/// dimension changes only when the current user scene is the self scene.
	/// </summary>
	public void SetCurrentLevelNumber(uint inVal)
	{
		mLevelNumber = inVal;
		SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
		userInterfaceScene.UpdateTopMenuLevelNumber();
		mIsDataUpdated = true;

        if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		    SCEventManager.Instance.SetLevelCustomDimension((int)mLevelNumber);
	}
	
	/// <summary>
	/// Private; updates the star rating along with its top-menu display and the dirty flag.
	/// </summary>
	private void SetStarRating(uint inVal)
	{
		mStarRating = inVal;
		SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
		userInterfaceScene.UpdateTopMenuStarRating();
		mIsDataUpdated = true;
	}
	
	/// <summary>
	/// Needs a positive amount and a coin balance above zero, then subtracts the whole amount.
	/// mTempCoinsCountForAnimation changes only the display: 0 turns off animation, a positive
	/// value replaces the amount shown, and it is set back to -1 afterwards so it affects just one
	/// spend. Coins are then saved at once, and the sink event uses inVal after any display
	/// override.
	/// </summary>
	public void SpendCoins(int inVal)
	{
		if (inVal > 0)
		{
			if (mCoinsCount > 0)
			{
				mCoinsCount = mCoinsCount - inVal;
				
				bool shoudlAnimate = true;
				if (0 == mTempCoinsCountForAnimation)
				{
					shoudlAnimate = false;
				}
				else if (mTempCoinsCountForAnimation > 0)
				{
					// Only the shown amount and the analytics amount change here; mCoinsCount was
					// already reduced by the real amount.
					inVal = mTempCoinsCountForAnimation;
				}
				
				mTempCoinsCountForAnimation = -1;
				// update User Interface
				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				userInterfaceScene.UpdateTopMenuCoin(2, inVal, shoudlAnimate);
				mIsDataUpdated = true;
				
				SCUserStateManager.Instance.DoImmediateSave();
				
				SCEventManager.Instance.SendLevelvsCashCoinSinkEvent(eCategoryType.coin.GetHashCode(), inVal);
			}
		}
	}

	/// <summary>
	/// Works like SpendCoins without the display override: the caller's shouldAnimate flag is
	/// passed straight to the top menu, then the state is saved at once and a cash sink event is
	/// logged.
	/// </summary>
	public void SpendCash(int inVal, bool shouldAnimate = true)
	{
		if (inVal > 0)
		{
			if (mCashCount > 0)
			{
				mCashCount = mCashCount - inVal;

				// update User Interface
				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				userInterfaceScene.UpdateTopMenuCash(2, inVal, shouldAnimate);
				mIsDataUpdated = true;
				
				SCUserStateManager.Instance.DoImmediateSave();
				
				SCEventManager.Instance.SendLevelvsCashCoinSinkEvent(eCategoryType.cash.GetHashCode(), inVal);
			}
		}
	}
	
	/// <summary>
	/// Takes from generated goodies first, then the rest from purchased goodies. Example: 3
	/// generated, 10 purchased, use 5 gives 0 generated and 8 purchased; use 20 gives 0 and 0,
	/// since purchased is floored at zero. There is no immediate save or analytics event, unlike
	/// SpendCoins and SpendCash.
	/// </summary>
	public void UseGoodies(int inVal, bool shouldAnimate = true)
	{
		if (inVal > 0)
		{
			if ((mGoodiesCount > 0) || (mPurchasedGoodies > 0))
			{
				if (mGoodiesCount >= inVal)
				{
					mGoodiesCount = mGoodiesCount - inVal;
				}
				else
				{
					mPurchasedGoodies = mPurchasedGoodies - (inVal - mGoodiesCount);
					if (mPurchasedGoodies < 0)
					{
						mPurchasedGoodies = 0;
					}
				
					mGoodiesCount = 0;
				}
				
				// Same one-shot display override as coins: 0 stops animation, a positive value
				// replaces the amount shown, and -1 marks it unused.
				if (0 == mTempGoodiesCountForAnimation)
				{
					shouldAnimate = false;
				}
				else if (mTempGoodiesCountForAnimation > 0)
				{
					inVal = mTempGoodiesCountForAnimation;
				}

				mTempGoodiesCountForAnimation = -1;
				// update User Interface
				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				userInterfaceScene.UpdateTopMenuGoodiesUI(2, inVal, shouldAnimate);
				mIsDataUpdated = true;
			}
		}
	}
	
	/// <summary>
	/// Total available is both pools added together; GetGeneratedGoodiesCount and
	/// GetPurchasedGoodiesCount return each pool on its own.
	/// </summary>
	public int GetGoodiesCount()
	{
		return mGoodiesCount + mPurchasedGoodies;
	}

	public int GetGeneratedGoodiesCount()
	{
		return mGoodiesCount;
	}
	
	public int GetPurchasedGoodiesCount()
	{
		return mPurchasedGoodies;
	}

	/// <summary>
	/// The IAP analytics dimension is updated only when the current user scene is the self scene;
	/// the flag itself is always stored.
	/// </summary>
	public void SetHasMadeInApp(bool inMadeInApp)
	{
		mHasMadeInApp = inMadeInApp;

        if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		    SCEventManager.Instance.SetIAPCustomDimension(HasMadeInApp());
	}
	
	public float GetTotalCostOfAllInApp()
	{
		return mTotalCostOfAllInApp;
	}
	
	/// <summary>
	/// All three must hold: the ads flag is on, the user's level is at least the Chartboost level,
	/// and total purchase spend is below the configured minimum. Then a user with no purchase
	/// qualifies at once. A buyer qualifies only if the last purchase cost more than zero and the
	/// hide window has passed: last purchase at 1000, hide duration 3600, now 5000 gives -400, so
	/// ads are allowed. A recorded purchase with a last cost of 0 never qualifies.
	/// </summary>
	public bool CanShowChartboostAds()
	{
		bool isValidForAds = false;
		SCGameVariablesConfigManager gameVarsConfigMgr = SCGameVariablesConfigManager.Instance();
		
		double inAppCheckValue = gameVarsConfigMgr.GetMinimumInAppPurchaseRequired();
		
		if (GetShowChartboosAds() &&
		    (GetCurrentUserLevelNumber() >= gameVarsConfigMgr.GetChartboostLevel()) &&
		    (mTotalCostOfAllInApp < inAppCheckValue))
		{
			if (false == HasMadeInApp())
			{
				isValidForAds = true;
			}
			else
			{
				if (mCostOfLastInApp > 0.0f)
				{
					double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
					// Time left in the ad-hide window after the last purchase, computed in double
					// and narrowed to float before the sign test.
					float remainingTime = (float)(mLastInAppTime + mAdHideDuration - currentTime);
					if (remainingTime < 0.0f)
					{
						isValidForAds = true;
					}
				}
			}
		}

		return isValidForAds;
	}

	/// <summary>
	/// Same rules as CanShowChartboostAds, including reading the same GetShowChartboosAds flag;
	/// only the level threshold is different, taken from GetFbInterstitialLevel.
	/// </summary>
	public bool CanShowFbInterstitialAds()
	{
		bool isValidForAds = false;
		SCGameVariablesConfigManager gameVarsConfigMgr = SCGameVariablesConfigManager.Instance();
		
		double inAppCheckValue = gameVarsConfigMgr.GetMinimumInAppPurchaseRequired();
		
		if (GetShowChartboosAds() &&
		    (GetCurrentUserLevelNumber() >= gameVarsConfigMgr.GetFbInterstitialLevel()) &&
		    (mTotalCostOfAllInApp < inAppCheckValue))
		{
			if (false == HasMadeInApp())
			{
				isValidForAds = true;
			}
			else
			{
				if (mCostOfLastInApp > 0.0f)
				{
					double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
					float remainingTime = (float)(mLastInAppTime + mAdHideDuration - currentTime);
					if (remainingTime < 0.0f)
					{
						isValidForAds = true;
					}
				}
			}
		}
		
		return isValidForAds;
	}

	/// <summary>
	/// Level is the only condition for video ads; purchase history is not checked.
	/// </summary>
	public bool CanShowVideoAds()
	{
		bool canShowAds = false;
		SCGameVariablesConfigManager gameVarsConfigMgr = SCGameVariablesConfigManager.Instance();
		
		if (GetCurrentUserLevelNumber() >= gameVarsConfigMgr.GetVideoAdShowLevel())
		{
			canShowAds = true;
		}
		
		return canShowAds;
	}
	
	/// <summary>
	/// Needs both the config switch for the offer wall and the user's level at or above its unlock
	/// level.
	/// </summary>
	public bool CanShowOfferWall()
	{
		bool canShowOffers = false;
		
		SCGameVariablesConfigManager gameVarsConfigMgr = SCGameVariablesConfigManager.Instance();
		int currentLevel = (int)GetCurrentUserLevelNumber();
		
		if (gameVarsConfigMgr.CanShowTapjoyOfferWall() && 
		    (currentLevel >= gameVarsConfigMgr.GetTapjoyOffersUnlockLevel()))
		{
			canShowOffers = true;
		}

		return canShowOffers;
	}

	/// <summary>
	/// Writes star, level and posted state into the one shared share-info object, replacing any
	/// earlier values.
	/// </summary>
	public void SetFBStarUpShareInfos(int inStar, int inLevel, bool isPosted)
	{
		mFBStarUpShareInfo.SetStar(inStar);
		mFBStarUpShareInfo.SetLevel(inLevel);	
		mFBStarUpShareInfo.SetPosted(isPosted);	
	}
	
	// Collected item counts by collectible sub type.
	Dictionary<uint, object> mCollectibleMap = new Dictionary<uint, object>();

	/// <summary>
	/// Counts are keyed by the entity's sub-type, not its item type, so items with the same
	/// sub-type share one count. A sub-type not yet in the map gives 0. Values are stored as object
	/// and read back through Convert.ToInt32.
	/// </summary>
	public int GetCountForCollectibleItem(uint inItemType)
	{
		uint itemSubType = SCGameEntityManager.Instance.GetGameEntity(inItemType).GetEntitySubType();
		
		int currentCount = 0;
		if (mCollectibleMap.ContainsKey(itemSubType))
		{
			currentCount = Convert.ToInt32(mCollectibleMap[itemSubType]);
		}
		
		return currentCount;
	}
	
	/// <summary>
	/// The first add for a sub-type stores inVal as is; later adds sum on top of it. inVal is not
	/// sign-checked, so negative values lower the count, unlike the currency methods above.
	/// </summary>
	public void AddToCollectibleItemCount(uint inItemType, int inVal)
	{
		uint itemSubType = SCGameEntityManager.Instance.GetGameEntity(inItemType).GetEntitySubType();
		
		if (mCollectibleMap.ContainsKey(itemSubType))
		{
			int currentCount = Convert.ToInt32(mCollectibleMap[itemSubType]);
			mCollectibleMap[itemSubType] = currentCount + inVal;
		}
		else
		{
			mCollectibleMap.Add(itemSubType, inVal);
		}
		
		mIsDataUpdated = true;
	}
}
}
