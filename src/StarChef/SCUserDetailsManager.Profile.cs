/*
 * Holds the player's profile as one shared object that the first read of Instance creates and
 * DeleteInstance drops. Setters that change saved state raise mIsDataUpdated.
 * SaveScoreInfoToJSONWriter copies the saved values into a "u_score" map, records the save time as
 * a token and lowers that flag. LoadSavedScoreInfo reads the same keys back, keeping current
 * values where a key is missing. LoadServerScoreInfo takes the server's "u_details" copy only when
 * it is further along. Per-id records for achievements, events, native ads, distributions and
 * rewards are created on first lookup, and several checks compare stored times with
 * SCGameTimeManager's current time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The player's profile: currencies, level and stars, the purchase record, what was shown or
	/// claimed, and the per-feature counters the other parts of this class read and write. Made
	/// on first use and dropped by DeleteInstance when a game is reloaded.
	/// </summary>
	public partial class SCUserDetailsManager
	{
		/// <summary>
		/// The restaurant name starts as this constant and keeps it until a saved or server name
		/// replaces it.
		/// </summary>
		private const string SC_DEFAULT_REST_NAME = "SC_DEFAULT_REST_NAME";

		private static SCUserDetailsManager _instance;

		/// <summary>
		/// The first read builds an empty profile: level 1, no currencies, default flags. Later
		/// reads return that same object until DeleteInstance clears the static reference.
		/// </summary>
		public static SCUserDetailsManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCUserDetailsManager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Only the static reference is dropped. The next Instance read makes a fresh profile from
		/// field defaults, while any object that kept the old instance still reads and writes the
		/// old one.
		/// </summary>
		public void DeleteInstance()
		{
			_instance = null;
		}

		#region Fields
		// Currencies, level, stars.
		private int mCoinsCount;
		private int mCashCount;
		private int mGoodiesCount;
		private int mPurchasedGoodies;
		private int mXPCount;
		/// <summary>
		/// Level starts at 1. Loads cast the stored int to uint before assigning it.
		/// </summary>
		private uint mLevelNumber = 1;
		private uint mStarRating;
		private uint mDecorPoints;
		private int mMaxLimitOfGoodies;
		/// <summary>
		/// Chef hat id to the count held; ids never credited have no entry and read as 0.
		/// </summary>
		private Dictionary<int, int> mChefHats = new Dictionary<int, int>();
		/// <summary>
		/// -1 until SaveCoinsCountForAnimation stores the coin count at that moment; the goodies
		/// field below works the same way.
		/// </summary>
		private int mTempCoinsCountForAnimation = -1;
		private int mTempGoodiesCountForAnimation = -1;

		// Profile.
		private string mRestaurantName = SC_DEFAULT_REST_NAME;
		private bool mIsLoggedInToFB;
		private int mFacebookFriendCount;
		private string mCurrVersionNum = string.Empty;
		/// <summary>
		/// Set only at the end of LoadSavedScoreInfo, so it stays false when the profile had no
		/// "u_score" map.
		/// </summary>
		private bool mIsLoaded;
		private int mLevelSessions;
		private string mLastEventTriggered = string.Empty;
		private bool mCanRateThisApp = true;
		private bool mHasAcceptedPrivacyPolicy;

		// Save bookkeeping.
		private bool mIsDataUpdated;
		/// <summary>
		/// Set by each save together with mUpdateToken, which keeps the time passed to that save;
		/// the same step lowers mIsDataUpdated.
		/// </summary>
		private bool mIsSentToServer;
		private double mUpdateToken;

		// Times.
		private double mGameStartTime;
		private double mGoodiesRefillStartTime;
		private double mLastCashCreditAsGiftTime;
		private double mDailyBonusLoginTime;
		private double mOrderNowBreakStartTime;
		private double mInAppPurchaseProductFetchDay;
		private double mCurrentDayForChefCircleGift;
		private double mFBFriendChefHatCreditTime;

		// Purchases and ads.
		private bool mHasMadeInApp;
		private int mInAppPurchaseNumber;
		private double mLastInAppTime;
		private float mCostOfLastInApp;
		private float mTotalCostOfAllInApp;
		private double mAdHideDuration;
		private bool mShowChartboostAds = true;
		private int mCurrIAPPackType;
		private int mInAppPurchasedCoins;
		private int mInAppPurchasedCash;
		private int mInAppPurchasedGoodies;
		private bool mIsCheckedForPendingTransaction;
		private int mVungleAddCount;
		private int mTapjoyAdCount;
		private double mTapjoyOfferWallTime;
		private int mTapjoyOfferWallRewardAmount;
		private int mTapjoyUserViewedAdCount;
		private double mTapjoyAddTime;
		private int mSuperSonicAddCount;
		private int mSuperSonicStoreAdCount;
		private double mSuperSonicAddTime;
		private int mVideoAdPlacement;
		private eSCVideo mClaimVideoRewardType;
		private SCVideoAdItemRewardInfo mVideoAdItemRewardInfo = new SCVideoAdItemRewardInfo();

		// Offers and booster packs.
		private SCOfferStore mInAppOfferInfo;
		/// <summary>
		/// Pack id to the time it started showing. Any entry makes IsShowingAnyOfferPack true, and
		/// UpdateCompletedOffers removes the entries of completed packs.
		/// </summary>
		private Dictionary<string, double> mOfferPackStartTimes = new Dictionary<string, double>();
		/// <summary>
		/// Outlives the start time. Removing a start time leaves the id here, so
		/// HasShownOfferPackWithId stays true until RemoveCompletedOfferPackWithId.
		/// </summary>
		private List<string> mShownOfferPackIds = new List<string>();
		private List<string> mViewedOfferPackIds = new List<string>();
		private List<string> mCompletedOfferPackIds = new List<string>();
		private List<int> mShownBoosterPackIds = new List<int>();
		private List<int> mViewedBoosterPackIds = new List<int>();
		/// <summary>
		/// An id of 0 marks the empty pack; UpdateShownBoosterPacks puts a new empty one here once
		/// the current pack has run its course.
		/// </summary>
		private SCUserBoosterPackInfo mBoosterPackInfo = new SCUserBoosterPackInfo();
		private SCUserBoosterPackInfo mMysteryBoosterPackInfo = new SCUserBoosterPackInfo();
		private SCUserOfferStore mPersonalOfferPackInfo = new SCUserOfferStore();
		private SCUserOfferStore mComboOfferPackInfo = new SCUserOfferStore();
		private double mPersonalOfferPackTime;
		private int mPersonalOfferPackCount;
		private SCCompletedIAPOfferInfo mCompletedIAPOfferInfo = new SCCompletedIAPOfferInfo();
		private Dictionary<int, int> mApplianceOfferInfo = new Dictionary<int, int>();
		private double mApplianceOfferStartTime;
		private double mApplianceFreqStartTime;
		private int mApplianceOfferSegId;
		private int mApplianceOfferDuration;
		private Dictionary<int, int> mDecorativeOfferInfo = new Dictionary<int, int>();
		private double mDecorativeOfferStartTime;
		private double mDecorativeFreqStartTime;
		private int mDecorativeOfferSegId;
		private int mDecorativeOfferDuration;

		// Daily bonus and mystery rewards.
		private bool mIsDailyBonusCredited;
		private bool mIsDailyBonusRandomGiftTapped;
		private int mConsecutiveLoginCount;
		private bool mCheckForMysteryReward;
		private int mMysteryRewardType;
		private SCRewardItemInfo mMysteryRewardItemInfo = new SCRewardItemInfo();
		private bool mHasShownLoginBonusText;
		private bool mHasShownFBLoginBonusText;
		/// <summary>
		/// Distribution group id to the record of items already handed out from it, made on first
		/// lookup.
		/// </summary>
		private Dictionary<int, SCDistributionInfo> mDistributionInfos = new Dictionary<int, SCDistributionInfo>();

		// Social.
		private int mRestaurantLikeLevel;
		private int mRestaurantLikes;
		private int mRestaurantLikesByBot;
		private int mFriendRestaurantLikes;
		private int mBotRestaurantLikes;
		private bool mHasShownRestaurantLikeDialog;
		private int mVisitorsCntForTody;
		private int mVisitorsCntForWeek;
		private int mVisitorsCntOverAll;
		private int mRandomFrdTempCnt;
		private int mCurrentGiftSentCount;
		private int mRegisteredGiftReceivedCount;
		private int mRegisteredRequestReceivedCount;
		private bool mShouldShowNewGiftIcon;
		private bool mShouldShowNewHelpRequestIcon;
		private bool mHasAnyNewHelper;
		private bool mFriendHasHiredThirdWaiter;
		private int mFBLikeDialogShowCount;
		private bool mShowFBLikeDialogOnUpdate;
		private bool mWasFBShareBtnActive;
		private int mFBChefStoreSlotsCount;
		private Dictionary<string, SCRandomGiftInfo> mSocialRandomGiftInfos = new Dictionary<string, SCRandomGiftInfo>();
		/// <summary>
		/// The friend and helper ids sent a gift on the day in mGiftListDay. UpdateUserDetails
		/// empties both lists when the local day changes.
		/// </summary>
		private List<string> mGiftSentFriendIds = new List<string>();
		private List<string> mGiftSentHelperIds = new List<string>();
		private double mGiftListDay;
		private List<string> mFriendRequestIds = new List<string>();
		/// <summary>
		/// Newest helper first, at most one entry per helper id; RemoveExcessHelperInfo trims the
		/// oldest from the end.
		/// </summary>
		private List<SCRequestHelperInfo> mRequestHelperInfos = new List<SCRequestHelperInfo>();

		// Goodies limit raises.
		private bool mUseGardenRestGoodiesMaxLimit;
		private bool mUseCaterUnlkGodyMaxLimit;
		private bool mUseFBFriendAddGodyMaxLimit;

		// Features shown, started or done.
		private bool mHasShownPicnicCatEvent;
		private bool mHasShownFBLoginAlertForFstHelpReq;
		private bool mHasHiredThirdWaiter;
		private bool mShouldShowMattHelpReq;
		private bool mHasCompletedMattHelpReq;
		private bool mHasShownSpecialGoalEventCloseAnim;
		private bool mHasShownDailyCalendarCloseAnim;
		private bool mHasShownDailyChallenegeGoalCloseAnim;
		private bool mHasShownChefCircleInfoAnim;
		private bool mIsRegisteredToPushNotif;
		private bool mIsTomatoHarvested;
		private bool mIsThereAnyGoalAchievementToShow;
		private bool mIsRedesignCoinsCredited;
		private bool mIsStarZeroGoalIntroduced;
		private bool mHasTappedLevelUpDialog;
		private bool mCanShowCaterTruckBtn;
		private bool mShouldShowCommunityTruckBtn;
		private int mLastServerDownCreditId;
		private int mNewIntroRecipeUnlockLevel;
		private int mCompletedCateringOrderCount;
		private int mOrderServeCountForNote;
		private int mFreeServiceCount;
		private int mOrderNowState;
		private int mOrderedItem;
		private int mChefStoreSpentAmountForPlot;
		private List<uint> mShownCuisineIntroIds = new List<uint>();
		private List<int> mClaimedSpecialRewardIds = new List<int>();
		/// <summary>
		/// Decoration id to the player's level when it was first won.
		/// </summary>
		private Dictionary<int, int> mSpecialEventDecorLevels = new Dictionary<int, int>();
		/// <summary>
		/// Event id to the time stored for it; adding the same id again overwrites the time. The
		/// daily challenge map below works alike.
		/// </summary>
		private Dictionary<int, double> mSpecialEventGoalIds = new Dictionary<int, double>();
		private Dictionary<int, double> mDailyChallengeGoalIds = new Dictionary<int, double>();
		private Dictionary<int, bool> mDecoGoalAcheiInfo = new Dictionary<int, bool>();
		private Dictionary<int, SCUserEventInfo> mUserEventInfos = new Dictionary<int, SCUserEventInfo>();
		/// <summary>
		/// Achievement id to progress. Any lookup through GetUserAchievementInfoWithId adds an
		/// entry, so the next save writes it as well.
		/// </summary>
		private Dictionary<string, SCUserAchievementInfo> mUserAchievementInfos = new Dictionary<string, SCUserAchievementInfo>();
		private Dictionary<int, SCUserFBRewardInfo> mUserFBRewardInfos = new Dictionary<int, SCUserFBRewardInfo>();
		private Dictionary<int, SCUserNativeAdInfo> mUserNativeAdInfos = new Dictionary<int, SCUserNativeAdInfo>();
		private SCUserPoolPartyInfo mPoolPartyInfo = new SCUserPoolPartyInfo();

		// Star-up goals.
		private SCStarUpState mStarUpState = new SCStarUpState();
		/// <summary>
		/// Goals of the current star rating and how many of them are done, both recounted by
		/// UpdatedStarUpGoals.
		/// </summary>
		private int mStarUpGoalCount;
		private int mStarUpCompletedGoalCount;

		// Fortune hut.
		private int mFortuneHutRewardId;
		private double mFortuneHutRewardGenerationTime;
		private int mFortuneHutGuyAttireId;
		private bool mHasShownFortuneHutIntroDialog;
		/// <summary>
		/// Items with state 0 are still to be won; any other state counts as won.
		/// </summary>
		private List<SCRewardItemInfo> mFortuneHutRewardItemInfos = new List<SCRewardItemInfo>();
		/// <summary>
		/// Currency id to the tries made today; ClearPerDayTrialInfos empties it.
		/// </summary>
		private Dictionary<int, int> mFortuneHutTrialCounts = new Dictionary<int, int>();
		#endregion

		#region Currencies
		public int GetCoinsCount() { return mCoinsCount; }
		public int GetCashCount() { return mCashCount; }
		public uint GetStarRating() { return mStarRating; }

		/// <summary>
		/// Setters like this one raise mIsDataUpdated so that the next SaveScoreInfoToJSONWriter
		/// writes the change; that save lowers the flag again.
		/// </summary>
		public void SetCoinsCount(int inCount)
		{
			mCoinsCount = inCount;
			mIsDataUpdated = true;
		}

		public void SetCashCount(int inCount)
		{
			mCashCount = inCount;
			mIsDataUpdated = true;
		}

		public void SetGoodiesCount(int inCount)
		{
			mGoodiesCount = inCount;
			mIsDataUpdated = true;
		}

		/// <summary>
		/// The goodies limit; with inWithRaises the raises the player has earned (garden
		/// restaurant, catering unlock, Facebook friends) are added.
		/// </summary>
		public int GetMaxLimitOfGoodies(bool inWithRaises)
		{
			// Example: base 30 with the garden raise 5 and the friends raise 10 gives 45; with
			// inWithRaises false it stays 30, whatever flags are set.
			int limit = mMaxLimitOfGoodies;
			if (inWithRaises)
			{
				SCGameVariablesConfigManager variables = SCGameVariablesConfigManager.Instance();
				if (mUseGardenRestGoodiesMaxLimit)
				{
					limit += variables.GetGardenRestaurantGoodiesIncreamentLimit();
				}
				if (mUseCaterUnlkGodyMaxLimit)
				{
					limit += variables.GetCateringUnlockGoodiesIncreamentLimit();
				}
				if (mUseFBFriendAddGodyMaxLimit)
				{
					limit += variables.GetFBFrdAddGoodiesIncreamentLimit();
				}
			}
			return limit;
		}

		public void SetMaxLimitOfGoodies(int inLimit)
		{
			mMaxLimitOfGoodies = inLimit;
			mIsDataUpdated = true;
		}

		/// <summary>
		/// The next coin loss animates this amount rather than the amount lost.
		/// </summary>
		public void SaveCoinsCountForAnimation()
		{
			mTempCoinsCountForAnimation = mCoinsCount;
		}

		public void SaveGoodiesCountForAnimation()
		{
			mTempGoodiesCountForAnimation = mGoodiesCount;
		}

		public int GetChefHats(int inChefHatsId)
		{
			int count;
			// An id without an entry reads as 0 and no entry is added.
			return mChefHats.TryGetValue(inChefHatsId, out count) ? count : 0;
		}

		public void AddChefHats(int inChefHatsId, int inCount)
		{
			// Zero or negative counts change nothing and leave the flag as it was.
			if (inCount > 0)
			{
				mChefHats[inChefHatsId] = GetChefHats(inChefHatsId) + inCount;
				mIsDataUpdated = true;
			}
		}

		/// <summary>
		/// Spends at most what the player has.
		/// </summary>
		public void SpendChefHats(int inChefHatsId, int inCount)
		{
			if (inCount > 0)
			{
				// Clamped to what is held. Holding 3 and spending 5 gives spent 3, leaving 0. An
				// unknown id leaves an entry of 0.
				int spent = Math.Min(GetChefHats(inChefHatsId), inCount);
				mChefHats[inChefHatsId] = GetChefHats(inChefHatsId) - spent;
				mIsDataUpdated = true;
				// The chef hats panel counts the spent hats down, as the top bar does the coins.
				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				// With no interface scene the hats are still taken, and only the animation is
				// skipped. The animation shows the amount actually spent, not the amount asked.
				if (userInterfaceScene != null)
				{
					userInterfaceScene.ShowChefHatsUpdateAnimation((int)ChefHatsUpdateOperation.eOperationReduce, inChefHatsId, spent);
				}
			}
		}

		/// <summary>
		/// Takes collectibles of the item's kind, never below zero.
		/// </summary>
		public void UseCollectibleItem(uint inItemType, int inCount)
		{
			int have = GetCountForCollectibleItem(inItemType);
			// Example: with 4 held and inCount 6, -4 is added, leaving 0. A negative inCount
			// becomes 0, so nothing is taken.
			AddToCollectibleItemCount(inItemType, -Math.Min(have, Math.Max(0, inCount)));
		}

		/// <summary>
		/// Collectibles are kept only by the player's own profile; a visit changes none.
		/// </summary>
		public void UpdateCollectiblesFromFriendVisit()
		{
			mIsDataUpdated = true;
		}
		#endregion

		#region Time
		/// <summary>
		/// Called as the map updates: on a new local day the lists of friends and helpers sent
		/// a gift today start empty. (Goodies refill in SCUserStateManager.UpdateGoodies.)
		/// </summary>
		public void UpdateUserDetails(float inDelta)
		{
			double now = SCGameTimeManager.Instance().GetCurrentTime();
			// Days are compared in local time. mGiftListDay starts at 0, so the first call on a
			// fresh profile normally clears the lists and stores today.
			if (!SCUtilities.IsSameDay(SCUtilities.GetLocalTime(mGiftListDay), SCUtilities.GetLocalTime(now)))
			{
				mGiftSentFriendIds.Clear();
				mGiftSentHelperIds.Clear();
				mGiftListDay = now;
				mIsDataUpdated = true;
			}
		}

		public void SetGoodiesRefillStartTime(double inTime)
		{
			mGoodiesRefillStartTime = inTime;
		}

		public void SetCashCreditAsGiftTime(double inTime)
		{
			mLastCashCreditAsGiftTime = inTime;
			mIsDataUpdated = true;
		}

		/// <summary>
		/// Whole days since the first start of the game.
		/// </summary>
		public int GetDaysSinceInstall()
		{
			// A start time of 0 or less means no start was recorded, and 0 days are reported.
			if (mGameStartTime <= 0)
			{
				return 0;
			}
			// The clamp turns a start time later than the current time into 0 days instead of a
			// negative count.
			return Math.Max(0, SCUtilities.GetDayDifference(mGameStartTime, SCGameTimeManager.Instance().GetCurrentTime()));
		}

		/// <summary>
		/// Whole days since the last purchase, -1 without one.
		/// </summary>
		public int GetDaysSinceLastInappPurchase()
		{
			// Both the bought flag and a positive time are needed; -1 keeps "never bought" apart
			// from 0, a purchase made today.
			if (!mHasMadeInApp || mLastInAppTime <= 0)
			{
				return -1;
			}
			return Math.Max(0, SCUtilities.GetDayDifference(mLastInAppTime, SCGameTimeManager.Instance().GetCurrentTime()));
		}
		#endregion

		#region Purchases and ads
		public bool HasMadeInApp() { return mHasMadeInApp; }
		public int GetInAppPurchaseNumber() { return mInAppPurchaseNumber; }
		public void SetInAppPurchaseNumber(int inNumber) { mInAppPurchaseNumber = inNumber; mIsDataUpdated = true; }
		public bool GetShowChartboosAds() { return mShowChartboostAds; }
		public void SetShowChartboostAds(bool inShow) { mShowChartboostAds = inShow; }

		/// <summary>
		/// Records a verified purchase: its cost and time, the running total, and that the
		/// player has bought. With inNotifyServer the profile is marked for the next save.
		/// </summary>
		public void SyncInAppPurchaseDetails(string inOfferStoreId, double inCost, bool inNotifyServer)
		{
			// The cost is narrowed to float and added to the running total, so repeated calls for
			// one purchase count it again each time.
			mCostOfLastInApp = (float)inCost;
			mTotalCostOfAllInApp += (float)inCost;
			mLastInAppTime = SCGameTimeManager.Instance().GetCurrentTime();
			SetHasMadeInApp(true);
			// Without inNotifyServer this method leaves the flag as it was, though the fields
			// above have changed.
			if (inNotifyServer)
			{
				mIsDataUpdated = true;
			}
		}

		// Bought currencies wait here until the collect dialog credits them.
		public int GetInAppPurchasedCoins() { return mInAppPurchasedCoins; }
		public int GetInAppPurchasedCash() { return mInAppPurchasedCash; }
		public int GetInAppPurchasedGoodies() { return mInAppPurchasedGoodies; }
		/// <summary>
		/// These add to pending amounts without raising the flag. The pending amounts are not among
		/// the values SaveScoreInfoToJSONWriter writes.
		/// </summary>
		public void AddToInAppPurchasedCoins(int inCount) { mInAppPurchasedCoins += inCount; }
		public void AddToInAppPurchasedCash(int inCount) { mInAppPurchasedCash += inCount; }
		public void AddToInAppPurchasedGoodies(int inCount) { mInAppPurchasedGoodies += inCount; }

		public void CreditInAppPurchasedCoins()
		{
			// The pending amount is zeroed after crediting, so a second call credits 0.
			AddToCoinsCount(mInAppPurchasedCoins);
			mInAppPurchasedCoins = 0;
		}

		public void CreditInAppPurchasedCash()
		{
			AddToCashCount(mInAppPurchasedCash);
			mInAppPurchasedCash = 0;
		}

		public void CreditInAppPurchasedGoodies()
		{
			// Bought goodies go to the purchased goodies count, not to mGoodiesCount.
			AddToPurchasedGoodies(mInAppPurchasedGoodies);
			mInAppPurchasedGoodies = 0;
		}

		public void SetCanRateThisApp(bool inCanRate) { mCanRateThisApp = inCanRate; mIsDataUpdated = true; }
		public bool GetCanRateThisApp() { return mCanRateThisApp; }
		public bool HasPlayerAcceptedPrivaryPolicy() { return mHasAcceptedPrivacyPolicy; }
		public string GetLastEventTriggered() { return mLastEventTriggered; }
		public void SetLastEventTriggered(string inEventName) { mLastEventTriggered = inEventName; }

		/// <summary>
		/// The player's VIP level: the number of purchases made.
		/// </summary>
		public int GetVIPLevel()
		{
			return mInAppPurchaseNumber;
		}

		public SCUserNativeAdInfo GetUserNativeAdInfoWithId(int inId)
		{
			SCUserNativeAdInfo info;
			// Made on first lookup without raising the flag.
			if (!mUserNativeAdInfos.TryGetValue(inId, out info))
			{
				info = new SCUserNativeAdInfo();
				mUserNativeAdInfos.Add(inId, info);
			}
			return info;
		}

		public List<SCUserNativeAdInfo> GetUserNativeAdInfos()
		{
			// A new list, so adding or removing here leaves the map alone; the info objects in it
			// are the same ones the map holds.
			return new List<SCUserNativeAdInfo>(mUserNativeAdInfos.Values);
		}
		#endregion

		#region Offers and booster packs
		public SCOfferStore GetInAppOfferInfo() { return mInAppOfferInfo; }
		/// <summary>
		/// Only one store offer is kept: adding replaces the previous one and removing sets it to
		/// null.
		/// </summary>
		public void AddInAppOfferInfo(SCOfferStore inOffer) { mInAppOfferInfo = inOffer; mIsDataUpdated = true; }
		public void RemoveInAppOfferInfo() { mInAppOfferInfo = null; mIsDataUpdated = true; }
		public Dictionary<string, double> GetOfferPackStartTimeList() { return mOfferPackStartTimes; }
		public bool HasStartedShowingOfferWithId(string inPackId) { return mOfferPackStartTimes.ContainsKey(inPackId); }

		/// <summary>
		/// Adds the item unless the list has it; true when it was added.
		/// </summary>
		private static bool AddNew<T>(List<T> inList, T inItem)
		{
			// Contains uses the type's default equality and scans the list. The result lets
			// callers raise the flag only when something was added.
			if (inList.Contains(inItem))
			{
				return false;
			}
			inList.Add(inItem);
			return true;
		}

		public void AddOfferPackStartTimeWithId(string inPackId, double inTime)
		{
			// A new time replaces the old one, while the shown list gains the id only once.
			mOfferPackStartTimes[inPackId] = inTime;
			AddNew(mShownOfferPackIds, inPackId);
			mIsDataUpdated = true;
		}

		public void RemoveOfferPackStartTimeWithId(string inPackId)
		{
			// The shown list keeps the id, so the pack still counts as shown.
			mOfferPackStartTimes.Remove(inPackId);
			mIsDataUpdated = true;
		}

		/// <summary>
		/// When the offer started showing, 0 when it has not.
		/// </summary>
		public double GetOfferStartTimeWithId(string inPackId)
		{
			double time;
			// A return of 0 means the pack has not started showing.
			return mOfferPackStartTimes.TryGetValue(inPackId, out time) ? time : 0;
		}

		public bool HasShownOfferPackWithId(string inPackId) { return mShownOfferPackIds.Contains(inPackId); }
		public bool IsViewdOfferPackWithId(string inPackId) { return mViewedOfferPackIds.Contains(inPackId); }

		public void AddViewedOfferPackWithId(string inPackId)
		{
			AddNew(mViewedOfferPackIds, inPackId);
		}

		public void AddCompletedOfferPackWithId(string inPackId)
		{
			// Completing moves the id from viewed to completed; an id that was never viewed is
			// simply added.
			AddNew(mCompletedOfferPackIds, inPackId);
			mViewedOfferPackIds.Remove(inPackId);
			mIsDataUpdated = true;
		}

		public void RemoveCompletedOfferPackWithId(string inPackId)
		{
			// Dropping the id from the shown list as well lets HasShownOfferPackWithId report
			// false again.
			mCompletedOfferPackIds.Remove(inPackId);
			mShownOfferPackIds.Remove(inPackId);
			mIsDataUpdated = true;
		}

		/// <summary>
		/// Drops the start times of completed offers, so that they no longer count as showing.
		/// </summary>
		public void UpdateCompletedOffers()
		{
			// Removing an absent key does nothing, and the completed list itself is kept, so
			// repeated calls are harmless. No flag is raised.
			foreach (string packId in mCompletedOfferPackIds)
			{
				mOfferPackStartTimes.Remove(packId);
			}
		}

		public bool IsShowingAnyOfferPack()
		{
			// A timed pack or the single store offer is enough.
			return mOfferPackStartTimes.Count > 0 || mInAppOfferInfo != null;
		}

		public SCUserBoosterPackInfo GetCurrentBoosterPackInfo() { return mBoosterPackInfo; }
		public bool HasShownBoosterPack(int inId) { return mShownBoosterPackIds.Contains(inId); }
		public bool IsViewedBoosterPack(int inId) { return mViewedBoosterPackIds.Contains(inId); }

		public void AddShownBoosterPack(int inId)
		{
			// The OR only ever raises the flag. Adding an id already shown gives false and leaves
			// an earlier raise in place.
			mIsDataUpdated |= AddNew(mShownBoosterPackIds, inId);
		}

		public void AddViewedBoosterPack(int inId)
		{
			AddNew(mViewedBoosterPackIds, inId);
		}

		/// <summary>
		/// Lets go of the current booster pack once it can no longer be shown: an empty one takes
		/// its place, for CheckAndShowBoosterPack to load the next pack into.
		/// </summary>
		public void UpdateShownBoosterPacks()
		{
			// Example: a pack whose display time ended unbought is replaced. A bought pack stays
			// until its active duration ends, and an empty pack (id 0) is left alone.
			if (mBoosterPackInfo.GetId() > 0 && !mBoosterPackInfo.CanDisplay() && !mBoosterPackInfo.IsActive())
			{
				mBoosterPackInfo = new SCUserBoosterPackInfo();
				mIsDataUpdated = true;
			}
		}
		#endregion

		#region Daily bonus and rewards
		/// <summary>
		/// A bonus is there to show while the day's is not collected, or once a new local day has
		/// come since the last login day (the day check then rearms it).
		/// </summary>
		public bool CanShowDailyLoginBonus()
		{
			// Even when the day's bonus is credited, any status other than 1 from the login bonus
			// manager for the last login time against local now makes it showable.
			double now = SCUtilities.GetLocalTime(SCGameTimeManager.Instance().GetCurrentTime());
			return !mIsDailyBonusCredited || SCLoginBonusManager.Instance.CheckLoginDayStatus(mDailyBonusLoginTime, now) != 1;
		}

		public void SetDailyBonusCredited(bool inCredited) { mIsDailyBonusCredited = inCredited; mIsDataUpdated = true; }
		public void SetDailyBonusLoginTime(double inTime) { mDailyBonusLoginTime = inTime; mIsDataUpdated = true; }
		public void SetDailyBonusConsecutiveLoginCount(int inCount) { mConsecutiveLoginCount = inCount; mIsDataUpdated = true; }
		public void SetIsDailyBonusRandomGiftTapped(bool inTapped) { mIsDailyBonusRandomGiftTapped = inTapped; mIsDataUpdated = true; }
		public bool GetHasShownLoginBonusText() { return mHasShownLoginBonusText; }
		public void SetHasShownLoginBonusText(bool inShown) { mHasShownLoginBonusText = inShown; }
		public bool GetHasShownFBLoginBonusText() { return mHasShownFBLoginBonusText; }
		public void SetHasShownFBLoginBonusText(bool inShown) { mHasShownFBLoginBonusText = inShown; }

		/// <summary>
		/// The login bonus text for Facebook shows again while the player is not logged in.
		/// </summary>
		public void CheckifCanShowFBLoginBonus()
		{
			if (!mIsLoggedInToFB)
			{
				mHasShownFBLoginBonusText = false;
			}
		}

		/// <summary>
		/// The counts of each item handed out from a distribution group, kept so that draws can
		/// be balanced.
		/// </summary>
		public SCDistributionInfo GetDistributionInfoWithGroupId(int inGroupId)
		{
			SCDistributionInfo info;
			// Made on first lookup without raising the flag.
			if (!mDistributionInfos.TryGetValue(inGroupId, out info))
			{
				info = new SCDistributionInfo();
				mDistributionInfos.Add(inGroupId, info);
			}
			return info;
		}

		/// <summary>
		/// Draws an item id from the distribution's percentages (among inEligibleIds when given);
		/// 0 when nothing can be drawn.
		/// </summary>
		public int GetRewardItemId(SCProbabilityDistributionInfo inDistribution, List<int> inEligibleIds = null)
		{
			// Example: weights {5:30, 8:70, 9:0} with no filter give a total of 100. A roll of 45
			// stays at 15 after id 5 and goes to -55 at id 8, so 8 is drawn. Negative weights
			// count as 0, and a filter of {8,9} makes the total 70.
			if (inDistribution == null)
			{
				return 0;
			}
			int total = 0;
			foreach (KeyValuePair<int, int> pair in inDistribution.GetItemPercents())
			{
				if (inEligibleIds == null || inEligibleIds.Contains(pair.Key))
				{
					total += Math.Max(0, pair.Value);
				}
			}
			if (total <= 0)
			{
				return 0;
			}
			// UnityEngine.Random.Range with ints excludes the upper bound, so the roll is 0 to
			// total - 1 and the walk below always ends below zero on an item that was counted.
			int roll = UnityEngine.Random.Range(0, total);
			foreach (KeyValuePair<int, int> pair in inDistribution.GetItemPercents())
			{
				// The walk must use the same filter and the same order as the total loop for the
				// weights to line up with the roll.
				if (inEligibleIds == null || inEligibleIds.Contains(pair.Key))
				{
					roll -= Math.Max(0, pair.Value);
					if (roll < 0)
					{
						return pair.Key;
					}
				}
			}
			// Not reached while both passes see the same weights, since the roll is below the
			// total.
			return 0;
		}

		/// <summary>
		/// The player's draw from the chef hats reward that the probability info names (its items
		/// in the chf_hat_infs bundle): a copy of one of them, the kind of hat (id) and its amount;
		/// null when the reward has none.
		/// </summary>
		public SCRewardItemInfo GetChefHatsRewardItemInfo(SCRewardProbabilityInfo inProbability)
		{
			// A null probability, an unknown reward id or a reward without items all give null.
			SCRewardInfo reward = (inProbability != null) ? SCChefHatsConfigManager.Instance.GetChefHatsRewardInfoWithId(inProbability.GetRewardId()) : null;
			if (reward == null || reward.GetRewardItemInfos().Count == 0)
			{
				return null;
			}
			List<SCRewardItemInfo> items = reward.GetRewardItemInfos();
			SCRewardItemInfo info = new SCRewardItemInfo();
			// A copy is made so that setting the type below leaves the config's item unchanged;
			// each item is equally likely.
			info.LoadFromInfo(items[UnityEngine.Random.Range(0, items.Count)]);
			info.SetType((int)SCCurrencyType.eSCCurrencyChefHats);
			return info;
		}

		public bool HasClaimedSpecialReward(int inRewardId) { return mClaimedSpecialRewardIds.Contains(inRewardId); }

		public void AddClaimedSpecialRewardId(int inRewardId)
		{
			mIsDataUpdated |= AddNew(mClaimedSpecialRewardIds, inRewardId);
		}
		#endregion

		#region Social
		public bool GetIsLoggedInToFB() { return mIsLoggedInToFB; }
		public void SetIsLoggedInToFB(bool inLoggedIn) { mIsLoggedInToFB = inLoggedIn; mIsDataUpdated = true; }
		/// <summary>
		/// True once the profile's social info holds a non-empty id.
		/// </summary>
		public bool isSavedFacebookID() { return !string.IsNullOrEmpty(mUserFacebookInfo.mFaceBookID); }

		public void SetUserFacebookInfo(SCUserFaceBookInfo inInfo)
		{
			mUserFacebookInfo = inInfo;
			mIsDataUpdated = true;
		}

		public bool HasShownRestaurantLikeDialog() { return mHasShownRestaurantLikeDialog; }
		public void SetHasShownRestaurantLikeDialog(bool inShown) { mHasShownRestaurantLikeDialog = inShown; }
		public bool GetWasFBShareBtnActive() { return mWasFBShareBtnActive; }
		public void SetWasFBShareBtnActive(bool inActive) { mWasFBShareBtnActive = inActive; }

		/// <summary>
		/// A friend gets one gift a day: the id must not be in today's sent list.
		/// </summary>
		public bool CanSendGiftToFriendId(string inFriendId)
		{
			// An empty or null id can never be sent a gift.
			return !string.IsNullOrEmpty(inFriendId) && !mGiftSentFriendIds.Contains(inFriendId);
		}

		public void AddFriendIdToGiftSentList(string inFriendId)
		{
			mIsDataUpdated |= AddNew(mGiftSentFriendIds, inFriendId);
		}

		public bool IsHelperIdExistInGiftSentList(string inHelperId) { return mGiftSentHelperIds.Contains(inHelperId); }

		public void AddHelperIdToGiftSentList(string inHelperId)
		{
			mIsDataUpdated |= AddNew(mGiftSentHelperIds, inHelperId);
		}

		public void AddFriendRequestIdToList(string inRequestId)
		{
			AddNew(mFriendRequestIds, inRequestId);
		}

		public SCRandomGiftInfo GetSocialRandomGiftInfo(string inGiftId)
		{
			SCRandomGiftInfo info;
			// A null id is looked up as the empty string, because Dictionary keys cannot be null.
			// An unknown id gives null.
			mSocialRandomGiftInfos.TryGetValue(inGiftId ?? string.Empty, out info);
			return info;
		}

		public void AddSocialRandomGiftInfo(SCRandomGiftInfo inInfo)
		{
			if (inInfo != null)
			{
				// Keyed by the gift's own id, so a gift with the same id replaces the stored one.
				mSocialRandomGiftInfos[inInfo.GetID()] = inInfo;
				mIsDataUpdated = true;
			}
		}

		public void RemoveSocialRandomGiftInfo(string inGiftId)
		{
			if (mSocialRandomGiftInfos.Remove(inGiftId ?? string.Empty))
			{
				mIsDataUpdated = true;
			}
		}

		/// <summary>
		/// The live list, not a copy; changes made by callers change the profile.
		/// </summary>
		public List<SCRequestHelperInfo> GetRequestHelperInfo() { return mRequestHelperInfos; }

		/// <summary>
		/// Remembers who served a help request, newest first, once per helper.
		/// </summary>
		public void AddToRequestHelperInfo(SCHelpRequest inRequest)
		{
			// A request nobody served is ignored.
			if (inRequest == null || string.IsNullOrEmpty(inRequest.mServedFriendId))
			{
				return;
			}
			// Any earlier entry for the helper is removed before the new one goes to the front.
			// Example: [B, A] with A serving again becomes [A, B].
			mRequestHelperInfos.RemoveAll(info => info.GetHelperID() == inRequest.mServedFriendId);
			mRequestHelperInfos.Insert(0, new SCRequestHelperInfo(inRequest.mServedFriendId, inRequest.mServedFriendName, inRequest.mLvl, inRequest.mStar));
			mIsDataUpdated = true;
		}

		/// <summary>
		/// Keeps as many helpers as the daily help request limit allows.
		/// </summary>
		public void RemoveExcessHelperInfo()
		{
			// The limit is at least 1 even if the config gives 0 or less. Example: limit 3 with 5
			// entries keeps the newest 3 at the front and drops the last 2.
			int limit = Math.Max(1, SCGameVariablesConfigManager.Instance().GetMaxHelpRequestPerDay());
			if (mRequestHelperInfos.Count > limit)
			{
				mRequestHelperInfos.RemoveRange(limit, mRequestHelperInfos.Count - limit);
			}
		}
		#endregion

		#region Features
		public bool GetCanShowCaterTruckBtn() { return mCanShowCaterTruckBtn; }
		public void SetCanShowCaterTruckBtn(bool inShow) { mCanShowCaterTruckBtn = inShow; }
		public bool GetShouldShowCommunityTruckBtn() { return mShouldShowCommunityTruckBtn; }
		public void SetShouldShowCommunityTruckBtn(bool inShow) { mShouldShowCommunityTruckBtn = inShow; }
		public void SetOrderNowBreakStartTime(double inTime) { mOrderNowBreakStartTime = inTime; mIsDataUpdated = true; }
		public void SetOrderNowState(int inState) { mOrderNowState = inState; mIsDataUpdated = true; }
		public void SetOrderedItem(int inItemId) { mOrderedItem = inItemId; mIsDataUpdated = true; }
		public void SetChefStoreSpentAmountForPlot(int inAmount) { mChefStoreSpentAmountForPlot = inAmount; mIsDataUpdated = true; }

		/// <summary>
		/// The order-now free services the player's luxury subscription grants today: the free
		/// service count while a subscription runs, none otherwise.
		/// </summary>
		public int GetPILJoeFreeServiceCount()
		{
			// The stored count is still kept while no subscription runs; it is only reported as 0.
			return SCPlayInLuxuryManager.Instance().IsSubscriptionActive() ? mFreeServiceCount : 0;
		}

		public bool IsCuisinIntroShownForId(uint inId) { return mShownCuisineIntroIds.Contains(inId); }

		public void CuisineIntroDialogClosedFor(uint inId)
		{
			mIsDataUpdated |= AddNew(mShownCuisineIntroIds, inId);
		}

		public bool HasGotSpecialEventDecorWithId(int inDecorId) { return mSpecialEventDecorLevels.ContainsKey(inDecorId); }

		/// <summary>
		/// Records a special event decoration as won at the player's level, which then serves as
		/// its unlock level.
		/// </summary>
		public void AddSpecialEventDecorId(int inDecorId)
		{
			// The first win fixes the level; later wins of the same decoration leave it unchanged.
			if (!mSpecialEventDecorLevels.ContainsKey(inDecorId))
			{
				mSpecialEventDecorLevels.Add(inDecorId, (int)mLevelNumber);
				mIsDataUpdated = true;
			}
		}

		public int GetSpecialEventDecorLevelForId(int inDecorId)
		{
			int level;
			// A decoration not won reads as level 0.
			return mSpecialEventDecorLevels.TryGetValue(inDecorId, out level) ? level : 0;
		}

		public void AddSpecialEventGoalId(int inEventId, double inTime)
		{
			mSpecialEventGoalIds[inEventId] = inTime;
			mIsDataUpdated = true;
		}

		public void AddDailyChallengeGoalId(int inEventId, double inTime)
		{
			mDailyChallengeGoalIds[inEventId] = inTime;
			mIsDataUpdated = true;
		}

		public SCUserEventInfo GetUserEventInfo(int inEventId)
		{
			SCUserEventInfo info;
			// Made on first lookup without raising the flag; the FB reward infos below work alike.
			if (!mUserEventInfos.TryGetValue(inEventId, out info))
			{
				info = new SCUserEventInfo(inEventId);
				mUserEventInfos.Add(inEventId, info);
			}
			return info;
		}

		public SCUserFBRewardInfo GetUserFBRewardInfoWithId(int inRewardId)
		{
			SCUserFBRewardInfo info;
			if (!mUserFBRewardInfos.TryGetValue(inRewardId, out info))
			{
				info = new SCUserFBRewardInfo();
				mUserFBRewardInfos.Add(inRewardId, info);
			}
			return info;
		}

		/// <summary>
		/// The chef store's slots hold what the player sells and buys; the profile only marks
		/// itself changed so that the next save carries them.
		/// </summary>
		public void UpdateChefStorePurchaseInfo(SCFoodTruckItemInfo inInfo)
		{
			// The info passed in is not read; only the flag is raised.
			mIsDataUpdated = true;
		}

		public void UpdateChefStoreSellInfo(SCChefStoreSlotInfo inInfo)
		{
			mIsDataUpdated = true;
		}
		#endregion

		#region Achievements
		public SCUserAchievementInfo GetUserAchievementInfoWithId(string inId)
		{
			SCUserAchievementInfo info;
			// A new id gets an entry with value 0 and no reward; the entry then stays and is
			// written by the next save.
			if (!mUserAchievementInfos.TryGetValue(inId, out info))
			{
				info = new SCUserAchievementInfo(inId);
				mUserAchievementInfos.Add(inId, info);
			}
			return info;
		}

		public List<SCUserAchievementInfo> GetUserAchievementInfos()
		{
			return new List<SCUserAchievementInfo>(mUserAchievementInfos.Values);
		}

		/// <summary>
		/// Whether some completed achievement's reward is still to be collected.
		/// </summary>
		public bool DoesAchievementRewardExist()
		{
			// IsCompleted checks the game center config, so ids the config does not hold never
			// count here.
			foreach (SCUserAchievementInfo info in mUserAchievementInfos.Values)
			{
				if (info.IsCompleted() && !info.HasRewarded())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A group is complete when the player has been rewarded for every achievement the game
		/// center config lists in it.
		/// </summary>
		public bool IsAchievementGroupCompleted(int inGroupId)
		{
			List<SCAchievementInfo> group;
			// An unknown group or a group without achievements is not complete.
			if (!SCGameCenterConfig.Instance.GetAchievementGroupInfos().TryGetValue(inGroupId, out group) || group.Count == 0)
			{
				return false;
			}
			foreach (SCAchievementInfo info in group)
			{
				// Looking up through GetUserAchievementInfoWithId adds an entry for each
				// achievement of the group not seen before.
				if (!GetUserAchievementInfoWithId(info.GetId()).HasRewarded())
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// A like of the restaurant counts one step of each In Vogue achievement.
		/// </summary>
		public void PostInVogueAchievements()
		{
			// Each of the three achievements is posted one step per call.
			SCGameCenterAcheivementTracker tracker = SCGameCenterAcheivementTracker.Instance;
			tracker.PostAchievementWithIdentifier(SCGameCenterHeader.kGCInVogue_I, 1);
			tracker.PostAchievementWithIdentifier(SCGameCenterHeader.kGCInVogue_II, 1);
			tracker.PostAchievementWithIdentifier(SCGameCenterHeader.kGCInVogue_III, 1);
		}
		#endregion

		#region Star-up
		/// <summary>
		/// Keeps what the player has when a star-up goal starts: placed tables and friends.
		/// </summary>
		public void SaveCurrentStateForStarUp()
		{
			// Decorative objects of subtype 1 are collected; RemoveNonPurchasedItems then narrows
			// the list in place through the ref, and the remaining count is kept.
			List<SCGameObject> tables = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1);
			SCGameObjectManager.Instance.RemoveNonPurchasedItems(ref tables);
			mStarUpState.mInstalledTableCount = tables.Count;
			mStarUpState.mAddedFriendCount = mFacebookFriendCount;
			mIsDataUpdated = true;
			// Goals are recounted right away, so the new snapshot is reflected at once.
			UpdatedStarUpGoals();
		}

		/// <summary>
		/// Counts the goals of the star rating and those reached, which the top bar shows. When all
		/// are reached and the config has a next rating, the rating goes up and the star-up scene
		/// shows it; the goals of the new rating count from when that scene closes.
		/// </summary>
		public void UpdatedStarUpGoals()
		{
			// Goals are those of the current rating, each carrying its own completion flag.
			List<SCStarGoalInfo> goals = SCStarUpGoalDialog.GetGoalsFor((int)mStarRating);
			mStarUpGoalCount = goals.Count;
			mStarUpCompletedGoalCount = goals.FindAll(goal => goal.mIsGoalComplete).Count;
			// The top bar is refreshed on every call, before any rise of the rating.
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateTopMenuDecorValues();
			// Example: at rating 2 with 4 of 4 goals done and a rating 3 in the config, the rating
			// becomes 3 and the scene shows. While that scene is open, a further call cannot raise
			// the rating again.
			if (mStarUpGoalCount > 0 && mStarUpCompletedGoalCount == mStarUpGoalCount
				&& SCStarRatingConfigManager.Instance().GetStarRatingDetails(mStarRating + 1) != null
				&& !SCDialogManager.Instance.DoesDialogExists(SCTags.SC_TAG_STAR_UP_SCENE))
			{
				SetStarRating(mStarRating + 1);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStarUpScene();
			}
		}
		#endregion

		#region Fortune hut
		public int GetFortuneHutRewardId() { return mFortuneHutRewardId; }
		public void SetFortuneHutRewardId(int inId) { mFortuneHutRewardId = inId; mIsDataUpdated = true; }
		public double GetFortuneHutRewardGenerationTime() { return mFortuneHutRewardGenerationTime; }
		public void SetFortuneHutRewardGenerationTime(double inTime) { mFortuneHutRewardGenerationTime = inTime; mIsDataUpdated = true; }
		public int GetFortuneHutGuyAttireId() { return mFortuneHutGuyAttireId; }
		public void SetFortuneHutGuyAttireId(int inId) { mFortuneHutGuyAttireId = inId; mIsDataUpdated = true; }
		public bool HasShownFortuneHutIntroDialog() { return mHasShownFortuneHutIntroDialog; }
		public void SetFortuneHutIntroDialogShown(bool inShown) { mHasShownFortuneHutIntroDialog = inShown; mIsDataUpdated = true; }
		public List<SCRewardItemInfo> GetFortuneHutRewardItemInfos() { return mFortuneHutRewardItemInfos; }

		public void SetFortuneHutRewardItemInfos(List<SCRewardItemInfo> inInfos)
		{
			// Null becomes an empty list so that the lookups below can always search it.
			mFortuneHutRewardItemInfos = inInfos ?? new List<SCRewardItemInfo>();
			mIsDataUpdated = true;
		}

		/// <summary>
		/// The items already won (their state is not 0).
		/// </summary>
		public List<SCRewardItemInfo> GetSelectedFortuneHutRewardItemInfos()
		{
			// A new list; the item objects are shared with the profile.
			return mFortuneHutRewardItemInfos.FindAll(info => info.GetState() != 0);
		}

		/// <summary>
		/// The reward kinds among the items not yet won.
		/// </summary>
		public List<int> GetEligibleFortuneHutRewardItemTypes()
		{
			List<int> types = new List<int>();
			foreach (SCRewardItemInfo info in mFortuneHutRewardItemInfos)
			{
				// Each type is listed once, in order of first appearance. Example: unwon items of
				// types 2, 5, 2 give [2, 5].
				if (info.GetState() == 0 && !types.Contains(info.GetRewardType()))
				{
					types.Add(info.GetRewardType());
				}
			}
			return types;
		}

		public List<SCRewardItemInfo> GetEligibleFortuneHutRewardItemInfosWithType(int inRewardType)
		{
			return mFortuneHutRewardItemInfos.FindAll(info => info.GetState() == 0 && info.GetRewardType() == inRewardType);
		}

		/// <summary>
		/// Tries today, over all currencies.
		/// </summary>
		public int GetFortuneHutTrialCount()
		{
			// Sums the tries of all currencies; an empty map gives 0.
			int total = 0;
			foreach (int count in mFortuneHutTrialCounts.Values)
			{
				total += count;
			}
			return total;
		}

		public int GetFortuneHutTrialCount(int inCurrencyId)
		{
			int count;
			return mFortuneHutTrialCounts.TryGetValue(inCurrencyId, out count) ? count : 0;
		}

		public void SetFortuneHutTrialCount(int inCurrencyId, int inCount)
		{
			mFortuneHutTrialCounts[inCurrencyId] = inCount;
			mIsDataUpdated = true;
		}

		/// <summary>
		/// A new day starts the tries from zero.
		/// </summary>
		public void ClearPerDayTrialInfos()
		{
			// Clearing makes every currency read 0 tries through GetFortuneHutTrialCount.
			mFortuneHutTrialCounts.Clear();
			mIsDataUpdated = true;
		}
		#endregion

		#region Save and load
		/// <summary>
		/// Writes the profile under "u_score"; the values are the ones LoadSavedScoreInfo reads.
		/// </summary>
		public void SaveScoreInfoToJSONWriter(Dictionary<string, object> inWriter, bool inIsExpanding, double inCurrentTime)
		{
			// Collections are copied into the written map, so later changes to the profile do not
			// alter what was written.
			Dictionary<string, object> data = new Dictionary<string, object>();
			data["coins"] = mCoinsCount;
			data["cash"] = mCashCount;
			data["goodies"] = mGoodiesCount;
			data["purchased_goodies"] = mPurchasedGoodies;
			data["xp"] = mXPCount;
			data["level"] = mLevelNumber;
			data["star"] = mStarRating;
			data["decor"] = mDecorPoints;
			data["max_limit_of_goodies"] = mMaxLimitOfGoodies;
			data["rest_name"] = mRestaurantName;
			data["goodies_start_time"] = mGoodiesRefillStartTime;
			data["last_cash_cdt_time"] = mLastCashCreditAsGiftTime;
			data["game_start_time"] = mGameStartTime;
			data["has_made_inapp"] = mHasMadeInApp;
			data["inapp_count"] = mInAppPurchaseNumber;
			data["last_in_app_time"] = mLastInAppTime;
			data["cost_of_last_inapp"] = mCostOfLastInApp;
			data["total_cost_inapp"] = mTotalCostOfAllInApp;
			data["is_logged_in_fb"] = mIsLoggedInToFB;
			data["fb_friend_count"] = mFacebookFriendCount;
			data["daily_bonus_time"] = mDailyBonusLoginTime;
			data["daily_bonus_credited"] = mIsDailyBonusCredited;
			data["login_count"] = mConsecutiveLoginCount;
			data["can_rate"] = mCanRateThisApp;
			// Maps with number keys are rewritten with string keys, for LoadSavedScoreInfo to
			// parse back.
			data["chef_hats"] = ToStringKeys(mChefHats);
			data["collectibles"] = ToStringKeys(mCollectibleMap);
			// Collectible times are taken from the collectibles config, which LoadSavedScoreInfo
			// sets back with UpdateCollectibleTime.
			data["collectible_login_time"] = SCCollectiblesConfigManager.Instance().GetCollectibibleTime(SCCollectibleTasks.eSCCollectibleDailyLogin);
			data["collectible_visit_time"] = SCCollectiblesConfigManager.Instance().GetCollectibibleTime(SCCollectibleTasks.eSCCollectibleFriendVisiting);
			data["cuisine_intros"] = new List<uint>(mShownCuisineIntroIds);
			data["claimed_rewards"] = new List<int>(mClaimedSpecialRewardIds);
			data["offer_start_times"] = new Dictionary<string, double>(mOfferPackStartTimes);
			data["shown_offers"] = new List<string>(mShownOfferPackIds);
			data["completed_offers"] = new List<string>(mCompletedOfferPackIds);
			data["gift_sent_friends"] = new List<string>(mGiftSentFriendIds);
			data["gift_sent_helpers"] = new List<string>(mGiftSentHelperIds);
			data["gift_list_day"] = mGiftListDay;
			data["fh_reward_id"] = mFortuneHutRewardId;
			data["fh_generation_time"] = mFortuneHutRewardGenerationTime;
			data["fh_trials"] = ToStringKeys(mFortuneHutTrialCounts);
			Dictionary<string, object> achievements = new Dictionary<string, object>();
			foreach (SCUserAchievementInfo info in mUserAchievementInfos.Values)
			{
				// Each achievement is written as its value and reward flag under its id.
				achievements[info.GetId()] = new Dictionary<string, object> { { "value", info.GetValue() }, { "rewarded", info.HasRewarded() } };
			}
			data["achievements"] = achievements;
			inWriter["u_score"] = data;
			// Writing the map counts as the save: the profile is marked sent, the time passed in
			// becomes the token, and the changed flag is lowered.
			mIsSentToServer = true;
			mUpdateToken = inCurrentTime;
			mIsDataUpdated = false;
		}

		static Dictionary<string, object> ToStringKeys<K, V>(Dictionary<K, V> inMap)
		{
			Dictionary<string, object> map = new Dictionary<string, object>();
			foreach (KeyValuePair<K, V> pair in inMap)
			{
				// Keys are turned into text; values are stored as they are.
				map[Convert.ToString(pair.Key)] = pair.Value;
			}
			return map;
		}

		/// <summary>
		/// Reads what SaveScoreInfoToJSONWriter wrote; missing values keep their current ones.
		/// </summary>
		public void LoadSavedScoreInfo(Dictionary<string, object> inProfile)
		{
			// A missing profile, a missing key or a value that is not a map loads nothing and
			// leaves mIsLoaded as it was.
			Dictionary<string, object> data = (inProfile != null && inProfile.ContainsKey("u_score")) ? (inProfile["u_score"] as Dictionary<string, object>) : null;
			if (data == null)
			{
				return;
			}
			// Every read falls back to the current value, so a partial save keeps the rest of the
			// profile as it is.
			mCoinsCount = ReadInt(data, "coins", mCoinsCount);
			mCashCount = ReadInt(data, "cash", mCashCount);
			mGoodiesCount = ReadInt(data, "goodies", mGoodiesCount);
			mPurchasedGoodies = ReadInt(data, "purchased_goodies", mPurchasedGoodies);
			mXPCount = ReadInt(data, "xp", mXPCount);
			mLevelNumber = (uint)ReadInt(data, "level", (int)mLevelNumber);
			mStarRating = (uint)ReadInt(data, "star", (int)mStarRating);
			mDecorPoints = (uint)ReadInt(data, "decor", (int)mDecorPoints);
			mMaxLimitOfGoodies = ReadInt(data, "max_limit_of_goodies", mMaxLimitOfGoodies);
			mRestaurantName = data.ContainsKey("rest_name") ? Convert.ToString(data["rest_name"]) : mRestaurantName;
			mGoodiesRefillStartTime = ReadDouble(data, "goodies_start_time", mGoodiesRefillStartTime);
			mLastCashCreditAsGiftTime = ReadDouble(data, "last_cash_cdt_time", mLastCashCreditAsGiftTime);
			mGameStartTime = ReadDouble(data, "game_start_time", mGameStartTime);
			mHasMadeInApp = ReadBool(data, "has_made_inapp", mHasMadeInApp);
			mInAppPurchaseNumber = ReadInt(data, "inapp_count", mInAppPurchaseNumber);
			mLastInAppTime = ReadDouble(data, "last_in_app_time", mLastInAppTime);
			mCostOfLastInApp = (float)ReadDouble(data, "cost_of_last_inapp", mCostOfLastInApp);
			mTotalCostOfAllInApp = (float)ReadDouble(data, "total_cost_inapp", mTotalCostOfAllInApp);
			mIsLoggedInToFB = ReadBool(data, "is_logged_in_fb", mIsLoggedInToFB);
			mFacebookFriendCount = ReadInt(data, "fb_friend_count", mFacebookFriendCount);
			mDailyBonusLoginTime = ReadDouble(data, "daily_bonus_time", mDailyBonusLoginTime);
			mIsDailyBonusCredited = ReadBool(data, "daily_bonus_credited", mIsDailyBonusCredited);
			mConsecutiveLoginCount = ReadInt(data, "login_count", mConsecutiveLoginCount);
			mCanRateThisApp = ReadBool(data, "can_rate", mCanRateThisApp);
			// Saved entries are merged into the current map rather than replacing it; keys are
			// parsed back from their text form.
			foreach (KeyValuePair<string, object> pair in ReadMap(data, "chef_hats"))
			{
				mChefHats[Convert.ToInt32(pair.Key)] = Convert.ToInt32(pair.Value);
			}
			foreach (KeyValuePair<string, object> pair in ReadMap(data, "collectibles"))
			{
				mCollectibleMap[Convert.ToUInt32(pair.Key)] = pair.Value;
			}
			// A missing time is passed on as 0.
			SCCollectiblesConfigManager.Instance().UpdateCollectibleTime(SCCollectibleTasks.eSCCollectibleDailyLogin, ReadDouble(data, "collectible_login_time", 0));
			SCCollectiblesConfigManager.Instance().UpdateCollectibleTime(SCCollectibleTasks.eSCCollectibleFriendVisiting, ReadDouble(data, "collectible_visit_time", 0));
			// Going through CuisineIntroDialogClosedFor skips duplicates and raises the changed
			// flag for each id added, and the same holds for the claimed rewards below.
			foreach (object id in ReadList(data, "cuisine_intros"))
			{
				CuisineIntroDialogClosedFor(Convert.ToUInt32(id));
			}
			foreach (object id in ReadList(data, "claimed_rewards"))
			{
				AddClaimedSpecialRewardId(Convert.ToInt32(id));
			}
			foreach (KeyValuePair<string, object> pair in ReadMap(data, "offer_start_times"))
			{
				mOfferPackStartTimes[pair.Key] = Convert.ToDouble(pair.Value);
			}
			// These lists are appended to as read, after whatever they already hold.
			foreach (object id in ReadList(data, "shown_offers"))
			{
				mShownOfferPackIds.Add(Convert.ToString(id));
			}
			foreach (object id in ReadList(data, "completed_offers"))
			{
				mCompletedOfferPackIds.Add(Convert.ToString(id));
			}
			foreach (object id in ReadList(data, "gift_sent_friends"))
			{
				mGiftSentFriendIds.Add(Convert.ToString(id));
			}
			foreach (object id in ReadList(data, "gift_sent_helpers"))
			{
				mGiftSentHelperIds.Add(Convert.ToString(id));
			}
			mGiftListDay = ReadDouble(data, "gift_list_day", mGiftListDay);
			mFortuneHutRewardId = ReadInt(data, "fh_reward_id", mFortuneHutRewardId);
			mFortuneHutRewardGenerationTime = ReadDouble(data, "fh_generation_time", mFortuneHutRewardGenerationTime);
			foreach (KeyValuePair<string, object> pair in ReadMap(data, "fh_trials"))
			{
				mFortuneHutTrialCounts[Convert.ToInt32(pair.Key)] = Convert.ToInt32(pair.Value);
			}
			foreach (KeyValuePair<string, object> pair in ReadMap(data, "achievements"))
			{
				// Lookup creates the entry when needed; a missing value or flag loads as 0 or
				// false.
				SCUserAchievementInfo info = GetUserAchievementInfoWithId(pair.Key);
				info.SetValue(ReadInt(pair.Value as Dictionary<string, object>, "value", 0));
				info.SetRewarded(ReadBool(pair.Value as Dictionary<string, object>, "rewarded", false));
			}
			mIsLoaded = true;
		}

		/// <summary>
		/// Takes the server's copy of the profile ("u_details", as SaveScoreInfoToAuxJSONWriter
		/// sends it) where it is further along than the local one: more XP at the same level, or
		/// a higher level.
		/// </summary>
		public void LoadServerScoreInfo(Dictionary<string, object> inDocument)
		{
			// A missing document, a missing key or a value that is not a map changes nothing.
			Dictionary<string, object> data = (inDocument != null && inDocument.ContainsKey("u_details")) ? (inDocument["u_details"] as Dictionary<string, object>) : null;
			if (data == null)
			{
				return;
			}
			// A missing level or XP reads as 0, which never beats a local level of 1 or more.
			uint serverLevel = (uint)ReadInt(data, "level", 0);
			int serverXP = ReadInt(data, "xp", 0);
			// Example: locally level 5 with 200 XP. A server copy at 5 with 250 is taken; 5 with
			// 200 or 4 with 999 is kept out; 6 with 0 is taken.
			if (serverLevel < mLevelNumber || (serverLevel == mLevelNumber && serverXP <= mXPCount))
			{
				return;
			}
			mLevelNumber = serverLevel;
			mXPCount = serverXP;
			mCoinsCount = ReadInt(data, "coins", mCoinsCount);
			mCashCount = ReadInt(data, "cash", mCashCount);
			mGoodiesCount = ReadInt(data, "goodies", mGoodiesCount);
			mPurchasedGoodies = ReadInt(data, "purchased_goodies", mPurchasedGoodies);
			mStarRating = (uint)ReadInt(data, "star", (int)mStarRating);
			mDecorPoints = (uint)ReadInt(data, "decor", (int)mDecorPoints);
			mMaxLimitOfGoodies = ReadInt(data, "max_limit_of_goodies", mMaxLimitOfGoodies);
			mHasMadeInApp = ReadBool(data, "has_made_inapp", mHasMadeInApp);
			if (data.ContainsKey("rest_name_e"))
			{
				// The name is URL-decoded first and then Base64-decoded.
				mRestaurantName = SCUtilities.Base64Decode(SCUtilities.GetURLDecode(Convert.ToString(data["rest_name_e"])));
			}
			// The flag is raised so that the adopted values go out in the next save.
			mIsDataUpdated = true;
		}

		static int ReadInt(Dictionary<string, object> inData, string inKey, int inDefault)
		{
			// A null value counts as missing. Convert.ToInt32 accepts boxed numbers and numeric
			// text, and throws on text that is not a number.
			return (inData.ContainsKey(inKey) && inData[inKey] != null) ? Convert.ToInt32(inData[inKey]) : inDefault;
		}

		static double ReadDouble(Dictionary<string, object> inData, string inKey, double inDefault)
		{
			return (inData.ContainsKey(inKey) && inData[inKey] != null) ? Convert.ToDouble(inData[inKey]) : inDefault;
		}

		static bool ReadBool(Dictionary<string, object> inData, string inKey, bool inDefault)
		{
			return (inData.ContainsKey(inKey) && inData[inKey] != null) ? Convert.ToBoolean(inData[inKey]) : inDefault;
		}

		static Dictionary<string, object> ReadMap(Dictionary<string, object> inData, string inKey)
		{
			// A value that is not a map, or a missing key, gives an empty map so callers can loop
			// without checks.
			Dictionary<string, object> map = inData.ContainsKey(inKey) ? (inData[inKey] as Dictionary<string, object>) : null;
			return map ?? new Dictionary<string, object>();
		}

		static List<object> ReadList(Dictionary<string, object> inData, string inKey)
		{
			// Only a List<object> is read; any other kind of value gives an empty list.
			List<object> list = inData.ContainsKey(inKey) ? (inData[inKey] as List<object>) : null;
			return list ?? new List<object>();
		}
		#endregion
	}
}
