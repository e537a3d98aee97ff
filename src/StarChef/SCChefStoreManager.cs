/*
 * Keeps the player's chef store: a list of sale slots, the slot count saved with the game, and the
 * network requests that place, remove, fetch and buy items. Every request goes through
 * SCNetworkInterface with ChefStoreRequestDidComplete as its completion handler, which dispatches
 * on message type and status and then updates slot state. mUpdateTagets links a slot id, or the
 * key equal to the unlocked count for a full fetch, to an optional UI callback, and its entries
 * also act as in-flight guards. LoadSavedChefStoreInfo must run before any slot method because it
 * builds the slot list. SaveChefStoreInfo and UpdatedToServer form a token handshake for the saved
 * count, and each refresh ends by requesting purchaser Facebook images, which are attached to
 * slots by Facebook id.
 */
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;
namespace StarChef {
public class SCChefStoreManager
{
	/// <summary>
	/// Number of usable slots; slot entries sit in mSaleSlotInfos at the index equal to their slot
	/// id, so the list grows together with this count in LoadSavedChefStoreInfo and UnlockNextSlot.
	/// The same value is also the mUpdateTagets key for a full-store fetch, one past the last real
	/// slot id.
	/// </summary>
	private int mUnlockedSlotCount;
	private List<SCChefStoreSlotInfo> mSaleSlotInfos;
	private bool mIsDataLoaded;
	/// <summary>
	/// When non-empty, fetches ask for this user's store instead of the player's own, and loaded
	/// slots record it as their owner; empty means the player's own store.
	/// </summary>
	private string mFriendGameId;
	/// <summary>
	/// Pending UI callbacks keyed by slot id, plus the key mUnlockedSlotCount for a whole-store
	/// fetch. Most request methods refuse to start while their key is present, so an entry also
	/// works as an in-flight guard until a response handler removes it.
	/// </summary>
	private Dictionary<int,SCChefStoreUpdateTarget> mUpdateTagets;
	/// <summary>
	/// Set when the unlocked slot count changes and SaveChefStoreInfo has not yet written it.
	/// </summary>
	private bool mIsDataUpdated;
	/// <summary>
	/// Set once SaveChefStoreInfo has written the count, and cleared by UpdatedToServer when the
	/// matching token comes back; while it is set, every save writes the count again.
	/// </summary>
	private bool mIsSentToServer;
	/// <summary>
	/// Token of the last save that wrote the count; UpdatedToServer compares it after truncation to
	/// int.
	/// </summary>
	private double mUpdateToken;
	/// <summary>
	/// True while a purchaser image request is outstanding; a further request is deferred rather
	/// than overlapped.
	/// </summary>
	private bool mIsFetchingPurchaserImage;
	/// <summary>
	/// Records that slot data changed during an outstanding image request, so that request's result
	/// is thrown away and a new request is made.
	/// </summary>
	private bool mHasFreshListOfPurchaserImages;
	/// <summary>
	/// Sum of sale prices of purchases started in strict food truck mode and not yet settled by a
	/// reply; every subtraction clamps it at zero.
	/// </summary>
	private int mAllPendingItemsPriceCount;
	/// <summary>
	/// Time accumulated since the last poll or refresh, compared against the configured check
	/// duration in UpdateItems.
	/// </summary>
	private float mDeltaAccum;
	private static SCChefStoreManager instance;
	/// <summary>
	/// Created on first access; DeleteInstance resets this same object rather than discarding it.
	/// </summary>
	public static SCChefStoreManager Instance {
		get {
			if (SCChefStoreManager.instance == null) {
				SCChefStoreManager.instance = new SCChefStoreManager();
			}
			return SCChefStoreManager.instance;
		}
	}
	/// <summary>
	/// Starts with no slots; LoadSavedChefStoreInfo must run before slot queries, which index the
	/// list up to the unlocked count.
	/// </summary>
	public SCChefStoreManager()
	{
		this.mUnlockedSlotCount = 0;
		this.mSaleSlotInfos = new List<SCChefStoreSlotInfo>();
		this.mFriendGameId = string.Empty;
		this.mIsDataUpdated = false;
		this.mIsSentToServer = false;
		this.mIsDataLoaded = false;
		this.mIsFetchingPurchaserImage = false;
		this.mHasFreshListOfPurchaserImages = false;
		this.mAllPendingItemsPriceCount = 0;
		this.mDeltaAccum = 0f;
		this.mUpdateTagets = new Dictionary<int, SCChefStoreUpdateTarget>();
	}
	public int GetUnlockedSlotCount()
	{
		return this.mUnlockedSlotCount;
	}
	/// <summary>
	/// True while the slot count is either unsaved or saved but not yet confirmed, so callers can
	/// tell that the save handshake has not finished.
	/// </summary>
	public bool IsDataUpdated()
	{
		return this.mIsDataUpdated || this.mIsSentToServer;
	}
	public int GetAllPendingItemsPriceCount()
	{
		return this.mAllPendingItemsPriceCount;
	}
	/// <summary>
	/// Unregisters this manager from all network callbacks, then resets every field to its
	/// constructed value, which also lets LoadSavedChefStoreInfo build the slots again. A failure
	/// while unregistering is only logged, so the reset still runs.
	/// </summary>
	public void DeleteInstance()
	{
		try {
			SCNetworkInterface.Instance().RemoveAllSectorsForTarget(this);
		}
		catch (Exception ex) {
			DebugLog.Log("SCChefStoreManager DeleteInstance!" + ex.Message);
		}
		this.mUnlockedSlotCount = 0;
		this.mSaleSlotInfos.Clear();
		this.mFriendGameId = string.Empty;
		this.mIsDataUpdated = false;
		this.mIsSentToServer = false;
		this.mIsDataLoaded = false;
		this.mIsFetchingPurchaserImage = false;
		this.mHasFreshListOfPurchaserImages = false;
		this.mAllPendingItemsPriceCount = 0;
		this.mDeltaAccum = 0f;
		this.mUpdateTagets.Clear();
	}
	/// <summary>
	/// Builds the slot list once; later calls do nothing until DeleteInstance clears mIsDataLoaded.
	/// </summary>
	public void LoadSavedChefStoreInfo(Dictionary<string, object> inJsonValue)
	{
		if (!this.mIsDataLoaded) {
			if (inJsonValue != null && inJsonValue.ContainsKey("chef_store_details")) {
				Dictionary<string, object> dictionary = inJsonValue["chef_store_details"] as Dictionary<string, object>;
				if (dictionary.ContainsKey("unlocked_sale_slots")) {
					this.mUnlockedSlotCount = Convert.ToInt32(dictionary["unlocked_sale_slots"]);
				}
			}
			// A missing or zero saved count falls back to the configured initial count, and the
			// flag makes the next SaveChefStoreInfo write it; with no saved data and an initial
			// count of 2, slots 0 and 1 are created, both empty.
			if (this.mUnlockedSlotCount == 0) {
				this.mUnlockedSlotCount = SCChefStoreConfigManager.Instance.GetInitialUnlockedSlotCount();
				this.mIsDataUpdated = true;
			}
			// Each slot starts empty; its real contents arrive later through
			// LoadChefStoreInfoFrom.
			for (int i = 0; i < this.mUnlockedSlotCount; i++) {
				SCChefStoreSlotInfo sCChefStoreSlotInfo = new SCChefStoreSlotInfo();
				sCChefStoreSlotInfo.mSlotID = i;
				sCChefStoreSlotInfo.mItermID = 0;
				sCChefStoreSlotInfo.mSaleCount = 0;
				sCChefStoreSlotInfo.mSalePrice = 0;
				sCChefStoreSlotInfo.mSaleTime = 0;
				sCChefStoreSlotInfo.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty;
				sCChefStoreSlotInfo.mIsSentToServer = false;
				sCChefStoreSlotInfo.mCreditedCoins = 0;
				sCChefStoreSlotInfo.mUserId = string.Empty;
				sCChefStoreSlotInfo.mPurchasedUserId = string.Empty;
				sCChefStoreSlotInfo.mPurchasedUserName = string.Empty;
				sCChefStoreSlotInfo.mPurchasedFBId = string.Empty;
				sCChefStoreSlotInfo.mMongoId = string.Empty;
				sCChefStoreSlotInfo.mPurchasedFBImageRef = null;
				this.mSaleSlotInfos.Add(sCChefStoreSlotInfo);
			}
			this.mIsDataLoaded = true;
		}
	}
	/// <summary>
	/// Writes the slot count under chef_store_details when it has changed, when a previous write is
	/// unconfirmed, or always when inOnlyUpdated is false. A write moves the state from updated to
	/// sent and records inToken for UpdatedToServer.
	/// </summary>
	public void SaveChefStoreInfo(Dictionary<string, object> inWriter, bool inOnlyUpdated, double inToken)
	{
		Dictionary<string, int> dictionary = new Dictionary<string, int>();
		if (this.mIsDataUpdated || this.mIsSentToServer || !inOnlyUpdated) {
			dictionary.Add("unlocked_sale_slots", this.mUnlockedSlotCount);
			inWriter.Add("chef_store_details", dictionary);
			this.mIsDataUpdated = false;
			this.mIsSentToServer = true;
			this.mUpdateToken = inToken;
		}
	}
	/// <summary>
	/// Ends the save handshake only for the token of the last write. Both values are cut to int
	/// first, so 12.2 and 12.9 count as a match. A stale token leaves the flag set, so the next
	/// save writes again.
	/// </summary>
	public void UpdatedToServer(double inToken)
	{
		if (this.mIsSentToServer && (int)inToken == (int)this.mUpdateToken) {
			this.mIsSentToServer = false;
		}
	}
	/// <summary>
	/// Returns the index of the first empty unlocked slot, or -1 when all are in use; with slot
	/// states KeptForSale, Empty, Empty the result is 1.
	/// </summary>
	public int GetFreeSlotId()
	{
		int result = -1;
		for (int i = 0; i < this.mUnlockedSlotCount; i++) {
			SCChefStoreSlotInfo sCChefStoreSlotInfo = this.mSaleSlotInfos[i];
			if (sCChefStoreSlotInfo.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty) {
				result = i;
				break;
			}
		}
		return result;
	}
	/// <summary>
	/// Returns null for any id outside 0 to mUnlockedSlotCount - 1 instead of throwing.
	/// </summary>
	public SCChefStoreSlotInfo GetSaleSlotInfo(int inSlotId)
	{
		SCChefStoreSlotInfo result = null;
		if (inSlotId >= 0 && inSlotId < this.mUnlockedSlotCount) {
			result = this.mSaleSlotInfos[inSlotId];
		}
		return result;
	}
	/// <summary>
	/// Only records the game id. The next FetchAllItemsKeptForSale uses it to ask for that user's
	/// store, and an empty string switches back to the player's own.
	/// </summary>
	public void LoadChefStoreInfo(string inGameId)
	{
		this.mFriendGameId = inGameId;
	}
	/// <summary>
	/// Called with elapsed time. The total keeps growing even while the store is disabled, so once
	/// it is enabled again the next call polls if the total already exceeds the duration. With a
	/// duration of 30 and calls of 10 each, the fourth call polls, since 40 &gt; 30.
	/// </summary>
	public void UpdateItems(float inVal)
	{
		this.mDeltaAccum += inVal;
		if (!SCGameVariablesConfigManager.Instance().IsChefStoreDisabled()) {
			int chefStoreStatusCheckDuration = SCGameVariablesConfigManager.Instance().GetChefStoreStatusCheckDuration();
			if (this.mDeltaAccum > chefStoreStatusCheckDuration) {
				this.FetchAllItemsKeptForSale(null);
				this.mDeltaAccum = 0f;
			}
		}
	}
	/// <summary>
	/// Fills the slot locally and posts a sell request; stock is not taken from the inventory here
	/// but in the status 301, type 230 branch of ChefStoreRequestDidComplete. Nothing happens when
	/// a callback is already pending for the slot or the id is not below the unlocked count.
	/// </summary>
	public void PlaceAnItemToSale(int inSlotId, int inEntityId, int inCount, int inPrice, CSelectorWithParam inUISelector = null)
	{
		SCChefStoreUpdateTarget sCChefStoreUpdateTarget = null;
		if (this.mUpdateTagets.ContainsKey(inSlotId)) {
			sCChefStoreUpdateTarget = this.mUpdateTagets[inSlotId];
		}
		if (sCChefStoreUpdateTarget == null && inSlotId < this.mUnlockedSlotCount) {
			// The callback is stored only when one is given, so a call without one leaves no
			// in-flight entry for the slot.
			if (inUISelector != null) {
				SCChefStoreUpdateTarget sCChefStoreUpdateTarget2 = new SCChefStoreUpdateTarget();
				sCChefStoreUpdateTarget2.mSelector = inUISelector;
				this.mUpdateTagets.Add(inSlotId, sCChefStoreUpdateTarget2);
			}
			SCChefStoreSlotInfo sCChefStoreSlotInfo = this.mSaleSlotInfos[inSlotId];
			sCChefStoreSlotInfo.mSlotID = inSlotId;
			sCChefStoreSlotInfo.mItermID = inEntityId;
			sCChefStoreSlotInfo.mSaleCount = inCount;
			sCChefStoreSlotInfo.mSalePrice = inPrice;
			sCChefStoreSlotInfo.mSaleTime = (int)SCGameTimeManager.Instance().GetCurrentTime();
			sCChefStoreSlotInfo.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateKeptForSale;
			sCChefStoreSlotInfo.mUserId = string.Empty;
			sCChefStoreSlotInfo.mCreditedCoins = 0;
			// Marks the slot as awaiting a reply; the response handlers act only on slots with
			// this flag set.
			sCChefStoreSlotInfo.mIsSentToServer = true;
			sCChefStoreSlotInfo.mPurchasedUserId = string.Empty;
			sCChefStoreSlotInfo.mPurchasedUserName = string.Empty;
			sCChefStoreSlotInfo.mPurchasedFBId = string.Empty;
			sCChefStoreSlotInfo.mMongoId = string.Empty;
			sCChefStoreSlotInfo.mPurchasedFBImageRef = null;
			SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)sCChefStoreSlotInfo.mItermID);
			SCUserDetailsManager instance = SCUserDetailsManager.Instance;
			uint currentLevelNumber = instance.GetCurrentUserLevelNumber();
			// The unlock level stays 0 when SCGameEntityManager does not know the entity id.
			uint num = 0u;
			if (gameEntity != null) {
				num = (uint)gameEntity.GetUnlockLevel();
			}
			// The restaurant name is Base64 encoded and then URL encoded before sending;
			// LoadChefStoreInfoFrom reverses both steps when it reads name_e.
			string urlEncode = SCUtilities.GetURLEncode(SCUtilities.Base64Encode(instance.GetRestaurantNameOfUser()));
			SCUserFaceBookInfo faceBookInfo = instance.GetFaceBookInfoOfUser();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("slot_id", sCChefStoreSlotInfo.mSlotID);
			dictionary.Add("entity_id", sCChefStoreSlotInfo.mItermID);
			dictionary.Add("sale_count", sCChefStoreSlotInfo.mSaleCount);
			dictionary.Add("sale_price", sCChefStoreSlotInfo.mSalePrice);
			dictionary.Add("sale_time", sCChefStoreSlotInfo.mSaleTime);
			dictionary.Add("entity_unlock_level", (int)num);
			dictionary.Add("user_level", (int)currentLevelNumber);
			dictionary.Add("fb_id", faceBookInfo.mFaceBookID);
			dictionary.Add("rest_name_e", urlEncode);
			dictionary.Add("fb_name", faceBookInfo.mFaceBookName);
			SCNetworkInterface.Instance().PostRequest(dictionary, SC_MESSAGE_TYPE.SCM_CHEFSTORE_SELL, this, new SCNetworkInterface.NetworkActionHandler(this.ChefStoreRequestDidStart), new SCNetworkInterface.NetworkActionHandler(this.ChefStoreRequestDidComplete), new SCNetworkInterface.NetworkActionHandler(this.ChefStoreRequestDidFail), true);
		}
	}
	/// <summary>
	/// Polls the server for the store's slots; UpdateItems and the UI both call it. The
	/// mUpdateTagets key equal to mUnlockedSlotCount marks this request, and the reply is applied
	/// by LoadChefStoreInfoFrom, which fires and removes that key's callback.
	/// </summary>
	public void FetchAllItemsKeptForSale(CSelectorWithParam inUISelector = null)
	{
		if (!this.mUpdateTagets.ContainsKey(this.mUnlockedSlotCount)) {
			if (inUISelector != null) {
				SCChefStoreUpdateTarget sCChefStoreUpdateTarget = new SCChefStoreUpdateTarget();
				sCChefStoreUpdateTarget.mSelector = inUISelector;
				this.mUpdateTagets.Add(this.mUnlockedSlotCount, sCChefStoreUpdateTarget);
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			// A set friend game id asks for that user's store; without one the request body is
			// empty.
			if (this.mFriendGameId.Length > 0) {
				dictionary.Add("user_id", this.mFriendGameId);
			}
			SCNetworkInterface.Instance().PostRequest(dictionary, SC_MESSAGE_TYPE.SCM_CHEFSTORE_CHECK_STATUS, this, new SCNetworkInterface.NetworkActionHandler(this.ChefStoreRequestDidStart), new SCNetworkInterface.NetworkActionHandler(this.ChefStoreRequestDidComplete), new SCNetworkInterface.NetworkActionHandler(this.ChefStoreRequestDidFail), true);
		}
	}
	/// <summary>
	/// Posts a remove request for the slot using its stored server id. The slot flag blocks a
	/// second request while one is out, and the slot itself is cleared only when the reply arrives.
	/// </summary>
	public void ClearAnItemKeptForSale(int inSlotId, CSelectorWithParam inUISelector = null)
	{
		if (!this.mUpdateTagets.ContainsKey(inSlotId)) {
			if (inUISelector != null) {
				SCChefStoreUpdateTarget sCChefStoreUpdateTarget = new SCChefStoreUpdateTarget();
				sCChefStoreUpdateTarget.mSelector = inUISelector;
				this.mUpdateTagets.Add(inSlotId, sCChefStoreUpdateTarget);
			}
			SCChefStoreSlotInfo sCChefStoreSlotInfo = this.mSaleSlotInfos[inSlotId];
			if (!sCChefStoreSlotInfo.mIsSentToServer) {
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				sCChefStoreSlotInfo.mIsSentToServer = true;
				dictionary.Add("m_id", sCChefStoreSlotInfo.mMongoId);
				dictionary.Add("slot_id", inSlotId);
				SCNetworkInterface.Instance().PostRequest(dictionary, SC_MESSAGE_TYPE.SCM_CHEFSTORE_REMOVE_ITEM, this, new SCNetworkInterface.NetworkActionHandler(this.ChefStoreRequestDidStart), new SCNetworkInterface.NetworkActionHandler(this.ChefStoreRequestDidComplete), new SCNetworkInterface.NetworkActionHandler(this.ChefStoreRequestDidFail), true);
			}
		}
	}
	/// <summary>
	/// Starts buying the item in a slot of the store being viewed. A callback entry is always
	/// registered, even with a null selector, so further purchase calls on this slot are ignored
	/// until that entry is removed.
	/// </summary>
	public void RequestForPurchaseOfItem(int inSlotId, int inCoinsCredited, CSelectorWithParam inUISelector = null)
	{
		if (!this.mUpdateTagets.ContainsKey(inSlotId) && inSlotId < this.mSaleSlotInfos.Count) {
			SCChefStoreUpdateTarget sCChefStoreUpdateTarget = new SCChefStoreUpdateTarget();
			sCChefStoreUpdateTarget.mSelector = inUISelector;
			this.mUpdateTagets.Add(inSlotId, sCChefStoreUpdateTarget);
			SCUserDetailsManager instance = SCUserDetailsManager.Instance;
			string urlEncode = SCUtilities.GetURLEncode(SCUtilities.Base64Encode(instance.GetRestaurantNameOfUser()));
			SCUserFaceBookInfo faceBookInfoOfUser = instance.GetFaceBookInfoOfUser();
			SCChefStoreSlotInfo sCChefStoreSlotInfo = this.mSaleSlotInfos[inSlotId];
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			// In strict mode the purchase is only recorded, and BuyItemAtIndex grants the item
			// later when the reply arrives. Otherwise the item is granted, coins are spent and the
			// callback fires right away, before the server answers.
			if (SCGameVariablesConfigManager.Instance().IsStrictPurchaseFromFoodTruck()) {
				sCChefStoreSlotInfo.mCreditedCoins = inCoinsCredited;
				this.mAllPendingItemsPriceCount += sCChefStoreSlotInfo.mSalePrice;
			}
			else {
				sCChefStoreSlotInfo.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateSold;
				sCChefStoreSlotInfo.mPurchasedUserName = SCUserDetailsManager.Instance.GetRestaurantNameOfUser();
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)sCChefStoreSlotInfo.mItermID);
				SCGameEntityTypes gameEntityType = SCGameEntity.GetGameEntityType((uint)sCChefStoreSlotInfo.mItermID);
				// Recipes go to cooked stock and farm items to ingredients; any other entity type
				// only refreshes storage.
				if (gameEntityType == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
					SCGameStateManager.Instance.AddCookedRecipe((uint)sCChefStoreSlotInfo.mItermID, sCChefStoreSlotInfo.mSaleCount);
					SCUserInterfaceManager.Instance().GetGameScene().UpdateOrderWheelOnTerrain();
				}
				else if (gameEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems) {
					SCGameStateManager.Instance.AddAvailableIngredient((uint)sCChefStoreSlotInfo.mItermID, sCChefStoreSlotInfo.mSaleCount);
				}
				SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
				SCUserDetailsManager.Instance.SpendCoins(sCChefStoreSlotInfo.mSalePrice);
				sCChefStoreSlotInfo.mCreditedCoins = 0;
				SCEventManager.Instance.SendChefsStore_FoodTruckItemBoughtEvent(gameEntity.GetEntityName(), sCChefStoreSlotInfo.mSaleCount, sCChefStoreSlotInfo.mSalePrice, (int)gameEntityType);
				if (sCChefStoreUpdateTarget.mSelector != null) {
					sCChefStoreUpdateTarget.mSelector(inSlotId);
				}
			}
			dictionary.Add("m_id", sCChefStoreSlotInfo.mMongoId);
			// The slot index is sent as seq_num and comes back in the reply, where BuyItemAtIndex
			// and the status 302 branch use it to find the slot.
			dictionary.Add("seq_num", inSlotId);
			dictionary.Add("user_id", sCChefStoreSlotInfo.mUserId);
			dictionary.Add("entity_id", sCChefStoreSlotInfo.mItermID);
			dictionary.Add("slot_id", sCChefStoreSlotInfo.mSlotID);
			dictionary.Add("fb_id", faceBookInfoOfUser.mFaceBookID);
			dictionary.Add("rest_name_e", urlEncode);
			dictionary.Add("fb_name", faceBookInfoOfUser.mFaceBookName);
			SCNetworkInterface.Instance().PostRequest(dictionary, SC_MESSAGE_TYPE.SCM_FOODTRUCK_BUY_ITEM, this, new SCNetworkInterface.NetworkActionHandler(this.ChefStoreRequestDidStart), new SCNetworkInterface.NetworkActionHandler(this.ChefStoreRequestDidComplete), new SCNetworkInterface.NetworkActionHandler(this.ChefStoreRequestDidFail), true);
		}
	}
	/// <summary>
	/// Requires all of the following: the player's own scene, Facebook enabled, a configured
	/// maximum above zero, the chef store tutorial completed, and user level 9 or higher.
	/// </summary>
	public bool IsFBSlotAvailable()
	{
		bool result = false;
		if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf && SCGameStateManager.Instance.IsFacebookEnabled() && SCGameVariablesConfigManager.Instance().GetMaxFBChefStoreSlots() > 0 && SCTutorialManager.Instance().GetTutorialHandler().IsChefStoreTutorialCompleted() && 9u <= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()) {
			result = true;
		}
		return result;
	}
	/// <summary>
	/// True once the number of Facebook slots already granted reaches the configured maximum.
	/// </summary>
	public bool IsAllFBSlotsUnlocked()
	{
		bool result = false;
		if (SCUserDetailsManager.Instance.GetFBChefStoreSlotsCount() >= SCGameVariablesConfigManager.Instance().GetMaxFBChefStoreSlots()) {
			result = true;
		}
		return result;
	}
	/// <summary>
	/// Slots earned from the Facebook friend count minus those already granted, never negative; if
	/// the config gives 3 for the friend count and 1 is granted the result is 2, and with 4 granted
	/// it is 0.
	/// </summary>
	public int GetUnlockedFBSlotsCount()
	{
		int result = 0;
		int fBChefStoreSlots = SCGameVariablesConfigManager.Instance().GetFBChefStoreSlots(SCFriendInfoManager.Instance.GetFBFriendInfos().Count);
		if (fBChefStoreSlots > SCUserDetailsManager.Instance.GetFBChefStoreSlotsCount()) {
			result = fBChefStoreSlots - SCUserDetailsManager.Instance.GetFBChefStoreSlotsCount();
		}
		return result;
	}
	/// <summary>
	/// True when the total stays below the maximum even after the earned slots are granted, so a
	/// locked slot can still be shown.
	/// </summary>
	public bool CanDisplayLockedFBSlot()
	{
		bool result = false;
		if (this.IsFBSlotAvailable() && SCUserDetailsManager.Instance.GetFBChefStoreSlotsCount() + this.GetUnlockedFBSlotsCount() < SCGameVariablesConfigManager.Instance().GetMaxFBChefStoreSlots()) {
			result = true;
		}
		return result;
	}
	public bool CanUnlockFBSlots()
	{
		bool result = false;
		if (this.IsFBSlotAvailable() && this.GetUnlockedFBSlotsCount() > 0) {
			result = true;
		}
		return result;
	}
	/// <summary>
	/// Appends one slot for each earned Facebook slot and adds the same number to the stored
	/// granted count, so a second call with the same friend count finds nothing left to grant.
	/// </summary>
	public void CheckAndUnlockFBSlots()
	{
		if (this.CanUnlockFBSlots()) {
			int unlockedFBSlotsCount = this.GetUnlockedFBSlotsCount();
			if (unlockedFBSlotsCount > 0) {
				for (int i = 0; i < unlockedFBSlotsCount; i++) {
					this.UnlockNextSlot();
				}
				SCUserDetailsManager.Instance.SetFBChefStoreSlotsCount(unlockedFBSlotsCount + SCUserDetailsManager.Instance.GetFBChefStoreSlotsCount());
			}
		}
	}
	/// <summary>
	/// The new slot takes the id equal to the old count, which keeps list index and slot id equal.
	/// The count change is flagged so that the next SaveChefStoreInfo writes it.
	/// </summary>
	public void UnlockNextSlot()
	{
		SCChefStoreSlotInfo sCChefStoreSlotInfo = new SCChefStoreSlotInfo();
		sCChefStoreSlotInfo.mSlotID = this.mUnlockedSlotCount;
		sCChefStoreSlotInfo.mItermID = 0;
		sCChefStoreSlotInfo.mSaleCount = 0;
		sCChefStoreSlotInfo.mSalePrice = 0;
		sCChefStoreSlotInfo.mSaleTime = 0;
		sCChefStoreSlotInfo.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty;
		sCChefStoreSlotInfo.mIsSentToServer = false;
		sCChefStoreSlotInfo.mCreditedCoins = 0;
		sCChefStoreSlotInfo.mUserId = string.Empty;
		sCChefStoreSlotInfo.mPurchasedUserId = string.Empty;
		sCChefStoreSlotInfo.mPurchasedUserName = string.Empty;
		sCChefStoreSlotInfo.mPurchasedFBId = string.Empty;
		sCChefStoreSlotInfo.mMongoId = string.Empty;
		sCChefStoreSlotInfo.mPurchasedFBImageRef = null;
		this.mSaleSlotInfos.Add(sCChefStoreSlotInfo);
		this.mUnlockedSlotCount++;
		this.mIsDataUpdated = true;
	}
	public void VisitChefStore()
	{
	}
	public bool AnySoldItems()
	{
		bool result = false;
		int unlockedSlotCount = this.GetUnlockedSlotCount();
		for (int i = 0; i < unlockedSlotCount; i++) {
			SCChefStoreSlotInfo saleSlotInfo = this.GetSaleSlotInfo(i);
			if (saleSlotInfo.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateSold) {
				result = true;
				break;
			}
		}
		return result;
	}
	/// <summary>
	/// Counts only sold slots whose flag is clear, that is, slots with no request outstanding.
	/// </summary>
	public bool AnyNewSoldItems()
	{
		bool result = false;
		int unlockedSlotCount = this.GetUnlockedSlotCount();
		for (int i = 0; i < unlockedSlotCount; i++) {
			SCChefStoreSlotInfo saleSlotInfo = this.GetSaleSlotInfo(i);
			if (saleSlotInfo.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateSold && !saleSlotInfo.mIsSentToServer) {
				result = true;
				break;
			}
		}
		return result;
	}
	public bool AnySaleItems()
	{
		bool result = false;
		int unlockedSlotCount = this.GetUnlockedSlotCount();
		for (int i = 0; i < unlockedSlotCount; i++) {
			SCChefStoreSlotInfo saleSlotInfo = this.GetSaleSlotInfo(i);
			if (saleSlotInfo.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateKeptForSale) {
				result = true;
				break;
			}
		}
		return result;
	}
	/// <summary>
	/// These queries walk only the unlocked slots and return the stored slot objects themselves, so
	/// changes made through them reach the stored slots.
	/// </summary>
	public List<SCChefStoreSlotInfo> GetNonEmptySlots()
	{
		List<SCChefStoreSlotInfo> list = new List<SCChefStoreSlotInfo>();
		int unlockedSlotCount = this.GetUnlockedSlotCount();
		for (int i = 0; i < unlockedSlotCount; i++) {
			SCChefStoreSlotInfo saleSlotInfo = this.GetSaleSlotInfo(i);
			if (saleSlotInfo.mSaleStatus != SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty) {
				list.Add(saleSlotInfo);
			}
		}
		return list;
	}
	public List<SCChefStoreSlotInfo> GetSaleItems()
	{
		List<SCChefStoreSlotInfo> list = new List<SCChefStoreSlotInfo>();
		int unlockedSlotCount = this.GetUnlockedSlotCount();
		for (int i = 0; i < unlockedSlotCount; i++) {
			SCChefStoreSlotInfo saleSlotInfo = this.GetSaleSlotInfo(i);
			if (saleSlotInfo.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateKeptForSale) {
				list.Add(saleSlotInfo);
			}
		}
		return list;
	}
	public List<SCChefStoreSlotInfo> GetSoldItems()
	{
		List<SCChefStoreSlotInfo> list = new List<SCChefStoreSlotInfo>();
		int unlockedSlotCount = this.GetUnlockedSlotCount();
		for (int i = 0; i < unlockedSlotCount; i++) {
			SCChefStoreSlotInfo saleSlotInfo = this.GetSaleSlotInfo(i);
			if (saleSlotInfo.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateSold) {
				list.Add(saleSlotInfo);
			}
		}
		return list;
	}
	/// <summary>
	/// Drops every pending callback, which also lifts the in-flight guards so that new requests can
	/// start for any slot.
	/// </summary>
	public void RemoveAllUpdateSelectors()
	{
		this.mUpdateTagets.Clear();
	}
	/// <summary>
	/// Deserializes the text and applies it; a null result changes nothing.
	/// </summary>
	public void LoadChefStoreInfoFrom(string inStoreItems)
	{
		Dictionary<string, object> inJsonValue = (Dictionary<string, object>)SCUtilities.Deserialize(inStoreItems);
		if (inJsonValue != null) {
			this.LoadChefStoreInfoFrom(inJsonValue);
		}
	}
	/// <summary>
	/// Replaces slot contents with the server's list. Without an items key nothing changes, and
	/// with an empty list every unlocked slot ends up empty.
	/// </summary>
	public void LoadChefStoreInfoFrom(Dictionary<string, object> inJsonValue)
	{
		if (inJsonValue.ContainsKey("items")) {
			int num = 0;
			// The reset keeps mSlotID and mMongoId; every other field returns to empty before the
			// list is applied.
			for (int i = 0; i < this.mUnlockedSlotCount; i++) {
				SCChefStoreSlotInfo sCChefStoreSlotInfo = this.mSaleSlotInfos[i];
				sCChefStoreSlotInfo.mItermID = 0;
				sCChefStoreSlotInfo.mSaleCount = 0;
				sCChefStoreSlotInfo.mSalePrice = 0;
				sCChefStoreSlotInfo.mSaleTime = 0;
				sCChefStoreSlotInfo.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty;
				sCChefStoreSlotInfo.mIsSentToServer = false;
				sCChefStoreSlotInfo.mCreditedCoins = 0;
				sCChefStoreSlotInfo.mUserId = string.Empty;
				sCChefStoreSlotInfo.mPurchasedUserId = string.Empty;
				sCChefStoreSlotInfo.mPurchasedUserName = string.Empty;
				sCChefStoreSlotInfo.mPurchasedFBId = string.Empty;
				sCChefStoreSlotInfo.mPurchasedFBImageRef = null;
			}
			List<object> list = inJsonValue["items"] as List<object>;
			if (list != null) {
				for (int j = 0; j < list.Count; j++) {
					Dictionary<string, object> dictionary = list[j] as Dictionary<string, object>;
					if (dictionary.ContainsKey("slot_id")) {
						num = Convert.ToInt32(dictionary["slot_id"]);
						// Entries without slot_id, or with an id outside the unlocked range, are
						// skipped.
						if (num >= 0 && num < this.mUnlockedSlotCount) {
							SCChefStoreSlotInfo sCChefStoreSlotInfo2 = this.mSaleSlotInfos[num];
							if (dictionary.ContainsKey("m_id")) {
								sCChefStoreSlotInfo2.mMongoId = (dictionary["m_id"] as string);
							}
							if (dictionary.ContainsKey("entity_id")) {
								sCChefStoreSlotInfo2.mItermID = Convert.ToInt32(dictionary["entity_id"]);
							}
							if (dictionary.ContainsKey("sale_count")) {
								sCChefStoreSlotInfo2.mSaleCount = Convert.ToInt32(dictionary["sale_count"]);
							}
							if (dictionary.ContainsKey("sale_price")) {
								sCChefStoreSlotInfo2.mSalePrice = Convert.ToInt32(dictionary["sale_price"]);
							}
							if (dictionary.ContainsKey("sale_time")) {
								sCChefStoreSlotInfo2.mSaleTime = Convert.ToInt32(dictionary["sale_time"]);
							}
							if (dictionary.ContainsKey("sale_status")) {
								sCChefStoreSlotInfo2.mSaleStatus = (SCChefStoreSlotStates)Convert.ToInt32(dictionary["sale_status"]);
							}
							if (dictionary.ContainsKey("sold_to_user_id")) {
								sCChefStoreSlotInfo2.mPurchasedUserId = (dictionary["sold_to_user_id"] as string);
							}
							string text = string.Empty;
							if (dictionary.ContainsKey("name_e")) {
								text = (dictionary["name_e"] as string);
							}
							// name_e is URL decoded and then Base64 decoded; the plain name is
							// used only when name_e is missing or empty.
							if (text.Length > 0) {
								sCChefStoreSlotInfo2.mPurchasedUserName = SCUtilities.Base64Decode(SCUtilities.GetURLDecode(text));
							}
							else if (dictionary.ContainsKey("name")) {
								sCChefStoreSlotInfo2.mPurchasedUserName = (dictionary["name"] as string);
							}
							if (dictionary.ContainsKey("fb_id")) {
								sCChefStoreSlotInfo2.mPurchasedFBId = (dictionary["fb_id"] as string);
							}
							sCChefStoreSlotInfo2.mPurchasedFBImageRef = null;
							// The owner is the friend when another store is being viewed,
							// otherwise the player's own id.
							if (this.mFriendGameId.Length > 0) {
								sCChefStoreSlotInfo2.mUserId = this.mFriendGameId;
							}
							else {
								sCChefStoreSlotInfo2.mUserId = string.Empty;
								sCChefStoreSlotInfo2.mUserId = SCUIDManager.Instance.GetUIDFromStore();
							}
							// A slot with a pending callback keeps its in-flight flag, so its own
							// reply is still handled.
							if (!this.mUpdateTagets.ContainsKey(sCChefStoreSlotInfo2.mSlotID)) {
								sCChefStoreSlotInfo2.mIsSentToServer = false;
							}
							sCChefStoreSlotInfo2.mCreditedCoins = 0;
							// An entry with a zero entity, count or price is treated as empty, and
							// a remove request is sent for it.
							if (sCChefStoreSlotInfo2.mItermID == 0 || sCChefStoreSlotInfo2.mSaleCount == 0 || sCChefStoreSlotInfo2.mSalePrice == 0) {
								sCChefStoreSlotInfo2.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty;
								this.ClearAnItemKeptForSale(num, null);
							}
						}
					}
				}
			}
			// After a refresh, only slots with a registered callback keep the in-flight flag.
			for (int k = 0; k < this.mUnlockedSlotCount; k++) {
				SCChefStoreSlotInfo sCChefStoreSlotInfo3 = this.mSaleSlotInfos[k];
				if (!this.mUpdateTagets.ContainsKey(sCChefStoreSlotInfo3.mSlotID)) {
					sCChefStoreSlotInfo3.mIsSentToServer = false;
				}
			}
			SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
			// The full-store callback is fired and removed here; the tile map is told about the
			// update whether or not a callback was pending.
			if (this.mUpdateTagets.ContainsKey(this.mUnlockedSlotCount)) {
				SCChefStoreUpdateTarget sCChefStoreUpdateTarget = this.mUpdateTagets[this.mUnlockedSlotCount];
				if (sCChefStoreUpdateTarget.mSelector != null) {
					sCChefStoreUpdateTarget.mSelector(this.mUnlockedSlotCount);
				}
				if (tileMapScene != null) {
					tileMapScene.ChefStoreItemsUpdated(null);
				}
				this.mUpdateTagets.Remove(this.mUnlockedSlotCount);
			}
			else if (tileMapScene != null) {
				tileMapScene.ChefStoreItemsUpdated(null);
			}
			// Purchaser images are requested for the new data, and the store screen is redrawn
			// only when it is visible.
			this.CreateChefStorePurchaserFBImages();
			SCChefStoreScene sCChefStoreScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCChefStoreScene>((int)UserInterfaceSceneTags.eChefStoreScene, false);
			if (sCChefStoreScene != null && sCChefStoreScene.renderElement.IsVisible()) {
				sCChefStoreScene.UpdateItemAllItems(null);
			}
			// A completed refresh restarts the poll timer in UpdateItems.
			this.mDeltaAccum = 0f;
		}
	}
	/// <summary>
	/// Completes a strict-mode purchase started by RequestForPurchaseOfItem once the reply arrives.
	/// Outside strict mode, or for an index at or beyond the unlocked count, it does nothing.
	/// </summary>
	public void BuyItemAtIndex(int inSeqNum)
	{
		if (SCGameVariablesConfigManager.Instance().IsStrictPurchaseFromFoodTruck() && inSeqNum < this.mUnlockedSlotCount) {
			SCChefStoreSlotInfo sCChefStoreSlotInfo = this.mSaleSlotInfos[inSeqNum];
			sCChefStoreSlotInfo.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateSold;
			sCChefStoreSlotInfo.mPurchasedUserName = SCUserDetailsManager.Instance.GetRestaurantNameOfUser();
			// Removes this price from the pending total, clamped at zero; with 50 pending and a
			// price of 80 the total becomes 0.
			this.mAllPendingItemsPriceCount -= sCChefStoreSlotInfo.mSalePrice;
			if (this.mAllPendingItemsPriceCount < 0) {
				this.mAllPendingItemsPriceCount = 0;
			}
			SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)sCChefStoreSlotInfo.mItermID);
			SCGameEntityTypes gameEntityType = SCGameEntity.GetGameEntityType((uint)sCChefStoreSlotInfo.mItermID);
			if (gameEntityType == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
				SCGameStateManager.Instance.AddCookedRecipe((uint)sCChefStoreSlotInfo.mItermID, sCChefStoreSlotInfo.mSaleCount);
				SCUserInterfaceManager.Instance().GetGameScene().UpdateOrderWheelOnTerrain();
			}
			else if (gameEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems) {
				SCGameStateManager.Instance.AddAvailableIngredient((uint)sCChefStoreSlotInfo.mItermID, sCChefStoreSlotInfo.mSaleCount);
			}
			SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
			sCChefStoreSlotInfo.mCreditedCoins = 0;
			SCUserDetailsManager.Instance.SpendCoins(sCChefStoreSlotInfo.mSalePrice);
			SCEventManager.Instance.SendChefsStore_FoodTruckItemBoughtEvent(gameEntity.GetEntityName(), sCChefStoreSlotInfo.mSaleCount, sCChefStoreSlotInfo.mSalePrice, (int)gameEntityType);
			// With a UI callback the caller handles the display; otherwise a collection animation
			// is shown at the store building on the map.
			SCChefStoreUpdateTarget sCChefStoreUpdateTarget = this.mUpdateTagets[inSeqNum];
			if (sCChefStoreUpdateTarget.mSelector != null) {
				SCChefStoreUpdateTarget target = sCChefStoreUpdateTarget;
				if (target.mSelector != null) {
					target.mSelector(inSeqNum);
				}
				this.mUpdateTagets.Remove(inSeqNum);
			}
			else {
				List<SCGameObject> gameObjectsOfEntitySubType = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStore, 3u, false);
				CSize uIScreenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
				// The screen centre is used when no store object of subtype 3 is found.
				CPoint point = CGeometry.CPointMake(uIScreenSize.width / 2f, uIScreenSize.height / 2f);
				if (gameObjectsOfEntitySubType.Count > 0) {
					SCGameObject sCGameObject = gameObjectsOfEntitySubType[0];
					if (sCGameObject != null) {
						SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
						SCTiledGameEntity sCTiledGameEntity = (SCTiledGameEntity)sCGameObject.GetGameEntityRef();
						CPoint tilePosition = sCGameObject.GetTilePosition();
						// The tile position is moved back by the building's width and height
						// before it is converted to map and then to screen coordinates.
						tilePosition.x -= sCTiledGameEntity.GetDimension().width;
						tilePosition.y -= sCTiledGameEntity.GetDimension().height;
						CPoint point2 = tileMapScene.GetTileMapInfo().PositionForTileCoord(tilePosition);
						point = tileMapScene.GetScreenPoint(point2);
					}
				}
				gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)sCChefStoreSlotInfo.mItermID);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(gameEntity, point, sCChefStoreSlotInfo.mSaleCount);
			}
		}
	}
	public void ChefStoreRequestDidStart(object inObject)
	{
	}
	/// <summary>
	/// Single completion handler for every request posted here. It reads message_type,
	/// message_data.status and message_data.slot_id (0 when missing), then dispatches first on
	/// status 301 or 302 and then on message type; other statuses and types are ignored.
	/// </summary>
	public void ChefStoreRequestDidComplete(object inObject)
	{
		Dictionary<string, object> dictionary = inObject as Dictionary<string, object>;
		if (dictionary.ContainsKey("message_type")) {
			int num = Convert.ToInt32(dictionary["message_type"]);
			if (dictionary.ContainsKey("message_data")) {
				Dictionary<string, object> dictionary2 = dictionary["message_data"] as Dictionary<string, object>;
				if (dictionary2.ContainsKey("status")) {
					int num2;
					int slot_id = 0;
					num2 = Convert.ToInt32(dictionary2["status"]);
					if (dictionary2.ContainsKey("slot_id")) {
						slot_id = Convert.ToInt32(dictionary2["slot_id"]);
					}
					if (num2 == 301) {
						switch (num) {
						// Under status 301, type 230 confirms the slot, stamps the player's id as
						// owner, removes the slot's item count from cooked recipes or ingredients,
						// stores the server id and fires the slot callback.
						case 230:
							if (slot_id >= 0 && slot_id < this.mUnlockedSlotCount) {
								SCChefStoreSlotInfo sCChefStoreSlotInfo = this.mSaleSlotInfos[slot_id];
								sCChefStoreSlotInfo.mIsSentToServer = false;
								sCChefStoreSlotInfo.mUserId = string.Empty;
								sCChefStoreSlotInfo.mUserId = SCUIDManager.Instance.GetUIDFromStore();
								sCChefStoreSlotInfo.mCreditedCoins = 0;
								SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)sCChefStoreSlotInfo.mItermID);
								if (gameEntity != null && gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
									SCGameStateManager.Instance.UseRecipe((uint)sCChefStoreSlotInfo.mItermID, sCChefStoreSlotInfo.mSaleCount);
									SCUserInterfaceManager.Instance().GetGameScene().UpdateOrderWheelOnTerrain();
								}
								else if (gameEntity != null && gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems) {
									SCGameStateManager.Instance.UseIngredient((uint)sCChefStoreSlotInfo.mItermID, sCChefStoreSlotInfo.mSaleCount);
								}
								if (dictionary2.ContainsKey("m_id")) {
									sCChefStoreSlotInfo.mMongoId = (dictionary2["m_id"] as string);
								}
								// A missing entry is replaced by an empty target whose null
								// selector skips the call, so removal only happens for real
								// entries.
								SCChefStoreUpdateTarget sCChefStoreUpdateTarget = this.mUpdateTagets.ContainsKey(slot_id) ? this.mUpdateTagets[slot_id] : new SCChefStoreUpdateTarget();
								if (sCChefStoreUpdateTarget.mSelector != null) {
									SCChefStoreUpdateTarget target = sCChefStoreUpdateTarget;
									if (target.mSelector != null) {
										target.mSelector(slot_id);
									}
									this.mUpdateTagets.Remove(slot_id);
								}
							}
							return;
						// Type 232 empties a slot that is awaiting a reply, first passing it to
						// UpdateChefStoreSellInfo when it has a buyer id; mMongoId is left
						// unchanged.
						case 232:
						{
							SCChefStoreSlotInfo sCChefStoreSlotInfo2 = this.mSaleSlotInfos[slot_id];
							if (sCChefStoreSlotInfo2.mIsSentToServer) {
								if (sCChefStoreSlotInfo2.mPurchasedUserId != string.Empty) {
									SCUserDetailsManager.Instance.UpdateChefStoreSellInfo(sCChefStoreSlotInfo2);
								}
								sCChefStoreSlotInfo2.mItermID = 0;
								sCChefStoreSlotInfo2.mSaleCount = 0;
								sCChefStoreSlotInfo2.mSalePrice = 0;
								sCChefStoreSlotInfo2.mSaleTime = 0;
								sCChefStoreSlotInfo2.mIsSentToServer = false;
								sCChefStoreSlotInfo2.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty;
								sCChefStoreSlotInfo2.mUserId = string.Empty;
								sCChefStoreSlotInfo2.mCreditedCoins = 0;
								sCChefStoreSlotInfo2.mPurchasedUserId = string.Empty;
								sCChefStoreSlotInfo2.mPurchasedUserName = string.Empty;
								sCChefStoreSlotInfo2.mPurchasedFBId = string.Empty;
								sCChefStoreSlotInfo2.mPurchasedFBImageRef = null;
								SCChefStoreUpdateTarget sCChefStoreUpdateTarget2 = this.mUpdateTagets.ContainsKey(slot_id) ? this.mUpdateTagets[slot_id] : new SCChefStoreUpdateTarget();
								if (sCChefStoreUpdateTarget2.mSelector != null) {
									SCChefStoreUpdateTarget target = sCChefStoreUpdateTarget2;
									if (target.mSelector != null) {
										target.mSelector(slot_id);
									}
									this.mUpdateTagets.Remove(slot_id);
								}
								return;
							}
							return;
						}
						// Type 231 carries the full slot list and goes through the same path as a
						// poll.
						case 231:
							this.LoadChefStoreInfoFrom(dictionary2);
							return;
						case 233:
							return;
						// Type 237 completes a strict-mode purchase at the returned seq_num.
						case 237:
						{
							int seqNum = 0;
							if (dictionary2.ContainsKey("seq_num")) {
								seqNum = Convert.ToInt32(dictionary2["seq_num"]);
							}
							this.BuyItemAtIndex(seqNum);
							return;
						}
						default:
							return;
						}
					}
					else if (num2 == 302) {
						switch (num) {
						// Under status 302, type 230 shows an alert and empties the slot; no stock
						// is returned because this file deducts stock only in the status 301
						// branch.
						case 230:
							if (slot_id >= 0 && slot_id < this.mUnlockedSlotCount) {
								SCChefStoreSlotInfo sCChefStoreSlotInfo3 = this.mSaleSlotInfos[slot_id];
								if (sCChefStoreSlotInfo3.mIsSentToServer) {
									string keyName = "CHEF_STORE_ITEM_PLACE_FAILED";
									string keyName2 = "CHEF_STORE_ITEM_PLACE_FAILED_DESC";
									string localizedStringForKey = CLocalizationManager.Instance().GetLocalizedStringForKey(keyName);
									string localizedStringForKey2 = CLocalizationManager.Instance().GetLocalizedStringForKey(keyName2);
									// When localization returns the key itself, the English text
									// is passed to the dialog instead.
									if (localizedStringForKey == keyName) {
										keyName = "Could not sell the item";
									}
									if (localizedStringForKey2 == keyName2) {
										keyName2 = "The item has been credited back to your storage.";
									}
									SCUtilities.ShowAlertDialogForKey(keyName, keyName2);
									sCChefStoreSlotInfo3.mItermID = 0;
									sCChefStoreSlotInfo3.mSaleCount = 0;
									sCChefStoreSlotInfo3.mSalePrice = 0;
									sCChefStoreSlotInfo3.mSaleTime = 0;
									sCChefStoreSlotInfo3.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty;
									sCChefStoreSlotInfo3.mIsSentToServer = false;
									sCChefStoreSlotInfo3.mCreditedCoins = 0;
									sCChefStoreSlotInfo3.mUserId = string.Empty;
									sCChefStoreSlotInfo3.mPurchasedUserId = string.Empty;
									sCChefStoreSlotInfo3.mPurchasedUserName = string.Empty;
									sCChefStoreSlotInfo3.mPurchasedFBId = string.Empty;
									sCChefStoreSlotInfo3.mPurchasedFBImageRef = null;
									SCChefStoreUpdateTarget sCChefStoreUpdateTarget3 = this.mUpdateTagets.ContainsKey(slot_id) ? this.mUpdateTagets[slot_id] : new SCChefStoreUpdateTarget();
									if (sCChefStoreUpdateTarget3.mSelector != null) {
										SCChefStoreUpdateTarget target = sCChefStoreUpdateTarget3;
										if (target.mSelector != null) {
											target.mSelector(slot_id);
										}
										this.mUpdateTagets.Remove(slot_id);
									}
								}
							}
							return;
						case 232:
						{
							// An out-of-range slot id gets a throwaway info whose flag is clear,
							// so nothing changes.
							SCChefStoreSlotInfo sCChefStoreSlotInfo4 = new SCChefStoreSlotInfo();
							if (slot_id >= 0 && slot_id < this.mSaleSlotInfos.Count) {
								sCChefStoreSlotInfo4 = this.mSaleSlotInfos[slot_id];
							}
							else {
								sCChefStoreSlotInfo4.mIsSentToServer = false;
							}
							if (sCChefStoreSlotInfo4.mIsSentToServer) {
								sCChefStoreSlotInfo4.mItermID = 0;
								sCChefStoreSlotInfo4.mSaleCount = 0;
								sCChefStoreSlotInfo4.mSalePrice = 0;
								sCChefStoreSlotInfo4.mSaleTime = 0;
								sCChefStoreSlotInfo4.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty;
								sCChefStoreSlotInfo4.mIsSentToServer = false;
								sCChefStoreSlotInfo4.mCreditedCoins = 0;
								sCChefStoreSlotInfo4.mUserId = string.Empty;
								sCChefStoreSlotInfo4.mPurchasedUserId = string.Empty;
								sCChefStoreSlotInfo4.mPurchasedUserName = string.Empty;
								sCChefStoreSlotInfo4.mPurchasedFBId = string.Empty;
								sCChefStoreSlotInfo4.mPurchasedFBImageRef = null;
								SCChefStoreUpdateTarget sCChefStoreUpdateTarget4 = this.mUpdateTagets.ContainsKey(slot_id) ? this.mUpdateTagets[slot_id] : new SCChefStoreUpdateTarget();
								if (sCChefStoreUpdateTarget4.mSelector != null) {
									SCChefStoreUpdateTarget target = sCChefStoreUpdateTarget4;
									if (target.mSelector != null) {
										target.mSelector(slot_id);
									}
									this.mUpdateTagets.Remove(slot_id);
								}
							}
							return;
						}
						// The fetch callback is fired and removed without changing any slot.
						case 231:
						{
							SCChefStoreUpdateTarget sCChefStoreUpdateTarget5 = this.mUpdateTagets.ContainsKey(this.mUnlockedSlotCount) ? this.mUpdateTagets[this.mUnlockedSlotCount] : new SCChefStoreUpdateTarget();
							if (sCChefStoreUpdateTarget5.mSelector != null) {
								SCChefStoreUpdateTarget target = sCChefStoreUpdateTarget5;
								if (target.mSelector != null) {
									target.mSelector(this.mUnlockedSlotCount);
								}
								this.mUpdateTagets.Remove(this.mUnlockedSlotCount);
							}
							return;
						}
						case 233:
							return;
						// Undoes a strict-mode purchase: the price leaves the pending total,
						// credited coins are turned into their cash equivalent and added while the
						// same coins are spent, and the slot takes the status the server reports.
						case 237:
						{
							int num3 = 0;
							if (dictionary2.ContainsKey("seq_num")) {
								num3 = Convert.ToInt32(dictionary2["seq_num"]);
							}
							if (SCGameVariablesConfigManager.Instance().IsStrictPurchaseFromFoodTruck() && num3 < this.mUnlockedSlotCount) {
								SCChefStoreSlotInfo sCChefStoreSlotInfo5 = this.mSaleSlotInfos[num3];
								SCChefStoreSlotStates sCChefStoreSlotStates = SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty;
								this.mAllPendingItemsPriceCount -= sCChefStoreSlotInfo5.mSalePrice;
								if (this.mAllPendingItemsPriceCount < 0) {
									this.mAllPendingItemsPriceCount = 0;
								}
								if (sCChefStoreSlotInfo5.mCreditedCoins > 0) {
									int num4 = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForCoins((uint)sCChefStoreSlotInfo5.mCreditedCoins);
									SCUserDetailsManager.Instance.AddToCashCount(num4, true);
									SCUserDetailsManager.Instance.SpendCoins(sCChefStoreSlotInfo5.mCreditedCoins);
									sCChefStoreSlotInfo5.mCreditedCoins = 0;
								}
								if (dictionary2.ContainsKey("sale_status")) {
									sCChefStoreSlotStates = (SCChefStoreSlotStates)Convert.ToInt32(dictionary2["sale_status"]);
								}
								// An empty status from the server empties the slot, a sold status
								// becomes SoldToOthers with the buyer recorded, and any other
								// status leaves the slot unchanged.
								if (sCChefStoreSlotStates == SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty) {
									sCChefStoreSlotInfo5.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty;
								}
								else if (sCChefStoreSlotStates == SCChefStoreSlotStates.eSCChefStoreSlotStateSold) {
									sCChefStoreSlotInfo5.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateSoldToOthers;
									if (dictionary2.ContainsKey("sold_to_user_id")) {
										sCChefStoreSlotInfo5.mPurchasedUserId = (dictionary2["sold_to_user_id"] as string);
									}
									string text = string.Empty;
									if (dictionary2.ContainsKey("name_e")) {
										text = (dictionary2["name_e"] as string);
									}
									// Here name_e is only URL decoded, unlike
									// LoadChefStoreInfoFrom, which also Base64 decodes it.
									if (text.Length > 0) {
										sCChefStoreSlotInfo5.mPurchasedUserName = SCUtilities.GetURLDecode(text);
									}
									else if (dictionary2.ContainsKey("name")) {
										sCChefStoreSlotInfo5.mPurchasedUserName = (dictionary2["name"] as string);
									}
								}
								SCChefStoreUpdateTarget sCChefStoreUpdateTarget6 = this.mUpdateTagets[num3];
								if (sCChefStoreUpdateTarget6.mSelector != null) {
									SCChefStoreUpdateTarget target = sCChefStoreUpdateTarget6;
									if (target.mSelector != null) {
										target.mSelector(num3);
									}
									this.mUpdateTagets.Remove(num3);
								}
							}
							return;
						}
						default:
							return;
						}
					}
				}
			}
		}
	}
	public void ChefStoreRequestDidFail(object inObject)
	{
	}
	/// <summary>
	/// Collects each distinct non-empty purchaser Facebook id, skipping bot1, and asks
	/// CImageManager for their images. While a request is outstanding it only flags that the data
	/// changed, and CreatedChefStorePurchaserFBImages then starts a new request instead of applying
	/// the old result.
	/// </summary>
	public void CreateChefStorePurchaserFBImages()
	{
		if (!this.mIsFetchingPurchaserImage) {
			int count = this.mSaleSlotInfos.Count;
			List<string> list = new List<string>();
			list.Clear();
			for (int i = 0; i < count; i++) {
				string mPurchasedFBId = this.mSaleSlotInfos[i].mPurchasedFBId;
				if (mPurchasedFBId != string.Empty && mPurchasedFBId != "bot1" && !list.Contains(mPurchasedFBId)) {
					list.Add(mPurchasedFBId);
				}
			}
			// The fetching flag is set only when there is at least one id, but the image manager
			// is called even with an empty list.
			if (list.Count > 0) {
				this.mIsFetchingPurchaserImage = true;
			}
			CImageManager.Instance().CreateChefStoreImageRefs(list);
		}
		else {
			this.mHasFreshListOfPurchaserImages = true;
		}
	}
	/// <summary>
	/// Applies returned textures to slots by Facebook id and refreshes the store scene. If slot
	/// data changed during the request, the textures are dropped and a new request is made with the
	/// current ids.
	/// </summary>
	public void CreatedChefStorePurchaserFBImages(Dictionary<string, Texture2D> inImageRef)
	{
		if (!this.mHasFreshListOfPurchaserImages) {
			foreach (SCChefStoreSlotInfo current in this.mSaleSlotInfos) {
				if (!string.IsNullOrEmpty(current.mPurchasedFBId) && inImageRef.ContainsKey(current.mPurchasedFBId)) {
					current.mPurchasedFBImageRef = inImageRef[current.mPurchasedFBId];
				}
			}
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateChefStoreSceneFBImages();
			this.mIsFetchingPurchaserImage = false;
		}
		else {
			this.mIsFetchingPurchaserImage = false;
			this.mHasFreshListOfPurchaserImages = false;
			this.CreateChefStorePurchaserFBImages();
		}
	}
}
}
