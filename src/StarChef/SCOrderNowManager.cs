/*
 * Keeps the list of seller entries for the order-now feature, fills it from the server reply to an
 * item order or from saved data, and writes it back out for saving. OrderItemWithId posts the
 * request, and a successful reply with status 301 rebuilds the list, starts the seller picture
 * fetch and pads the list to three entries. After five seconds the delivery character is moved to
 * the booth. A reply with status 302 leaves only placeholder entries and moves the character at
 * once. The two flags stop picture fetches from overlapping. A fetch asked for while one is
 * running is done again when that one finishes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Neuron;

namespace StarChef
{
	public class SCOrderNowManager
	{
		/// <summary>
		/// Holds the seller entries in the order they arrived, then any padding entries that
		/// FillEmptySlots adds after them.
		/// </summary>
		List<SCOrderNowItemInfo> mOrderItemInfo;
		/// <summary>
		/// True while a picture fetch is running; set only when the fetch has at least one id to
		/// ask for.
		/// </summary>
		bool mIsFetchingSellerImage;
		/// <summary>
		/// Set when the list changed while a fetch was running, so the pictures that come back may
		/// no longer match it.
		/// </summary>
		bool mHasFreshListOfSellerImages;
		
		/// <summary>
		/// The constructor is private, so the static instance below is the only one.
		/// </summary>
		private SCOrderNowManager () 
		{
			mOrderItemInfo = new List<SCOrderNowItemInfo>();
			mIsFetchingSellerImage = false;
			mHasFreshListOfSellerImages = false;
		}
		
		private static readonly SCOrderNowManager instance = new SCOrderNowManager ();
		
		public static SCOrderNowManager Instance
		{
	        get 
			{
	            return instance;
	        }
		}
		
		/// <summary>
		/// Unregisters this object's requests from the network interface and empties the list.
		/// </summary>
		~SCOrderNowManager()
		{
			SCNetworkInterface.Instance().RemoveAllSectorsForTarget(this);
			RemoveOrderItemInfo();
		}
		
		public void RemoveOrderItemInfo()
		{
			mOrderItemInfo.Clear();
		}
		
		/// <summary>
		/// Posts the item id under the key "item". OrderNowRequestDidComplete handles the reply,
		/// and the start and fail callbacks do nothing.
		/// </summary>
		public void OrderItemWithId(int inId)
		{
			Dictionary<string, object> messageData = new Dictionary<string, object>();
			messageData.Add("item", inId);
			SCNetworkInterface.Instance().PostRequest(messageData, SC_MESSAGE_TYPE.SCM_ORDER_NOW_GET_ITEM, this, OrderNowRequestDidStart, OrderNowRequestDidComplete, OrderNowRequestDidFail, true);
		}
		
		/// <summary>
		/// Returns the live list rather than a copy, so changes made by callers are seen here too.
		/// </summary>
		public List<SCOrderNowItemInfo> GetOrderItemInfoList()
		{
			return mOrderItemInfo;
		}
		
		#region Network Calls
		
		void OrderNowRequestDidStart(object inObject)
		{
			
		}
		
		/// <summary>
		/// Goes on only when the reply has "message_type" and its "message_data" has "status". Any
		/// other status or message type is ignored.
		/// </summary>
		void OrderNowRequestDidComplete(object inObject)
		{
			int message_type;
			
			Dictionary<string, object> msg_ret_dict = inObject as Dictionary<string, object>;
			
			if(msg_ret_dict.ContainsKey("message_type") == true)
			{
				message_type = System.Convert.ToInt32(msg_ret_dict["message_type"]);
				
				Dictionary<string, object> msg_data = msg_ret_dict["message_data"] as Dictionary<string, object>;
				
				if(msg_data.ContainsKey("status") == true)
				{
					int message_token = System.Convert.ToInt32(msg_data["status"]);

                    if (message_token == 301)
                    {
                        switch (message_type)
                        {
                            case 250:
                                {
                                    if (msg_data.ContainsKey("items"))
                                    {
                                        // Old entries are dropped only when the reply carries
                                        // "items", so a reply without items keeps the current
                                        // list.
                                        RemoveOrderItemInfo();

                                        List<object> items_array_data = msg_data["items"] as List<object>;

                                        for (int count = 0; count < items_array_data.Count; count++)
                                        {
                                            SCOrderNowItemInfo item = new SCOrderNowItemInfo();
                                            Dictionary<string, object> item_dict = items_array_data[count] as Dictionary<string, object>;

                                            item.mMongoId = Convert.ToString(item_dict["m_id"]);
                                            item.mItemSlotId = Convert.ToInt32(item_dict["slot_id"]);
                                            item.mItemID = Convert.ToInt32(item_dict["entity_id"]);
                                            item.mSaleCount = Convert.ToInt32(item_dict["sale_count"]);
                                            item.mSalePrice = Convert.ToInt32(item_dict["sale_price"]);
                                            item.mSellerId = Convert.ToString(item_dict["user_id"]);
                                            // The encoded name is URL-decoded first and then
                                            // Base64-decoded. If that field is empty, the plain
                                            // "seller_name" is used instead.
                                            string encodedSellerName = Convert.ToString(item_dict["seller_name_e"]);
                                            if (encodedSellerName.Length > 0)
                                            {
                                                item.mSellerName = SCUtilities.Base64Decode(SCUtilities.GetURLDecode(encodedSellerName));
                                            }
                                            else
                                            {
                                                item.mSellerName = Convert.ToString(item_dict["seller_name"]);
                                            }
                                            item.mSellerFBId = Convert.ToString(item_dict["fb_id"]);
                                            item.mSellerFBImageRef = null;

                                            mOrderItemInfo.Add(item);
                                        }

                                        // The picture fetch runs before padding. The placeholders
                                        // have empty ids and would be skipped anyway.
                                        CreateOrderNowSellerFBImages();
                                        FillEmptySlots();

                                        // The character moves after five seconds, not at once as
                                        // in the 302 case.
                                        CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(ChangeStateToDelivered, this, 5f);
                                    }
                                }
                                break;
                        }
                    }
                    else if (message_token == 302)
                    {
                        switch (message_type)
                        {
                            case 250:
                                {
                                    // Replaces every entry with three placeholders, so no seller
                                    // is shown, and moves the character without any delay.
                                    RemoveOrderItemInfo();
                                    FillEmptySlots();
                                    SCUserInterfaceManager.Instance().GetGameScene().MoveDeliveryGuyToBoothForDelivery();
                                }
                                break;
                        }
                    }
                }
			}
		}
		
		void OrderNowRequestDidFail(object inObject)
		{
			
		}
		
		#endregion

		/// <summary>
		/// Pads the list to three entries with sellers that have no id. Each sale count is drawn at
		/// random, and each price is that count times the highest sale price of the item the user
		/// ordered.
		/// </summary>
		public void FillEmptySlots()
		{
			int restaurantSellerEntry = 0;
			int currentSellerCount = mOrderItemInfo.Count;

            int orderedItem = SCUserDetailsManager.Instance.GetOrderedItem();
			SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)orderedItem);
			// Random.Range on ints leaves out its upper bound. So the first slot gets 1–3 sales,
			// the second 4–7 and the third 8–10, which keeps them in rising order.
			for (int i = 0; i < 3; i++)
			{
				switch (i)
				{
				case 0:
					restaurantSellerEntry = 1;
					int firstSellerSales = UnityEngine.Random.Range(0, 3);
					restaurantSellerEntry = restaurantSellerEntry + firstSellerSales;
					break;
				case 1:
					restaurantSellerEntry = 4;
					int secondSellerSales = UnityEngine.Random.Range(0, 4);
					restaurantSellerEntry = restaurantSellerEntry + secondSellerSales;
					break;
				case 2:
					restaurantSellerEntry = 8;
					int thirdSellerSales = UnityEngine.Random.Range(0, 3);
					restaurantSellerEntry = restaurantSellerEntry + thirdSellerSales;
					break;
				}

				// Only positions past the current count get an entry, so a list that already has
				// three or more gets nothing new. The random draws still happen for every slot.
				if (i >= currentSellerCount)
				{
					SCOrderNowItemInfo item = new SCOrderNowItemInfo();
					item.mItemID = 0;
					item.mItemSlotId = 0;
					item.mSellerFBId = string.Empty;
					item.mSellerFBImageRef = null;
					item.mSellerId = string.Empty;
					item.mSellerName = string.Empty;
					item.mSaleCount = restaurantSellerEntry;
					// For example, 5 sales at a highest sale price of 20 gives a sale price of
					// 100.
					item.mSalePrice = restaurantSellerEntry * gameEntity.GetMaximumSalePrice();
					mOrderItemInfo.Add(item);
				}
			}
		}
		
		/// <summary>
		/// Does nothing unless a break start time has been recorded. Once the break length for the
		/// current state has passed, it brings the character back and resets the state and the
		/// start time.
		/// </summary>
		public void UpdateOrderNowDetails()
		{
			double lastBreakStart = SCUserDetailsManager.Instance.GetOrderNowBreakStartTime();
			if(lastBreakStart > 0)
			{
				double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
				int breakTime = 0;
				
				if(SCUserDetailsManager.Instance.GetOrderNowState() == (int)(SCOrderNowState.eSCOrderNowStateTakeInBreak))
				{
					breakTime = SCGameVariablesConfigManager.Instance().GetOrderNowBreakTime();
				}
				else if(SCUserDetailsManager.Instance.GetOrderNowState() == (int)(SCOrderNowState.eSCOrderNowStateRestInShortBreak))
				{
					breakTime = SCGameVariablesConfigManager.Instance().GetOrderNowShortBreakTime();
				}
				
				// Example: a 600-second break started at 500 and checked at 1000 gives 600 − 500 =
				// 100, so the break is still on. In any other state the break length is 0, so the
				// break ends as soon as the current time reaches the start.
				int timeLeft = (int)(breakTime - (currentTime - lastBreakStart));
				if(timeLeft <= 0)
				{
					SCUserInterfaceManager.Instance().GetGameScene().MoveDeliveryGuyToBoothAfterBreak();
					SCUserDetailsManager.Instance.SetOrderNowState((int)(SCOrderNowState.eSCOrderNowStateReadyForWork));
					SCUserDetailsManager.Instance.SetOrderNowBreakStartTime(0);
				}
			}
		}

		void ChangeStateToDelivered()
		{
			SCUserInterfaceManager.Instance().GetGameScene().MoveDeliveryGuyToBoothForDelivery();
		}
		
		/// <summary>
		/// Gathers each distinct, non-empty seller id and skips "bot1". The image manager is called
		/// even with an empty list, but the flag is set only when there is something to fetch.
		/// </summary>
		void CreateOrderNowSellerFBImages()
		{
			if(mIsFetchingSellerImage == false)
			{
				int numOrders = mOrderItemInfo.Count;
				List<string> fbImageList = new List<string>();
				for(int orderCounter = 0; orderCounter < numOrders; orderCounter++)
				{
					string fbIdString = mOrderItemInfo[orderCounter].mSellerFBId;	
					if(fbIdString != string.Empty && fbIdString != "bot1" && !fbImageList.Contains(fbIdString))
					{
						fbImageList.Add(fbIdString);
					}
				}
				if(fbImageList.Count > 0)
				{
					mIsFetchingSellerImage = true;
				}
				CImageManager.Instance().CreateFoodTruckImageRefs(fbImageList);
			}
			else
			{
				// A fetch is already running, so this only marks the list as changed.
				// CreatedOrderNowFBImages then fetches again.
				mHasFreshListOfSellerImages = true;
			}
		}
		
		/// <summary>
		/// Takes the pictures keyed by seller id. Entries whose id is missing from the map keep a
		/// null picture.
		/// </summary>
		public void CreatedOrderNowFBImages(Dictionary<string, Texture2D> inImageRef)
		{
			// The pictures are applied and the interface scene refreshed only if the list did not
			// change while they were loading.
			if(mHasFreshListOfSellerImages == false)
			{
				for(int orderCounter = 0; orderCounter < mOrderItemInfo.Count; orderCounter++)
				{
					SCOrderNowItemInfo item = mOrderItemInfo[orderCounter];
					string fbIdString = item.mSellerFBId;
					if(!string.IsNullOrEmpty(fbIdString) && inImageRef.ContainsKey(fbIdString) == true)
					{
						item.mSellerFBImageRef = inImageRef[fbIdString];
					}
				}
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateOrderDeliveredSceneFBImages();
				mIsFetchingSellerImage = false;
			}
			else
			{
				// The results are stale, so both flags are cleared before the fetch starts again
				// for the current list. Otherwise that new fetch would only set the pending flag.
				mIsFetchingSellerImage = false;
				mHasFreshListOfSellerImages = false;
				CreateOrderNowSellerFBImages();
			}
		}

		/// <summary>
		/// Reads back the entries written by SaveOrderNowDetailsToJSONWriter, using the same short
		/// keys. An entry without a key keeps the default value for that field.
		/// </summary>
		public void LoadSavedOrderNowDetails(Dictionary<string, object> inJsonObject)
		{
			if(inJsonObject.ContainsKey("ordered_item_info") == true)
			{
				List<object> itemInfo = inJsonObject["ordered_item_info"] as List<object>;
				// A missing or empty saved list leaves the current entries as they are.
				if(itemInfo != null && itemInfo.Count > 0)
				{
					RemoveOrderItemInfo();
					for(int i = 0; i < itemInfo.Count; i++)
					{
						Dictionary<string, object> item = itemInfo[i] as Dictionary<string, object>;
						SCOrderNowItemInfo info = new SCOrderNowItemInfo();

						if(item.ContainsKey("sel_id") == true)
						{
							info.mSellerId = System.Convert.ToString(item["sel_id"]);
						}
						if(item.ContainsKey("sel_name") == true)
						{
							info.mSellerName = System.Convert.ToString(item["sel_name"]);
						}
						if(item.ContainsKey("sel_fb_id") == true)
						{
							info.mSellerFBId = System.Convert.ToString(item["sel_fb_id"]);
						}
						if(item.ContainsKey("item_id") == true)
						{
							info.mItemID = (System.Convert.ToInt32(item["item_id"]));
						}
						if(item.ContainsKey("sale_cnt") == true)
						{
							info.mSaleCount = System.Convert.ToInt32(item["sale_cnt"]);
						}
						if(item.ContainsKey("sale_price") == true)
						{
							// A sale price that cannot be converted to an int is stored as 0
							// instead of stopping the load.
							try
							{
								info.mSalePrice = System.Convert.ToInt32(item["sale_price"]);
							}
							catch(Exception)
							{
								info.mSalePrice = 0;
							}
						}

                        // The slot id and the picture are not saved, so they are reset. The
                        // picture is fetched again just below.
                        info.mSellerFBImageRef = null;
						info.mItemSlotId = 0;
						mOrderItemInfo.Add(info);
					}
					CreateOrderNowSellerFBImages();
					FillEmptySlots();
				}
			}
		}
		
		/// <summary>
		/// Writes one dictionary per entry, placeholders included, under "ordered_item_info". The
		/// slot id and the picture are not written.
		/// </summary>
		public void SaveOrderNowDetailsToJSONWriter(Dictionary<string, object> inWriter, bool inOnlyUpdated, double inToken)
        {

            List<object> orderNowList = new List<object>();
            foreach (SCOrderNowItemInfo orderItem in mOrderItemInfo)
            {
                Dictionary<string, object> sellerItem = new Dictionary<string, object>();                
                sellerItem.Add("sel_id", orderItem.mSellerId);
                sellerItem.Add("sel_name", orderItem.mSellerName);
                sellerItem.Add("sel_fb_id", orderItem.mSellerFBId);
                sellerItem.Add("item_id", orderItem.mItemID);
                sellerItem.Add("sale_cnt", orderItem.mSaleCount);
                sellerItem.Add("sale_price", orderItem.mSalePrice);
                orderNowList.Add(sellerItem);
            }
            // Dictionary.Add throws if the writer already holds "ordered_item_info", so this can
            // run only once for each writer.
            inWriter.Add("ordered_item_info", orderNowList);                    
		}
	}
}
