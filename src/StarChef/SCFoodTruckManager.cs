/*
 * Keeps the food-truck shop state in one shared instance: the items on sale, a fallback list of
 * default items, the total of reserved purchase prices and the game time the current visit began.
 * FetchAllItemsFromServer, CheckStatusOfAllItems and RequestForPurchaseOfItem post requests
 * through SCNetworkInterface, and FoodTruckRequestDidComplete or FoodTruckRequestDidFail applies
 * each answer to mTruckItemInfos and runs UI callbacks stored in mUpdateTagets.
 * CreateAFoodTruckInTerrain spawns two trucks on a traffic path. FoodTruckInShopPosition,
 * FoodTruckInReloadPosition and LeaveCurrentFoodTruckToShoping drive the park cycle of whichever
 * truck mCurrentFoodTruckType names, and that truck alternates at each reload. Seller images are
 * requested in CreateFoodTruckSellerFBImages and applied in CreatedFoodTruckFBImages, with two
 * flags merging requests that overlap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Neuron;


namespace StarChef
{
	public class SCFoodTruckManager
	{
		/// <summary>
		/// Shared instance, created on the first read of Instance and reused after that.
		/// </summary>
		private static SCFoodTruckManager instance;
		
		/// <summary>
		/// Items shown in the truck. Requests send each item's list position as seq_num, and
		/// replies find the item again by that position, so the list must keep its order and size
		/// while a request is outstanding.
		/// </summary>
		private List<SCFoodTruckItemInfo>				mTruckItemInfos;
		/// <summary>
		/// Items parsed by LoadFoodTruckDefaultItemsFrom. FoodTruckInShopPosition copies them into
		/// mTruckItemInfos when no fresh items exist, capped by mMaxDefaultItemDisplayCount.
		/// </summary>
		private List<SCFoodTruckItemInfo>				mDefaultTruckItemInfos;

		/// <summary>
		/// Makes LoadSavedFoodTruckInfo read saved data once per instance.
		/// </summary>
		private bool									mIsDataLoaded;
		/// <summary>
		/// Set when a get-items or check-status request is posted. Cleared by the success reply of
		/// either kind, or by a check-status error reply.
		/// </summary>
		private bool									mIsCheckingItemStatus;

		/// <summary>
		/// Game time at which the current visit started, on the clock of
		/// SCGameTimeManager.GetCurrentTime. Zero means no visit is recorded, and then
		/// CreateAFoodTruckInTerrain fetches fresh items.
		/// </summary>
		private double									mItemLastLoadTime;
		/// <summary>
		/// UI callbacks keyed by seq_num for buy requests. The single check-status callback is
		/// keyed by mTruckItemInfos.Count, which is never a valid index. The reply looks it up by
		/// the Count at reply time, so the list must keep its size in between.
		/// </summary>
		private Dictionary<int, SCFoodTruckUpdateTarget>mUpdateTagets;
		
		/// <summary>
		/// Entity id of the truck now serving; FoodTruckInReloadPosition switches it between truck
		/// one and truck two.
		/// </summary>
		private int										mCurrentFoodTruckType;
		
		/// <summary>
		/// Sum of mSalePrice over strict-mode purchases that were posted but not yet answered.
		/// Replies subtract from it and clamp it at zero.
		/// </summary>
		private int										mAllPendingItemsPriceCount;

		/// <summary>
		/// Set when a get-items reply loads at least one item, or when the reply arrives while the
		/// truck is parked with its scene visible. FetchAllItemsFromServer clears it.
		/// </summary>
		private bool									mIsFreshItemLoaded;
		private bool									mIsDataUpdated;
		/// <summary>
		/// Together with mUpdateToken, marks a save that was written but not yet confirmed.
		/// UpdatedToServer clears it when the matching token comes back.
		/// </summary>
		private bool									mIsSentToServer;
		private double									mUpdateToken;
		/// <summary>
		/// True while mTruckItemInfos holds copies of default items rather than server items. A
		/// get-items reply that rebuilds the list resets it.
		/// </summary>
		private bool									mIsLoadedDefaultItems;
		/// <summary>
		/// Cap on how many default items are copied. Zero, or any value not below the number of
		/// defaults, copies them all.
		/// </summary>
		private int										mMaxDefaultItemDisplayCount;
		
		/// <summary>
		/// Marks an image request in flight. The next flag records that the item list changed
		/// during that request, so its result is discarded and a new request is made.
		/// </summary>
		private bool									mIsFetchingSellerImage;
		private bool									mHasFreshListOfSellerImages;
		
		/// <summary>
		/// Starts with empty lists, truck one as the current truck and no visit time. Unless
		/// LoadSavedFoodTruckInfo restores a time, the first CreateAFoodTruckInTerrain call
		/// therefore fetches items.
		/// </summary>
		public SCFoodTruckManager ()
		{
			mTruckItemInfos 	= new List<SCFoodTruckItemInfo>();
			mDefaultTruckItemInfos	= new List<SCFoodTruckItemInfo>();
			mIsFreshItemLoaded	= false;
			mIsFetchingSellerImage		= false;
			mHasFreshListOfSellerImages = false;

			mIsLoadedDefaultItems = false;
			mIsDataLoaded 		= false;
			mUpdateTagets	  	= new Dictionary<int, SCFoodTruckUpdateTarget>();
			
			mItemLastLoadTime 		= 0;
			mCurrentFoodTruckType 	= (int)SCGameEntityId.eSCGameEntityIdFoodTruckOne;	
			mAllPendingItemsPriceCount = 0;
			
			mIsCheckingItemStatus = false;
			mMaxDefaultItemDisplayCount = 0;
 		}
		
		public static SCFoodTruckManager Instance
		{
			get 
			{
				if (instance == null) {
					instance = new SCFoodTruckManager ();
				}
				return instance;
			}
		}
		
		public double GetItemLastLoadTime()
		{
			return mItemLastLoadTime;
		}
		
		/// <summary>
		/// Reports pending save work: a change not yet written, or a written save still waiting for
		/// UpdatedToServer.
		/// </summary>
		public bool IsDataUpdated()
		{
			return mIsDataUpdated || mIsSentToServer;
		}
		
		public int GetCurrentFoodTruckType()
		{
			return mCurrentFoodTruckType;
		}
		
		public int GetAllPendingItemsPriceCount()
		{
			return mAllPendingItemsPriceCount;
		}
		
		/// <summary>
		/// Runs when the garbage collector finalizes the object. It asks the network interface to
		/// drop every sector registered for this target, then empties both lists.
		/// </summary>
		~SCFoodTruckManager()
		{
			SCNetworkInterface.Instance().RemoveAllSectorsForTarget(this);
			mTruckItemInfos.Clear();
			mDefaultTruckItemInfos.Clear();
		}
		
		/// <summary>
		/// Reads last_load_time from the food_truck_details object of saved JSON. Example:
		/// {"food_truck_details":{"last_load_time":1000}} sets mItemLastLoadTime to 1000.
		/// mIsDataLoaded is set even when no data was found, so every later call is ignored.
		/// </summary>
		public void LoadSavedFoodTruckInfo(object inJsonValue)
		{
			if(!mIsDataLoaded)
			{
				Dictionary<string, object> jsonDict = inJsonValue as Dictionary<string, object>;
				if(inJsonValue != null)
				{
					Dictionary<string, object> savedInfos = jsonDict["food_truck_details"] as Dictionary<string, object>;
					if(savedInfos != null)
					{
						mItemLastLoadTime = Convert.ToDouble(savedInfos["last_load_time"]);
					}
				}
				mIsDataLoaded = true;
			}
		}
		
		/// <summary>
		/// Writes last_load_time under food_truck_details when a change is pending, when an earlier
		/// write is still unconfirmed, or when a full save is asked for (inOnlyUpdated false).
		/// Dictionary.Add throws if inWriter already holds that key.
		/// </summary>
		public void SaveFoodTruckInfo(Dictionary<string, object> inWriter, bool inOnlyUpdated, double inToken)
		{
			Dictionary<string, double> savedInfos = new Dictionary<string, double>();
			if(mIsDataUpdated || mIsSentToServer || (inOnlyUpdated == false))
			{
				savedInfos.Add("last_load_time", mItemLastLoadTime);
				inWriter.Add("food_truck_details", savedInfos);
				
				// After writing, the state moves from changed to sent. It stays there until
				// UpdatedToServer receives the token stored here.
				mIsDataUpdated = false;
				mIsSentToServer = true;
				mUpdateToken = inToken;
			}
		}
		
		/// <summary>
		/// Replaces mDefaultTruckItemInfos with the entries of the JSON items array. Each field is
		/// optional, and a missing field keeps the value a new SCFoodTruckItemInfo starts with. The
		/// display cap is stored whenever the JSON parses as an object, even when items is absent
		/// or null.
		/// </summary>
		public void LoadFoodTruckDefaultItemsFrom(string inItems, int inMaxItemDisplayCount)
		{
			Dictionary<string, object> jsonOutput;
			jsonOutput= SCUtilities.Deserialize(inItems) as Dictionary<string, object>;
			if(jsonOutput != null)
			{
				// The items key must exist; indexing a missing key throws.
				List<object> items = jsonOutput["items"] as List<object>;
				if(items != null)
				{
					// The old defaults are dropped only once a non-null items list is present, so
					// unparsable input leaves them intact.
					mDefaultTruckItemInfos.Clear();
					for(int obj = 0; obj < items.Count; obj++)
					{
						Dictionary<string, object> itemInfo = items[obj] as Dictionary<string, object>;
						SCFoodTruckItemInfo truckItemInfo = new SCFoodTruckItemInfo();
						if(itemInfo.ContainsKey("slot_id"))
						{
							truckItemInfo.mItermSlotId = Convert.ToInt32(itemInfo["slot_id"]);
						}
						if(itemInfo.ContainsKey("m_id"))
						{
							truckItemInfo.mMongoId = itemInfo["m_id"] as string;
						}
						if(itemInfo.ContainsKey("entity_id"))
						{
							truckItemInfo.mItermID = Convert.ToInt32(itemInfo["entity_id"]);
						}
						if(itemInfo.ContainsKey("sale_count"))
						{
							truckItemInfo.mSaleCount = Convert.ToInt32(itemInfo["sale_count"]);
						}
						if(itemInfo.ContainsKey("sale_price"))
						{
							truckItemInfo.mSalePrice = Convert.ToInt32(itemInfo["sale_price"]);
						}
						if(itemInfo.ContainsKey("sale_time"))
						{
							truckItemInfo.mSaleTime = Convert.ToInt32(itemInfo["sale_time"]);
						}
						if(itemInfo.ContainsKey("user_id"))
						{
							truckItemInfo.mSellerId = itemInfo["user_id"] as string;
						}
						
						if(itemInfo.ContainsKey("sale_status"))
						{
							truckItemInfo.mItemStatus = (SCFoodTruckItemStatus)Convert.ToInt32(itemInfo["sale_status"]);
						}
						
						// A non-empty seller_name_e is URL-decoded, then base64-decoded, and takes
						// precedence over plain seller_name. An empty or missing encoded name
						// falls back to seller_name.
						string sellerName = string.Empty;
						if(itemInfo.ContainsKey("seller_name_e"))
						{
							sellerName = itemInfo["seller_name_e"] as string;
						}

						if(sellerName.Length > 0)
						{
							truckItemInfo.mSellerName = SCUtilities.Base64Decode(SCUtilities.GetURLDecode(sellerName));			
						}
						else if(itemInfo.ContainsKey("seller_name"))
						{
							truckItemInfo.mSellerName = itemInfo["seller_name"] as string;
						}
						
						if(itemInfo.ContainsKey("fb_id"))
						{
							truckItemInfo.mSellerFBId = itemInfo["fb_id"] as string;
						}
						
						// Purchase-side fields start blank; in this file only a strict-mode 302
						// buy reply fills them.
						truckItemInfo.mPurchasedUserName = string.Empty;
						truckItemInfo.mPurchasedUserId = string.Empty;
						truckItemInfo.mCreditedCoins = 0;
						truckItemInfo.mIsSentToServer = false;
						
						mDefaultTruckItemInfos.Add(truckItemInfo);
					}
				}
				mMaxDefaultItemDisplayCount = inMaxItemDisplayCount;
			}
		}
		
		/// <summary>
		/// Clears the sent flag only when the token matches the one SaveFoodTruckInfo stored. Both
		/// are truncated to int before the comparison, so tokens 1712.3 and 1712.9 both become 1712
		/// and match.
		/// </summary>
		public void UpdatedToServer(double inToken)
		{
			if(mIsSentToServer)
			{
				if((int)inToken == (int)mUpdateToken)
				{
					mIsSentToServer = false;
				}
			}
		}
		
		public int GetFoodTruckItemCount()
		{
			return mTruckItemInfos.Count;
		}
		
		/// <summary>
		/// Returns null for an index outside the list instead of throwing.
		/// </summary>
		public SCFoodTruckItemInfo GetFoodTruckInfo(int inIndex)
		{
			SCFoodTruckItemInfo itemInfo = null;
			if(inIndex >= 0 && inIndex < mTruckItemInfos.Count)
			{
				itemInfo = mTruckItemInfos[inIndex];
			}
			return itemInfo;
		}
		
		public bool IsCheckingStatus()
		{
			return mIsCheckingItemStatus;
		}

		/// <summary>
		/// Posts a buy for the item at inItemIndex unless a buy for that index already has an entry
		/// in mUpdateTagets. In strict mode the price is only reserved, and the goods are granted
		/// when the success reply arrives. Otherwise the goods, the coin spend, the events and the
		/// UI callback all happen at once, and the request only informs the server.
		/// </summary>
		public void RequestForPurchaseOfItem(int inItemIndex, int inCoinsCredited, CSelectorWithParam inUISelector = null)
		{
			if(!mUpdateTagets.ContainsKey(inItemIndex))
			{
				if(inItemIndex < mTruckItemInfos.Count)
				{
					SCFoodTruckUpdateTarget updateTarget = new SCFoodTruckUpdateTarget();
					updateTarget.mSelector = inUISelector;
					mUpdateTagets.Add(inItemIndex, updateTarget);
					
					// The restaurant name is base64-encoded, then URL-encoded, which is the
					// reverse of how seller names are decoded on load.
					string userRestName = SCUtilities.GetURLEncode(SCUtilities.Base64Encode(SCUserDetailsManager.Instance.GetRestaurantNameOfUser()));
					SCUserFaceBookInfo fbInfo = SCUserDetailsManager.Instance.GetFaceBookInfoOfUser();
					SCFoodTruckItemInfo itemInfo = mTruckItemInfos[inItemIndex];
					
					Dictionary<string, object> buynameFoodTruckItem = new Dictionary<string, object>();
					buynameFoodTruckItem.Add("m_id", itemInfo.mMongoId);
					buynameFoodTruckItem.Add("seq_num", inItemIndex);
					buynameFoodTruckItem.Add("user_id", itemInfo.mSellerId);
					buynameFoodTruckItem.Add("entity_id", itemInfo.mItermID);
					buynameFoodTruckItem.Add("slot_id", itemInfo.mItermSlotId);
					
					buynameFoodTruckItem.Add("fb_id", fbInfo.mFaceBookID);
					buynameFoodTruckItem.Add("rest_name_e", userRestName);
					buynameFoodTruckItem.Add("fb_name", fbInfo.mFaceBookName);
					
					if(SCGameVariablesConfigManager.Instance().IsStrictPurchaseFromFoodTruck())
					{
						mAllPendingItemsPriceCount += itemInfo.mSalePrice;
						// Kept until the reply. On a strict-mode 302 reply these coins are spent,
						// their cash equivalent is added and the field is zeroed.
						itemInfo.mCreditedCoins = inCoinsCredited;
					}
					else
					{
						//i.e, this product as bought
						itemInfo.mItemStatus = SCFoodTruckItemStatus.eSCFoodTruckItemStatePurchased;
						
						SCGameEntity purchasedItem = SCGameEntityManager.Instance.GetGameEntity((uint)itemInfo.mItermID);
						SCGameEntityTypes entityType = SCGameEntity.GetGameEntityType((uint)itemInfo.mItermID);
						// Recipes go to cooked stock and refresh the order wheel, and farm items
						// go to ingredients. Other entity types get only the storage refresh, the
						// coin spend and the events.
						if( entityType  == SCGameEntityTypes.eSCGameEntityTypeRecipe)
						{
							SCGameStateManager.Instance.AddCookedRecipe((uint)itemInfo.mItermID, itemInfo.mSaleCount);
							SCUserInterfaceManager.Instance().GetGameScene().UpdateOrderWheelOnTerrain();
						}
						else if(entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
						{
							SCGameStateManager.Instance.AddAvailableIngredient((uint)itemInfo.mItermID, itemInfo.mSaleCount);
						}
						
						SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
						SCUserDetailsManager.Instance.UpdateChefStorePurchaseInfo(itemInfo);
						SCUserDetailsManager.Instance.SpendCoins(itemInfo.mSalePrice);
						itemInfo.mCreditedCoins = 0;
						
						SCEventManager.Instance.SendCoinSinksByLevelEvent((int)SCEventCoinSinksByLevel.eSCEventCoinSinksByLevelAttributeSinkFoodTruck, itemInfo.mSalePrice);
						SCEventManager.Instance.SendChefsStore_FoodTruckItemBoughtEvent(purchasedItem.GetEntityName(), itemInfo.mSaleCount, itemInfo.mSalePrice, (int)entityType);
						
						// The target stays registered here. The reply later passes through
						// BuyItemAtIndex, which calls the selector again and removes the entry,
						// and that ends the pending state for this index.
						if(updateTarget.mSelector != null)
						{
							updateTarget.mSelector(inItemIndex);
						}
					}
					
					// Marks the item as awaiting the server. The strict-mode success and 302
					// replies reset it, and so does any request failure.
					itemInfo.mIsSentToServer = true;
					// All three request kinds share the same start, complete and fail handlers,
					// which tell them apart by message_type.
					SCNetworkInterface.Instance().PostRequest(buynameFoodTruckItem, SC_MESSAGE_TYPE.SCM_FOODTRUCK_BUY_ITEM, this, FoodTruckRequestDidStart, FoodTruckRequestDidComplete, FoodTruckRequestDidFail, true);
				}
			}
		}
		
		/// <summary>
		/// Starts a fresh visit. It backdates the load time, empties the item list and asks for
		/// items by player level plus the order manager's required recipe and garden ids. It adds
		/// needs_default_items when no defaults are loaded yet.
		/// </summary>
		public void FetchAllItemsFromServer()
		{
			mIsFreshItemLoaded = false;
			
			double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
			int foodTruckArrivalTime = SCFoodTruckConfigManager.Instance.GetFoodTruckDisplayTime();
			// Backdates the visit by just over one display period. Example: now 5000 and display
			// time 600 give 4399.9. One unit later, FoodTruckInShopPosition computes 600 -
			// (int)601.1 = -1 and treats the visit as expired.
			mItemLastLoadTime = currentTime - foodTruckArrivalTime - 0.1f;
			
			// With the list empty, a truck that reaches its shop spot before the reply gets
			// default items instead.
			mTruckItemInfos.Clear();
			
			mIsCheckingItemStatus = true;
			Dictionary<string, object> checkAllitemFoodTruck = new Dictionary<string, object>();
			uint levelValue = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			checkAllitemFoodTruck.Add("level", (int)levelValue);
			List<int> listOfItems = new List<int> ();
			listOfItems = SCOrderManager.Instance.GetRequiredItemListToRequestForFoodTruck();
			checkAllitemFoodTruck.Add("req_items", listOfItems);
			
			listOfItems = SCOrderManager.Instance.GetRequiredGardenItemListToRequestForFoodTruck();
			checkAllitemFoodTruck.Add("req_garden_items", listOfItems);
			
			if(mDefaultTruckItemInfos.Count == 0)
			{
				checkAllitemFoodTruck.Add("needs_default_items", true);
			}
			SCNetworkInterface.Instance().PostRequest(checkAllitemFoodTruck, SC_MESSAGE_TYPE.SCM_FOODTRUCK_GET_ITEMS, this, FoodTruckRequestDidStart, FoodTruckRequestDidComplete, FoodTruckRequestDidFail, true);
		}
		
		/// <summary>
		/// Posts the seq_num, ids and slot of every current item so the server can report each sale
		/// status. If a callback is already waiting under the mTruckItemInfos.Count key, the
		/// earlier one is kept and inUISelector is not stored.
		/// </summary>
		public void CheckStatusOfAllItems(CSelectorWithParam inUISelector = null)
		{
			SCFoodTruckUpdateTarget updateTarget = new SCFoodTruckUpdateTarget();
			updateTarget.mSelector = inUISelector;
			
			if(!mUpdateTagets.ContainsKey(mTruckItemInfos.Count))
			{
				mUpdateTagets.Add(mTruckItemInfos.Count, updateTarget);
			}
			
			Dictionary<string, object> checkstatusFoodTruck = new Dictionary<string, object>();
			mIsCheckingItemStatus = true;
			List< Dictionary<string, object> > listOfItems = new List<Dictionary<string, object>>();
			for(int i = 0; i < mTruckItemInfos.Count; i++)
			{
				SCFoodTruckItemInfo truckItemInfo = mTruckItemInfos[i];
				Dictionary<string, object> itemInfo = new Dictionary<string, object>();
				itemInfo.Add("m_id", truckItemInfo.mMongoId);
				itemInfo.Add("seq_num", i);
				itemInfo.Add("user_id", truckItemInfo.mSellerId);
				itemInfo.Add("entity_id", truckItemInfo.mItermID);
				itemInfo.Add("slot_id", truckItemInfo.mItermSlotId);
				listOfItems.Add(itemInfo);
			}
			
			checkstatusFoodTruck.Add("items", listOfItems);
			SCNetworkInterface.Instance().PostRequest(checkstatusFoodTruck, SC_MESSAGE_TYPE.SCM_FOODTRUCK_CHECK_STATUS, this, FoodTruckRequestDidStart, FoodTruckRequestDidComplete, FoodTruckRequestDidFail, true);
		}
		
		/// <summary>
		/// With every target gone, later buy replies reach BuyItemAtIndex's else branch and
		/// check-status replies refresh the scene directly.
		/// </summary>
		public void RemoveAllUpdateSelectors()
		{
			mUpdateTagets.Clear();
		}
		
		/// <summary>
		/// Called after a buy reply. With a pending target, it runs the UI callback with the index
		/// and removes the entry. Without one, in strict mode and with the food-truck scene absent,
		/// it shows the storage-collection UI for the bought goods.
		/// </summary>
		public void BuyItemAtIndex(int inSeqNum)
		{
			if(inSeqNum < mTruckItemInfos.Count)
			{
				if(mUpdateTagets.ContainsKey(inSeqNum))
				{
					SCFoodTruckUpdateTarget updateTarget = mUpdateTagets[inSeqNum];
					
					if(updateTarget.mSelector != null)
					{
						updateTarget.mSelector(inSeqNum);
					}
					
					mUpdateTagets.Remove(inSeqNum);
				}
				else
				{
					//only need to check
					CRenderElement uiScene 	   		 	= SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement;
					SCFoodTruckScene foodTruckScene = uiScene.ChildWithTag<SCFoodTruckScene>((int)SC_UI_SCENE_TYPE.foodtruck_scene, true);
					if(foodTruckScene == null && SCGameVariablesConfigManager.Instance().IsStrictPurchaseFromFoodTruck())
					{
						SCFoodTruckItemInfo itemInfo = mTruckItemInfos[inSeqNum];
						List<SCGameObject> foodTruckList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)mCurrentFoodTruckType);
						CSize screenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
						// The collection popup defaults to the screen centre and moves to the
						// current truck's screen position when that truck exists as an SCVehicle.
						CPoint collInfoPoint = CGeometry.CPointMake(screenSize.width/2, screenSize.height/2);
						if(foodTruckList.Count > 0)
						{
							SCVehicle foodTruck = foodTruckList[0] as SCVehicle;
							if(foodTruck != null)
							{
								SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
								SCTiledGameEntity foodTruckEntity = (SCTiledGameEntity)foodTruck.GetGameEntityRef();
								CPoint foodTruckPos = foodTruck.GetTilePosition();
								// The tile position is shifted back by the entity's tile width and
								// height, then turned into map coordinates and then screen
								// coordinates.
								foodTruckPos.x = foodTruckPos.x - foodTruckEntity.GetDimension().width;
								foodTruckPos.y = foodTruckPos.y - foodTruckEntity.GetDimension().height;
								
								CPoint posInMap = tileMapScene.GetTileMapInfo().PositionForTileCoord(foodTruckPos);
								collInfoPoint = tileMapScene.GetScreenPoint(posInMap);
							}
						}
						SCGameEntity storageItem = SCGameEntityManager.Instance.GetGameEntity((uint)itemInfo.mItermID);
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(storageItem, collInfoPoint, itemInfo.mSaleCount);
					}
				}
			}
		}
		
		/// <summary>
		/// Start callback for every request; it does nothing.
		/// </summary>
		public void FoodTruckRequestDidStart(object inObject)
		{
			
		}
		
		/// <summary>
		/// Handles buy, status and item list answers (under their reply types). Status OK and status 302 are handled
		/// separately; other statuses do nothing.
		/// </summary>
		public void FoodTruckRequestDidComplete(object inObject)
		{
			// The reply must be a dictionary. message_type selects the handler, and message_data
			// carries the payload with its status.
			Dictionary<string, object> CompleteObject = inObject as Dictionary<string, object>;

			if(CompleteObject.ContainsKey("message_type"))
			{
				int message_type = Convert.ToInt32(CompleteObject["message_type"]);
				if(CompleteObject.ContainsKey("message_data"))
				{
					//it is an immutable object ie no need to copy
					Dictionary<string,object> result;
					result = CompleteObject["message_data"] as Dictionary<string,object>;
					
					if(result.ContainsKey("status"))
					{
						int status = Convert.ToInt32(result["status"]);
						//301 == SC_MESSAGE_STATUS.SCM_OK
						
						if((int)SC_MESSAGE_STATUS.SC_STATUS_SUCCESS == status)
						{
							switch(message_type)
							{
							case( (int)SC_MESSAGE_TYPE.SCR_FOODTRUCK_BUY_ITEM ):
							{
								// seq_num echoes the index sent with the buy, so the item is found
								// by position in the current list, which must not have been
								// refetched in between.
								int seqNum = Convert.ToInt32(result["seq_num"]);
								if(SCGameVariablesConfigManager.Instance().IsStrictPurchaseFromFoodTruck())									
								{
									SCFoodTruckItemInfo purchasedItemInfo = mTruckItemInfos[seqNum];
									
									purchasedItemInfo.mItemStatus = SCFoodTruckItemStatus.eSCFoodTruckItemStatePurchased;
									
									// Releases the reserved price. Example: 150 pending minus a
									// 100 price leaves 50. 100 pending minus a 150 price gives
									// -50, which is clamped to 0.
									mAllPendingItemsPriceCount -= purchasedItemInfo.mSalePrice;
									
									if(mAllPendingItemsPriceCount < 0)
									{
										mAllPendingItemsPriceCount = 0;
									}
									purchasedItemInfo.mIsSentToServer = false;
									
									// Grants the goods exactly as the immediate branch of
									// RequestForPurchaseOfItem does, now that the server has
									// confirmed.
									SCGameEntity purchasedItem = SCGameEntityManager.Instance.GetGameEntity((uint)purchasedItemInfo.mItermID);
									SCGameEntityTypes entityType = SCGameEntity.GetGameEntityType((uint)purchasedItemInfo.mItermID);
									if( entityType  == SCGameEntityTypes.eSCGameEntityTypeRecipe)
									{
										SCGameStateManager.Instance.AddCookedRecipe((uint)purchasedItemInfo.mItermID, purchasedItemInfo.mSaleCount);
										SCUserInterfaceManager.Instance().GetGameScene().UpdateOrderWheelOnTerrain();
									}
									else if(entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
									{
										SCGameStateManager.Instance.AddAvailableIngredient((uint)purchasedItemInfo.mItermID, purchasedItemInfo.mSaleCount);
									}
									
									SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
									SCUserDetailsManager.Instance.UpdateChefStorePurchaseInfo(purchasedItemInfo);
									SCUserDetailsManager.Instance.SpendCoins(purchasedItemInfo.mSalePrice);
									purchasedItemInfo.mCreditedCoins = 0;
									
									SCEventManager.Instance.SendCoinSinksByLevelEvent((int)SCEventCoinSinksByLevel.eSCEventCoinSinksByLevelAttributeSinkFoodTruck, purchasedItemInfo.mSalePrice);
									SCEventManager.Instance.SendChefsStore_FoodTruckItemBoughtEvent(purchasedItem.GetEntityName(), purchasedItemInfo.mSaleCount, purchasedItemInfo.mSalePrice, (int)entityType);
								}
								
								// Runs in both modes, so the UI callback for this index fires and
								// its entry is removed.
								BuyItemAtIndex(seqNum);
								break;
							}
							case( (int)SC_MESSAGE_TYPE.SCR_FOODTRUCK_CHECK_STATUS ):
							{
								mIsCheckingItemStatus = false;
								// Reply items carry seq_num and sale_status. Indices beyond the
								// current list are skipped, and items already marked purchased
								// locally keep that status.
								List<object> items = result["items"] as List<object>;
								if(items != null)
								{
									for(int i = 0; i < items.Count; i++)
									{
										Dictionary<string, object> itemInfo = items[i] as Dictionary<string, object>;
										int seqNum = Convert.ToInt32(itemInfo["seq_num"]);
										if(seqNum < mTruckItemInfos.Count)
										{
											SCFoodTruckItemInfo truckItemInfo = mTruckItemInfos[seqNum];
											if(truckItemInfo.mItemStatus != SCFoodTruckItemStatus.eSCFoodTruckItemStatePurchased)
											{
												truckItemInfo.mItemStatus = (SCFoodTruckItemStatus)Convert.ToInt32(itemInfo["sale_status"]);
												// For items this player hasn't bought, a server
												// status of Empty or Purchased is shown as Sold.
												if(truckItemInfo.mItemStatus == SCFoodTruckItemStatus.eSCFoodTruckItemStateEmpty || truckItemInfo.mItemStatus == SCFoodTruckItemStatus.eSCFoodTruckItemStatePurchased) 
												{
													truckItemInfo.mItemStatus = SCFoodTruckItemStatus.eSCFoodTruckItemStateSold;
												}
											}
										}
									}
									//GetUpdateTarget And remove from Dictionary
									if(mUpdateTagets.ContainsKey(mTruckItemInfos.Count))
									{
										// Found under the same Count key used when posting. The
										// selector always receives 0 here.
										SCFoodTruckUpdateTarget updateTarget = mUpdateTagets[mTruckItemInfos.Count];
										if(updateTarget.mSelector != null)
										{
											updateTarget.mSelector(0);
										}
										
										mUpdateTagets.Remove(mTruckItemInfos.Count);
									}
									else//i.e not updating in store need to check , just seeing storage UI
									{
										CRenderElement uiScene 	   		 	= SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement;
										SCFoodTruckScene foodTruckScene = uiScene.ChildWithTag<SCFoodTruckScene>((int)SC_UI_SCENE_TYPE.foodtruck_scene, true);
										// Without a callback, a visible food-truck scene refreshes
										// all its items directly.
										if(foodTruckScene != null && foodTruckScene.renderElement.IsVisible())
										{
											foodTruckScene.UpdateItemAllItems(null);
										}
									}
								}
							}
								break;
							case( (int)SC_MESSAGE_TYPE.SCR_FOODTRUCK_GET_ITEMS ):
							{
								mIsCheckingItemStatus = false;
								bool isFoodTruckparked = false;
								bool isFoodTruckDownloaded = false;
								
								List<SCGameObject> foodTruckList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)mCurrentFoodTruckType);
								if(foodTruckList.Count > 0)
								{
									SCVehicle foodTruck = foodTruckList[0] as SCVehicle;
									if(foodTruck != null)
									{
										CRenderElement uiScene 	   		 	= SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement;
										SCFoodTruckScene foodTruckScene = uiScene.ChildWithTag<SCFoodTruckScene>((int)SC_UI_SCENE_TYPE.foodtruck_scene, true);
										// The truck counts as parked with its shop open only when
										// the scene is also visible.
										isFoodTruckDownloaded = (foodTruckScene != null && foodTruckScene.renderElement.IsVisible());
										
										isFoodTruckparked  = foodTruck.IsParkOn();
									}							
								}
								
								// In that case the reply's items aren't applied, the shown list
								// stays as it is, and only mIsFreshItemLoaded is set.
								if(isFoodTruckparked && isFoodTruckDownloaded)
								{
									mIsFreshItemLoaded = true;
									mIsCheckingItemStatus = false;
								}
								else
								{
									// The list is rebuilt from the reply. These lookups index keys
									// directly, so every key read this way must be present, even
									// if its value is null; only seller_name is checked with
									// ContainsKey.
									List<object> items = result["items"] as List<object>;
									if(items != null)
									{
										mTruckItemInfos.Clear();
										mIsLoadedDefaultItems = false;
										
										for(int i = 0; i < items.Count; i++)
										{
											Dictionary<string, object> itemInfo = items[i] as Dictionary<string, object>;
											SCFoodTruckItemInfo truckItemInfo = new SCFoodTruckItemInfo();
											
											if(itemInfo["m_id"] != null)
											{
												truckItemInfo.mMongoId = itemInfo["m_id"] as string;
											}
											
											if(itemInfo["slot_id"] != null)
											{
												truckItemInfo.mItermSlotId = Convert.ToInt32(itemInfo["slot_id"]);
											}
											
											if(itemInfo["entity_id"] != null)
											{
												truckItemInfo.mItermID = Convert.ToInt32(itemInfo["entity_id"]);
											}
											
											if(itemInfo["sale_count"] != null)
											{
												truckItemInfo.mSaleCount = Convert.ToInt32(itemInfo["sale_count"]);
											}
											//per unit cost not required
											if(itemInfo["sale_price"] != null)
											{
												truckItemInfo.mSalePrice = Convert.ToInt32(itemInfo["sale_price"]);
											}
											
											if(itemInfo["sale_time"] != null)
											{
												truckItemInfo.mSaleTime = Convert.ToInt32(itemInfo["sale_time"]);
											}
											
											if(itemInfo["user_id"] != null)
											{
												truckItemInfo.mSellerId = itemInfo["user_id"] as string;
											}
											
											string sellerName = string.Empty;
											if(itemInfo["seller_name_e"] != null)
											{
												sellerName = itemInfo["seller_name_e"] as string;
											}

											if(sellerName.Length > 0)
											{
												// A seller_name_e that fails to decode is ignored
												// here and leaves mSellerName unset. The
												// default-items parser does not catch that
												// exception.
												try
												{
													truckItemInfo.mSellerName = SCUtilities.Base64Decode(SCUtilities.GetURLDecode(sellerName));
												}
												catch(Exception)
												{
												}
											}
											else if(itemInfo.ContainsKey("seller_name") && (itemInfo["seller_name"] != null))
											{
												truckItemInfo.mSellerName = itemInfo["seller_name"] as string;
											}
											
											if(itemInfo["fb_id"] != null)
											{
												truckItemInfo.mSellerFBId = itemInfo["fb_id"] as string;
											}
											
											if(itemInfo["sale_status"] != null)
											{
												truckItemInfo.mItemStatus = (SCFoodTruckItemStatus)Convert.ToInt32(itemInfo["sale_status"]);
											}
											
											truckItemInfo.mPurchasedUserName = string.Empty;
											truckItemInfo.mPurchasedUserId = string.Empty;
											truckItemInfo.mCreditedCoins = 0;
											truckItemInfo.mIsSentToServer = false;
											
											mTruckItemInfos.Add(truckItemInfo);
										}
										// Fresh only if at least one item arrived. Either way,
										// seller images are requested and the current truck is
										// parked for a duration of 1 starting now.
										mIsFreshItemLoaded = (items.Count > 0);
										CreateFoodTruckSellerFBImages();
										LeaveCurrentFoodTruckToShoping();
									}
									
									// A foodtruck_items value is wrapped back into an object under
									// items and reserialized so LoadFoodTruckDefaultItemsFrom can
									// parse it. foodtruck_items_count, when present, overrides the
									// stored display cap.
									if(result.ContainsKey("foodtruck_items"))
									{
										object output_items = result["foodtruck_items"];
										Dictionary<string, object> output = new  Dictionary<string, object>();
										output.Add("items", output_items);
										string defaultItemsInfo = SCUtilities.Serialize(output);
										int maxItemDisplayCount = mMaxDefaultItemDisplayCount;
										if(result.ContainsKey("foodtruck_items_count"))
										{
											maxItemDisplayCount = Convert.ToInt32(result["foodtruck_items_count"]);
										}
										LoadFoodTruckDefaultItemsFrom(defaultItemsInfo, maxItemDisplayCount);
									}
								}
							}
								break;
								
							}
						}
						else if(status == 302) {	//i.e. SC_MESSAGE_STATUS.SCM_ERROR
						
							switch(message_type)
							{
								case( (int)SC_MESSAGE_TYPE.SCR_FOODTRUCK_BUY_ITEM ):
								{
									// seq_num defaults to 0 when missing, so such a reply acts on
									// the first item.
									int seqNum = 0;
									if(result.ContainsKey("seq_num"))
									{
										seqNum = Convert.ToInt32(result["seq_num"]);
									}
									
									if(!SCGameVariablesConfigManager.Instance().IsStrictPurchaseFromFoodTruck())									
									{
										// Non-strict buys were already applied locally when
										// posted, so the error only closes out the pending
										// callback.
										BuyItemAtIndex(seqNum);
									}
									else
									{
										// Strict mode releases the reserved price with the same
										// clamp as the success path. If coins were credited, they
										// are spent, their cash equivalent is added and the field
										// is zeroed, so the conversion happens once.
										if(seqNum < mTruckItemInfos.Count)
										{
											SCFoodTruckItemInfo itemInfo = mTruckItemInfos[seqNum];
											
											//set the new status
											SCFoodTruckItemStatus newStatus = SCFoodTruckItemStatus.eSCFoodTruckItemStateEmpty;
											
											//reusable update in Storage Info
											mAllPendingItemsPriceCount -= itemInfo.mSalePrice;
											if(mAllPendingItemsPriceCount < 0)
											{
												mAllPendingItemsPriceCount = 0;
											}
											itemInfo.mIsSentToServer = false;
											
											if(itemInfo.mCreditedCoins > 0)
											{
												int cashValue = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForCoins((uint)itemInfo.mCreditedCoins);
												SCUserDetailsManager.Instance.AddToCashCount(cashValue, true);
												SCUserDetailsManager.Instance.SpendCoins(itemInfo.mCreditedCoins);
												itemInfo.mCreditedCoins = 0;
											}
											
											// sale_status picks the new state. Empty, which is
											// also the default when the key is missing, marks the
											// item empty. Purchased marks it Sold and records the
											// buyer. Any other value leaves mItemStatus unchanged.
											if(result.ContainsKey("sale_status"))
											{
												newStatus = (SCFoodTruckItemStatus)Convert.ToInt32(result["sale_status"]);
											}
											
											if(newStatus == SCFoodTruckItemStatus.eSCFoodTruckItemStateEmpty)
											{
												itemInfo.mItemStatus = SCFoodTruckItemStatus.eSCFoodTruckItemStateEmpty;
											}
											else if(newStatus == SCFoodTruckItemStatus.eSCFoodTruckItemStatePurchased)
											{
												itemInfo.mItemStatus = SCFoodTruckItemStatus.eSCFoodTruckItemStateSold;
												
												// This branch indexes sold_to_user_id, name and
												// name_e directly, so those keys must be present.
												if(result["sold_to_user_id"] != null)
												{
													itemInfo.mPurchasedUserId = result["sold_to_user_id"] as string;								
												}
												
												if(result["name"] != null)
												{
													itemInfo.mPurchasedUserName = result["name"] as string;
												}
												
												string purchaserName = string.Empty;
												if(result["name_e"] != null)
												{
													purchaserName = result["name_e"] as string;
												}
												
												// A non-empty name_e, URL-decoded and then
												// base64-decoded, replaces the plain name set above.
												if(purchaserName.Length > 0)
												{
													itemInfo.mPurchasedUserName = SCUtilities.Base64Decode(SCUtilities.GetURLDecode(purchaserName));		
												}
												else if(result["name"] != null)
												{
													itemInfo.mPurchasedUserName = result["name"] as string;
												}
											}
											
											// The callback runs with the index and its entry is
											// then removed; a target with a null selector stays
											// registered.
											if(mUpdateTagets.ContainsKey(seqNum) && mUpdateTagets[seqNum].mSelector != null)
											{
												SCFoodTruckUpdateTarget updateTarget = mUpdateTagets[seqNum];
												if(updateTarget.mSelector != null)
												{
													updateTarget.mSelector(seqNum);
												}
												
												mUpdateTagets.Remove(seqNum);
											}
										}
									}
								}
								break;
								
								case( (int)SC_MESSAGE_TYPE.SCR_FOODTRUCK_GET_ITEMS ):
								
									// A get-items error still parks the current truck and requests
									// images for whatever list exists, unless a fresh list was
									// already loaded. All items then lose their sent flag.
									if(mIsFreshItemLoaded == false)
									{
										CreateFoodTruckSellerFBImages();
										LeaveCurrentFoodTruckToShoping();
									}
									
									for(int i = 0; i < mTruckItemInfos.Count; i++)
									{
										SCFoodTruckItemInfo itemInfo = mTruckItemInfos[i];
										itemInfo.mIsSentToServer = false;
									}
									break;
								case( (int)SC_MESSAGE_TYPE.SCR_FOODTRUCK_CHECK_STATUS ):
								{
								
									// A check-status error clears the checking flag and every
									// item's sent flag; item statuses stay as they were.
									mIsCheckingItemStatus = false;
									for(int i = 0; i < mTruckItemInfos.Count; i++)
									{
										SCFoodTruckItemInfo itemInfo = mTruckItemInfos[i];
										itemInfo.mIsSentToServer = false;
									}
								}
									break;
							}
						
						}//end SCM_ERROR
					}
				}
			}
		}
		
		/// <summary>
		/// Handles a failed request of any kind the way a get-items error is handled. If nothing
		/// fresh was loaded, it parks the current truck and requests images, then it clears every
		/// item's sent flag.
		/// </summary>
		public void FoodTruckRequestDidFail(object inObject)
		{
			if(mIsFreshItemLoaded == false)
			{
				CreateFoodTruckSellerFBImages();
				LeaveCurrentFoodTruckToShoping();
			}
			
			for(int i = 0; i < mTruckItemInfos.Count; i++)
			{
				SCFoodTruckItemInfo itemInfo = mTruckItemInfos[i];
				itemInfo.mIsSentToServer = false;
			}
		}
		
		/// <summary>
		/// Fetches new items only when no visit time is recorded and the chef store is enabled. It
		/// then spawns truck one, driving, and truck two, hidden and unparked, on the first path of
		/// the traffic region with id inTerrainGroupId, each only if no object of that entity
		/// already exists.
		/// </summary>
		public void CreateAFoodTruckInTerrain()
		{
			bool createFreshTruck = true;
			double lastLoadTime = GetItemLastLoadTime();
			if(lastLoadTime > 0.0f)
			{
				createFreshTruck = false;
			}
			
			if(createFreshTruck && !SCGameVariablesConfigManager.Instance().IsChefStoreDisabled())
			{
				FetchAllItemsFromServer();
			}
		
			uint inTerrainGroupId = 3;
			int HARD_CODED_TEMP_GROUp_INDEX = 0;
			
			List<SCGameObject> foodTruckList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCGameEntityId.eSCGameEntityIdFoodTruckOne);
			
			// Creating truck one resets the current type to it; an existing truck one leaves
			// mCurrentFoodTruckType unchanged.
			if(foodTruckList.Count == 0)
			{
				mCurrentFoodTruckType = (int)SCGameEntityId.eSCGameEntityIdFoodTruckOne;
				SCTrafficRegion terrainDrivingDetails = SCTrafficDetailsConfigManager.Instance.GetTrafficRegionDetails(inTerrainGroupId);
				
				if(terrainDrivingDetails != null)
				{
					if(terrainDrivingDetails.mRegionPaths.Count > 0)
					{
						List<CPoint> carDrivingPath = terrainDrivingDetails.mRegionPaths[HARD_CODED_TEMP_GROUp_INDEX];
						List<CPoint> pathToTravel = new List<CPoint>();
						pathToTravel = SCTrafficManager.Instance.GetActualPathToTravel(carDrivingPath);
						
						// Requires GetActualPathToTravel to return a non-empty path, since the
						// truck spawns at its first point.
						CPoint newPosition = pathToTravel[0];
						
						SCUtilityItem foodTruckEntity = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity((uint)SCGameEntityId.eSCGameEntityIdFoodTruckOne);
						
						SCVehicle foodTruck = SCGameObjectManager.Instance.GetNewTiledGameObject(newPosition, foodTruckEntity.GetEntityType(), foodTruckEntity.GetEntityID(), 0, SCGameObjectStates.eSCGameObjectStateZero, false) as SCVehicle;
										 
						if(foodTruck != null)
						{
							foodTruck.SetTerrainGroupID(foodTruckEntity.GetEntryRegion());
							foodTruck.SetIndexOfSubItem(HARD_CODED_TEMP_GROUp_INDEX);
							foodTruck.SetPath(pathToTravel);
							
							// A restored visit sets the speed twice around starting path
							// following; a fresh truck starts following with whatever speed it
							// already has.
							if(!createFreshTruck)
							{
								foodTruck.SetSpeed(18600);
								foodTruck.SetFollowPathOn();
								foodTruck.SetSpeed(250);
							}
							else
							{
								foodTruck.SetFollowPathOn();
							}
							
							foodTruck.Release();
						}
					}
				}
			}
			
			foodTruckList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCGameEntityId.eSCGameEntityIdFoodTruckTwo);
			
			if(foodTruckList.Count == 0)
			{
				SCTrafficRegion terrainDrivingDetails = SCTrafficDetailsConfigManager.Instance.GetTrafficRegionDetails(inTerrainGroupId);
				
				if(terrainDrivingDetails != null)
				{
					if(terrainDrivingDetails.mRegionPaths.Count > 0)
					{
						List<CPoint> carDrivingPath = terrainDrivingDetails.mRegionPaths[HARD_CODED_TEMP_GROUp_INDEX];
						List<CPoint> pathToTravel = new List<CPoint>();
						pathToTravel = SCTrafficManager.Instance.GetActualPathToTravel(carDrivingPath);
						
						CPoint newPosition = pathToTravel[0];
						
						SCUtilityItem foodTruckEntity = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity((uint)SCGameEntityId.eSCGameEntityIdFoodTruckTwo);
						
						SCVehicle foodTruck = SCGameObjectManager.Instance.GetNewTiledGameObject(newPosition, foodTruckEntity.GetEntityType(), foodTruckEntity.GetEntityID(), 0, SCGameObjectStates.eSCGameObjectStateZero, false) as SCVehicle;
						
						if(foodTruck != null)
						{
							// Truck two starts invisible and unparked. It becomes the current
							// truck only when FoodTruckInReloadPosition switches
							// mCurrentFoodTruckType to it.
							CRenderElement foodTruckRenderElement = foodTruck.GetRenderElementRef();
							foodTruckRenderElement.SetIsVisible(false);
							
							foodTruck.SetTerrainGroupID(foodTruckEntity.GetEntryRegion());
							foodTruck.SetIndexOfSubItem(HARD_CODED_TEMP_GROUp_INDEX);
							foodTruck.SetPath(pathToTravel);
							foodTruck.SetParkOff();
							foodTruck.Release();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Runs when the current truck reaches its shop spot. It fills the list with default items
		/// if nothing fresh arrived, notifies the tutorial, opens the shop and sets how long the
		/// truck stays parked from the time left in the visit.
		/// </summary>
		public void FoodTruckInShopPosition()
		{
			List<SCGameObject> foodTruckList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)mCurrentFoodTruckType);
			if(foodTruckList.Count > 0)
			{
				SCVehicle foodTruck = foodTruckList[0] as SCVehicle;
				if(foodTruck != null)
				{
					bool isStoreDisabled = SCGameVariablesConfigManager.Instance().IsChefStoreDisabled();
					int disableChefStoreTime = SCGameVariablesConfigManager.Instance().GetDisableChefStoreDuration();
					if(!mIsFreshItemLoaded)
					{
						if(mIsCheckingItemStatus || mTruckItemInfos.Count == 0)
						{	
							// Defaults are copied field by field into new objects, so purchase
							// state on the shown items never touches mDefaultTruckItemInfos.
							// Example: 8 defaults with a cap of 5 copy items 0 to 4, and a cap of
							// 0 or 8 copies all 8.
							if(mTruckItemInfos.Count == 0)
							{
								int defaultItemCount = mDefaultTruckItemInfos.Count;
								
								if((mMaxDefaultItemDisplayCount > 0) && (mMaxDefaultItemDisplayCount < mDefaultTruckItemInfos.Count))
								{
									defaultItemCount = mMaxDefaultItemDisplayCount;
								}
								
								for(int i = 0; i < defaultItemCount; i++)
								{		
									SCFoodTruckItemInfo defaultItemInfo = mDefaultTruckItemInfos[i];
									
									SCFoodTruckItemInfo truckItemInfo = new SCFoodTruckItemInfo();
									truckItemInfo.mMongoId = defaultItemInfo.mMongoId;
									truckItemInfo.mItermSlotId = defaultItemInfo.mItermSlotId;
									truckItemInfo.mItermID = defaultItemInfo.mItermID;
									
									truckItemInfo.mSaleCount = defaultItemInfo.mSaleCount;
									truckItemInfo.mSalePrice = defaultItemInfo.mSalePrice;
									truckItemInfo.mSaleTime = defaultItemInfo.mSaleTime;
									truckItemInfo.mSellerId = defaultItemInfo.mSellerId;
									
									truckItemInfo.mSellerName = defaultItemInfo.mSellerName;
									truckItemInfo.mSellerFBId = defaultItemInfo.mSellerFBId;
									truckItemInfo.mItemStatus = defaultItemInfo.mItemStatus;
									
									truckItemInfo.mPurchasedUserName = string.Empty;
									truckItemInfo.mPurchasedUserId = string.Empty;
									truckItemInfo.mCreditedCoins = 0;
									truckItemInfo.mIsSentToServer = false;
									
									mTruckItemInfos.Add(truckItemInfo);
								}
								
								mIsLoadedDefaultItems = true;
							}
						}
					}
					
					SCTutorialManager.Instance().GetTutorialHandler().FoodTruckReachedDestinationCallback();
					
					foodTruck.OpenShop();
					CRenderElement uiScene 	   		 	= SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement;
					SCFoodTruckScene foodTruckScene = uiScene.ChildWithTag<SCFoodTruckScene>((int)SC_UI_SCENE_TYPE.foodtruck_scene, true);
					
					bool isInForeground = (foodTruckScene != null && foodTruckScene.renderElement.IsVisible());
					
					double lastLoadTime = GetItemLastLoadTime();
					double currentTime   = SCGameTimeManager.Instance().GetCurrentTime();
					int foodTruckArrivalTime = SCFoodTruckConfigManager.Instance.GetFoodTruckDisplayTime();
					// Display time minus the whole time units since the visit began. Example:
					// display time 600, load time 1000 and now 1450 give 600 - 450 = 150.
					int remainingTime        = foodTruckArrivalTime - (int)(currentTime - lastLoadTime);
					
					// A new visit starts only when items are loaded (defaults or fresh), the scene
					// is not visible and the previous visit has run out. It parks for one display
					// period, extended by the disable duration while the store is disabled, and
					// restarts the load time now.
					if((mIsLoadedDefaultItems || mIsFreshItemLoaded) && isInForeground == false && remainingTime < 0)
					{
						if(isStoreDisabled)
						{
							foodTruck.SetParkDuration(SCFoodTruckConfigManager.Instance.GetFoodTruckDisplayTime() + disableChefStoreTime);
						}
						else
						{
							foodTruck.SetParkDuration(SCFoodTruckConfigManager.Instance.GetFoodTruckDisplayTime());
						}
						mItemLastLoadTime = SCGameTimeManager.Instance().GetCurrentTime();
						SCEventManager.Instance.SendFoodTruckVisitEvent();
					}
					else
					{	
						// Otherwise a recorded visit parks for what is left, at least 1, and a
						// disabled store overrides that with the extended period. With no visit
						// recorded, a full period starts now.
						if(lastLoadTime > 0)
						{
							if(remainingTime < 0)
							{
								foodTruck.SetParkDuration(1);
							}
							else
							{
								foodTruck.SetParkDuration(remainingTime);
							}
							
							if(isStoreDisabled)
							{
								foodTruck.SetParkDuration(SCFoodTruckConfigManager.Instance.GetFoodTruckDisplayTime() + disableChefStoreTime);
							}
						}
						else
						{
							if(isStoreDisabled)
							{
								foodTruck.SetParkDuration(SCFoodTruckConfigManager.Instance.GetFoodTruckDisplayTime() + disableChefStoreTime);
							}
							else
							{
								foodTruck.SetParkDuration(SCFoodTruckConfigManager.Instance.GetFoodTruckDisplayTime());
							}
							mItemLastLoadTime = SCGameTimeManager.Instance().GetCurrentTime();
						}
					}
					// While the scene is visible, the truck is unparked whatever duration was set
					// above.
					if(isInForeground)
					{
						foodTruck.SetParkOff();
					}
				}
			}
		}
		
		/// <summary>
		/// Unparks the current truck and switches mCurrentFoodTruckType to the other truck id. It
		/// unparks that truck too and, if the store is enabled, starts a new fetch for it.
		/// </summary>
		public void FoodTruckInReloadPosition()
		{
			bool isStoreDisabled = SCGameVariablesConfigManager.Instance().IsChefStoreDisabled();
			List<SCGameObject> foodTruckList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)mCurrentFoodTruckType);
			if(foodTruckList.Count > 0)
			{
				SCVehicle foodTruck = foodTruckList[0] as SCVehicle;
				if(foodTruck != null)
				{
					foodTruck.SetParkOff();
				}
			}
			
			//switch food truck at reload positions
			if(mCurrentFoodTruckType == (int)SCGameEntityId.eSCGameEntityIdFoodTruckOne)
			{
				mCurrentFoodTruckType = (int)SCGameEntityId.eSCGameEntityIdFoodTruckTwo;
			}
			else
			{
				mCurrentFoodTruckType = (int)SCGameEntityId.eSCGameEntityIdFoodTruckOne;
			}
			foodTruckList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)mCurrentFoodTruckType);
			if(foodTruckList.Count > 0)
			{
				SCVehicle foodTruck = foodTruckList[0] as SCVehicle;
				if(foodTruck != null)
				{
					foodTruck.SetParkOff();
				}
			}
			if(!isStoreDisabled)
				FetchAllItemsFromServer();
		}
		
		/// <summary>
		/// Parks the current truck with a duration of 1 from the current game time. It is called
		/// after items arrive or a request fails, when the truck is about to leave.
		/// </summary>
		public void LeaveCurrentFoodTruckToShoping()
		{
			List<SCGameObject> foodTruckList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)mCurrentFoodTruckType);
			if(foodTruckList.Count > 0)
			{
				SCVehicle foodTruck = foodTruckList[0] as SCVehicle;
				if(foodTruck != null)
				{
					foodTruck.SetParkOn();
					foodTruck.SetParkDuration(1);
					foodTruck.SetParkStartTime(SCGameTimeManager.Instance().GetCurrentTime());
				}
			}
		}

		/// <summary>
		/// Collects distinct, non-empty seller ids, skipping the literal id bot1, and asks
		/// CImageManager for their images. When no id qualifies, the request still goes out but the
		/// in-flight flag stays false.
		/// </summary>
		public void CreateFoodTruckSellerFBImages()
		{
			if(mIsFetchingSellerImage == false)
			{
				int itemCount = mTruckItemInfos.Count;
				List<string> sellerFBIds = new List<string>();
				for(int i = 0; i < itemCount; i++)
				{
					string sellerFBId = mTruckItemInfos[i].mSellerFBId;
					if((sellerFBId != null) && (sellerFBId != string.Empty) && (sellerFBId != "bot1")) 
					{
						if(sellerFBIds.Contains(sellerFBId) == false)
						{
							sellerFBIds.Add(sellerFBId);
						}
					}
				}
				if(sellerFBIds.Count > 0) 
				{
					mIsFetchingSellerImage = true;
				}
				
				CImageManager.Instance().CreateFoodTruckImageRefs(sellerFBIds);
			}
			else
			{
				// A request is already running, so this only records that its result is stale;
				// CreatedFoodTruckFBImages then issues a new request for the current list.
				mHasFreshListOfSellerImages = true;
			}
		}

		/// <summary>
		/// Receives images keyed by seller id. If the list changed during the request, the images
		/// are discarded and a new request is made. Otherwise each item with a matching id gets its
		/// texture, the scene refreshes and the in-flight flag clears. Items whose id is missing
		/// from inImageRef keep their previous texture.
		/// </summary>
		public void CreatedFoodTruckFBImages(Dictionary<string, UnityEngine.Texture2D> inImageRef)
		{
			if(mHasFreshListOfSellerImages == false)
			{
				foreach(SCFoodTruckItemInfo itemInfo in mTruckItemInfos)
				{
					if(string.IsNullOrEmpty(itemInfo.mSellerFBId) == false)
					{
						if(inImageRef.ContainsKey(itemInfo.mSellerFBId))
						{
							itemInfo.mSellerFBImageRef = inImageRef[itemInfo.mSellerFBId];
						}
					}
				}
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateFoodTruckSceneFBImages();
				mIsFetchingSellerImage = false;
			}
			else
			{
				mIsFetchingSellerImage = false;
				mHasFreshListOfSellerImages = false;
				CreateFoodTruckSellerFBImages();
			}
		}
	}
}
