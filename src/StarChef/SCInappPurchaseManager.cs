using System;
using System.Collections.Generic ;
using Neuron;
using UnityEngine ;
using UnityEngine.UI;
using SegTar;

/// <summary>
/// This is a possible implementation of in-app purchase manager for StarChef
/// It also supports processing in-app purchase requests one by one
/// </summary>
namespace StarChef {

    /// <summary>
    /// Singleton that starts store purchases and product fetches, grants purchased packs to the
    /// user and notifies registered scene delegates. Only one purchase is tracked at a time through
    /// mIAPPackType and mIsPurchasing.
    /// </summary>
    public class SCInappPurchaseManager
	{
		private bool	mIsPurchasing ;					// indicate whether the manager is doing a purchase right now
		private bool	mIsProductInfoFetching ;
		private bool	mIsProductInfoFetched ;
		/// <summary>
		/// Type 8 is also used and is handled as the combo offer pack throughout.
		/// </summary>
		private int		mIAPPackType ;			// 0 - normal pack, 1 - cash pack, 2 - coin pack, 3 - haggle pack, 4 - personal offer pack, 5 - in-app offer pack , 6 - starter offer pack, 7 - booster pack
		private object	mRefreshTarget ;
		private CSelector mRefreshSelector ;
		private bool	mShownAlert;					// whether transaction failed alert was shown

		private int		mCollectionType ;			// 0 - null, 1 - cash, 2 - coin, 3 - goodies, 4 - starter pack
		private int		mCollectCashCount ;
		private int		mCollectCoinCount ;
		private int		mCollectGoodyCount ;
		
		/// <summary>
		/// The value is true for an active delegate and false for one removed through
		/// RemoveSceneDelegate.
		/// </summary>
		private Dictionary<SCInappPurchaseManagerDelegate, bool> mDelegateList ;
		
		private SCInappPurchaseManager()
		{
			//
			//	initialize the state
			//
			mIsPurchasing = false ;
			mShownAlert = false ;
			mIsProductInfoFetching = false ;
			mIsProductInfoFetched = false ;
			mRefreshTarget = null ;
			mRefreshSelector = null ;
			mCollectionType = 0 ;
			mCollectCashCount = 0 ;
			mCollectCoinCount = 0 ;
			mCollectGoodyCount = 0 ;
			mDelegateList = new Dictionary<SCInappPurchaseManagerDelegate, bool>() ;
		}
		
		#region singlton implementation
		
		/// <summary>
		/// Created once when the class is first used. The constructor is private, so this is the
		/// only instance.
		/// </summary>
		private static readonly SCInappPurchaseManager instance = new SCInappPurchaseManager();
		
		/// <summary>
		/// Gets the shared instance of the in-app purchase manager.
		/// </summary>
		/// <value>The shared manager instance.</value>
		public static SCInappPurchaseManager Instance {
            get { return instance ; }
		}
		
		#endregion
		#region interface functions
		public bool IsPurchasing()
		{
			//
			//	return whether the inapp managaer is currently processing a purchase
			//
			return mIsPurchasing ;
		}
		
		public bool IsProductInfoFetching()
		{
			//
			//	return whether the manager is currently fetching a product list
			//
			return mIsProductInfoFetching ;
		}
	
		public bool IsProductInfoFetched()
		{
			//
			//	return whether the manager is has fetched a product list
			//
			return mIsProductInfoFetched ;
		}
	    #endregion
		#region event handling functions
		
		private void ProductsFetchStarted()
		{
			//
			//	fetching started
			//
		}
		
		private void ProductsFetchCompleted()
		{
			//
			//	fetching request completed
			//
		}
		
		private void ProductsFetchFailed()
		{
			//
			//	fetching request is cancelled 
			//
		}

		private void TransactionSuccessful()
		{
		}
		
		private void TransactionFailed()
		{
		}

		private void TransactionRemoved()
		{
		}
		
		#endregion
		/// <summary>
		/// This runs only if the static instance is ever collected, normally at process exit.
		/// </summary>
		~SCInappPurchaseManager()
		{
			//
			//	clean up
			//
			mRefreshTarget = null ;
			mRefreshSelector = null ;
			
			mDelegateList.Clear() ;
		}
		
		/// <summary>
		/// Sets the in-app purchase scene layer delegate.
		/// </summary>
		/// <param name="inDelegate">A in-app purchase scene delegate.</param>
		public void SetSceneDelegate(SCInappPurchaseManagerDelegate inDelegate)
		{
			//
			//	set the delegate object
			//
			if (inDelegate != null) {
				// Adding a delegate that was removed earlier flips its flag back to true instead
				// of adding a second entry. Null is ignored.
				if (!mDelegateList.ContainsKey(inDelegate))
					mDelegateList.Add(inDelegate, true) ;
				else
					mDelegateList [inDelegate] = true ;
			}
		}
		
		/// <summary>
		/// Removes the in-app purchase scene layer delegate.
		/// </summary>
		/// <param name="inDelegate">removing in-app purchase scene delegate.</param>
		public void RemoveSceneDelegate(SCInappPurchaseManagerDelegate inDelegate)
		{
			// Removal only clears the flag and keeps the key. A null delegate makes ContainsKey
			// throw ArgumentNullException.
			if (mDelegateList.ContainsKey(inDelegate))
				mDelegateList [inDelegate] = false;
		}
		
		private void RemoveInvalidDelegate()
		{
		}
		
		/// <summary>
		/// Sets the product refresh target with selector.
		/// </summary>
		/// <param name="inTarget">A refresh target object.</param>
		/// <param name="inSele">A refresh target selector.</param>
		public void SetRefreshTargetWithSelector(object inTarget, CSelector inSele)
		{
			//
			//	set the target and selector
			//
			mRefreshTarget = inTarget ;
			// Both must be non-null for the refresh to run after a fetch or a transaction. Passing
			// null for either turns the refresh off.
			mRefreshSelector = inSele ;
		}
		
		/// <summary>
		/// Fetching all the in app purchase products from store
		/// </summary>
		public void FetchAllInappPurchaseProducts()
		{
			// The flags are set after the request is issued. ProductsFetchDidComplete clears
			// fetching and sets fetched.
			IAPInterface.SharedInstance ().FetchAllInappPurchaseProducts ();
			mIsProductInfoFetching = true;
			mIsProductInfoFetched = false;
		}

		public void RestoreAllInappPurchasedProducts()
		{
			// Restored purchases go through the same callback as new ones. mIAPPackType may then
			// be zero, and the stored type is used.
			IAPInterface.SharedInstance ().RestorePurchasedProducts (TransactionDidFinishUpdate);
		}

		/// <summary>
		/// Extracts the <c>complete</c> packId from a <c>short</c> productId with the help of current bundleId.
		/// </summary>
		/// <example>
		///		packId				= "cash_pack_1";
		///		completePackId		= "com.garvitra.starchef.cash_pack_1";
		/// </example>

		public string GetCompletePackId(string inPackId)
		{
			string completePackId = inPackId;

			// Ids that already contain the bundle id are returned unchanged. Calling this twice,
			// as GetProductOriginalCostString does, gives the same result. A null id throws
			// NullReferenceException.
			if(!inPackId.Contains (SCUtilities.GetBundleIdentifier()))
				completePackId = SCUtilities.GetBundleIdentifier() + "." + inPackId;

			return completePackId;
		}

		/// <summary>
		/// Extracts the <c>short</c> packId from a <c>complete</c> productId with the help of current bundleId.
		/// </summary>
		/// <example>
		///		packId				= "cash_pack_1";
		///		completePackId		= "com.garvitra.starchef.cash_pack_1";
		/// </example>

		private string GetPackId(string inCompletePackId)
		{
			// Stays empty when the bundle id is not found.
			string packId = string.Empty;

			string bundleId	= SCUtilities.GetBundleIdentifier();
			// Any id that contains the bundle id counts as complete. The short id is taken as
			// everything after bundleId.Length + 1 characters, so only ids that start with the
			// bundle id and one separator give the short id back. Ids without the bundle id give
			// an empty string.
			int startIndex	= inCompletePackId.IndexOf(bundleId) ;
			if(startIndex != -1)
				packId	= inCompletePackId.Substring (bundleId.Length + 1);

			return packId;
		}

		/// <summary>
		/// Get all available cash store pack, coin store packs, offer packs from server and composed it with bundle identifier
		/// </summary>
		public List<string> GetAllProductIds()
		{
			List<string> productIdList = new List<string>();
			string productId;

			//get configured cash packs from server
			List<string> cashStoreitems = SCCashStoreConfigManager.Instance.GetAvailablePackIds();
			
			//get configured coin packs from server
			List<string> coinStoreitems = SCCoinStoreConfigManager.Instance.GetAvailablePackIds();
			
			//get configured offer packs from server
			List<string> offerPackitems = SCInAppOfferConfigManager.Instance.GetAvailablePackIds();
			
			// making product id lists
			for (int i = 0; i < cashStoreitems.Count; i++) {			//edited for cash store
				// Ids are completed before the duplicate check, so a short id and its complete
				// form are not both listed. Order: cash, coin, offer, booster, personal offer.
				productId = GetCompletePackId(cashStoreitems[i]);
				if(!productIdList.Contains(productId)){
					productIdList.Add(productId);
				}
			}
			
			for (int i = 0; i < coinStoreitems.Count; i++) {			//edited for coin store
				productId = GetCompletePackId(coinStoreitems[i]);
				if(!productIdList.Contains(productId)){
					productIdList.Add(productId);
				}
			}	
			
			for (int i = 0; i < offerPackitems.Count; i++) {			//edited for offer packs
				productId = GetCompletePackId(offerPackitems[i]);
				if(!productIdList.Contains(productId)){
					productIdList.Add(productId);
				}
			}	

			//pre checking - booster pack id
			productId = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo().GetPackId();
			if(productId.Length > 0)
			{
				productId = GetCompletePackId(productId);
				if(!productIdList.Contains(productId)){
					productIdList.Add(productId);
				}
			}
			
			//pre checking - personal offer pack id
			productId = SCUserDetailsManager.Instance.GetPersonalOfferPack().GetOfferStoreID();
			if(productId != null && productId.Length > 0)
			{
				productId = GetCompletePackId(productId);
				if(!productIdList.Contains(productId)){
					productIdList.Add(productId);
				}
			}

			return productIdList;
		}
		
		/// <summary>
		/// Determines whether all product ids list was fetched successfully.
		/// </summary>
		/// <returns><c>true</c> if all product ids list was fetched successfully; otherwise, <c>false</c>.</returns>
		public bool IsAllProductIdFetched()
		{
			return IAPInterface.SharedInstance().isProductPriceListFetched();
		}
		
		/// <summary>
		/// Determines whether the sepecified product is fetched successfully.
		/// </summary>
		/// <returns><c>true</c> if the product is fetched successfully; otherwise, <c>false</c>.</returns>
		public bool IsProductFetchedWithId(string inProductId)
		{
			return IAPInterface.SharedInstance().IsProductFetchedWithId(GetCompletePackId(inProductId));
		}
		
		/// <summary>
		/// Gets the product with id in current product list.
		/// </summary>
		/// <returns>The information of the product.</returns>
		/// <param name="inProductId">In product identifier.</param>
		public string GetProductCostString(string inProductId)
		{
			return IAPInterface.SharedInstance ().GetPriceForProductInProductList (GetCompletePackId(inProductId));
		}

		/// <summary>
		/// Returns the formated string for original cost of the product with its id in current product list with formater
		/// </summary>
		/// <returns>The formated string information of the product.</returns>
		/// <param name="inProductId">In product identifier.</param>
		/// <param name="inDiscount">In discount amount on product price.</param>
		public string GetProductOriginalCostString(string inProductId, double inDiscount)
		{
			// The id is passed on already completed. GetProductCostString completes it again,
			// which leaves it unchanged.
			string productPrice = Instance.GetProductCostString(GetCompletePackId(inProductId));
			
			return productPrice;
		}
		
		/// <summary>
		/// Gets the pack name to display
		/// </summary>
		/// <param name="inProductId">In product identifier.</param>
		public string GetProductPackName(string inProductId)
		{
			return IAPInterface.SharedInstance().GetProductPackName(GetCompletePackId(inProductId));
		}
		
		/// <summary>
		/// Buies the product with identifier.
		/// </summary>
		/// <param name="inProductId">In product identifier.</param>
		/// <param name="inIAPPackType">In IAP pack type.</param>
		public void BuyProductWithId(string inProductId, int inIAPPackType)
		{
			//
			//	start the purchase request
			//
			mIsPurchasing = true ;
			// Re-arms the one-shot failure alert in TransactionDidFailed for this new purchase.
			mShownAlert = false;
			mIAPPackType = inIAPPackType ;
			SCUtilities.mDelayedBackSwitch = true; //this is to ensure that back switch isnt fired until controlback to sc from purchase activity
			// The type is kept in the user details as well as in the field, so
			// TransactionDidFinishUpdate can recover it when mIAPPackType is zero.
			SCUserDetailsManager.Instance.SetCurrIAPPackType(inIAPPackType) ;
			// The quantity is always 1. The result arrives in TransactionDidFinishUpdate for
			// success and failure alike.
			IAPInterface.SharedInstance().PurchaseProduct(GetCompletePackId(inProductId), 1, TransactionDidFinishUpdate);
		}	
		
		private void BuyPack(object inData)
		{
			string inThePackId	= (string)inData ;
			// From here on the short id is used. A data string without the bundle id becomes
			// empty, and every store lookup below then finds nothing.
			inThePackId			= GetPackId(inThePackId);

			// The first-purchase event is sent before the flag is set, so it fires only for the
			// very first successful purchase.
			if(!SCUserDetailsManager.Instance.HasMadeInApp())
			{
				SCEventManager.Instance.SendFirstPurchaseEvent();
			}

			SCUserDetailsManager.Instance.SetHasMadeInApp(true);
			
			if(mIAPPackType == 4)
			{
				SCUserOfferStore userOfferStore = SCUserDetailsManager.Instance.GetPersonalOfferPack();
				if(userOfferStore != null)
				{
					// The numeric suffix after the last underscore is the pack number, e.g.
					// "offer_pack_3" gives "3" and then 3. With no underscore, LastIndexOf is -1
					// and the whole id is parsed. A non-numeric suffix throws FormatException.
					string strPackID = inThePackId.Substring(inThePackId.LastIndexOf("_") + 1);
					int packID = Convert.ToInt32(strPackID);
					SCEventManager.Instance.SendIndividualInAppEvents(5, packID, SCUserDetailsManager.Instance.GetCashCount(),0);

					uint coinsCount					= userOfferStore.GetOfferCoinsCount();
					uint cashCount					= userOfferStore.GetOfferCashCount();
					uint goodiesCount				= userOfferStore.GetOfferGoodiesCount();
					
					string template2				= CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE");
					if(cashCount > 0 && coinsCount > 0 && goodiesCount > 0)
					{
						//for personal offer store, there is only one pack at the time
						if(SCUserDetailsManager.Instance.GetInAppPurchasedCash() == 0) //to update real purchase amounts for only dispatched items, after receipt verified
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cashCount);
						}
						
						if(SCUserDetailsManager.Instance.GetInAppPurchasedCoins() == 0)	//to update real purchase amounts for only dispatched items, after receipt verified
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coinsCount);
						}
						
						if(SCUserDetailsManager.Instance.GetInAppPurchasedGoodies() == 0) //to update real purchase amounts for only dispatched items, after receipt verified
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedGoodies((int)goodiesCount);
						}
						
						template2 = CUtilities.CStringWithFormat(template2, new object[] {CUtilities.CStringWithFormat("%d Coins, %d Cash, %d Goodies", new object[] {coinsCount ,cashCount ,goodiesCount})});
						
						SCEventManager.Instance.SendCashSourcesByLevel(12, (int)cashCount);	// cash,  offer pack, OfferPack
						SCEventManager.Instance.SendCoinSourcesByLevelEvent(10, (int)coinsCount);// coin,  offer pack, OfferPack
					}
					else if(cashCount > 0)
					{
						if(SCUserDetailsManager.Instance.GetInAppPurchasedCash() == 0)	//to update real purchase amounts for only dispatched items, after receipt verified
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cashCount);
						}
						
						template2 = CUtilities.CStringWithFormat(template2, new object[] {CUtilities.CStringWithFormat("%d Cash", new object[] { cashCount}) });
						SCEventManager.Instance.SendCashSourcesByLevel(12, (int)cashCount); // cash,InAppOfferPack, OfferPack
					}
					else if(coinsCount > 0)
					{
						if(SCUserDetailsManager.Instance.GetInAppPurchasedCoins() == 0) //to update real purchase amounts for only dispatched items, after receipt verified
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coinsCount);
						}
						
						template2 = CUtilities.CStringWithFormat(template2, new object[] { CUtilities.CStringWithFormat("%d Coins",new object[] {coinsCount }) });
						SCEventManager.Instance.SendCoinSourcesByLevelEvent(10 , (int)coinsCount); // coin, InAppOfferPack, OfferPack
					}
					else
					{
						if(SCUserDetailsManager.Instance.GetInAppPurchasedGoodies() == 0) //to update real purchase amounts for only dispatched items, after receipt verified
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedGoodies((int)goodiesCount);
						}
						
						template2 = CUtilities.CStringWithFormat(template2, new object[] { CUtilities.CStringWithFormat("%d Goodies",new object[] {goodiesCount}) });
					}

					SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);
					SCUserInterfaceScene ui			= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					ui.ShowInAppCollectDialog();
					
					double productCost 				= 0;
					productCost						= userOfferStore.GetOfferCost();

					string currencyCode 			= IAPInterface.SharedInstance().GetCurrencyCodeForProductInProductList(inThePackId);
					string strPrice 				= Instance.GetProductCostString(inThePackId);			//productPricetoBeCalculated: Check and extract value from string
					double intPrice 				= SCUtilities.GetDoubleValueFromCurrency(strPrice);		//productPricetoBeCalculated: check the double value for "productPricetoBeCalculated"
					
					// The backend cost is replaced by the local store price times the configured
					// rate, but only when conversion is on and the rate is positive. Example:
					// "4.99" parsed as 4.99 at rate 0.9 gives 4.491. A rate of zero or below keeps
					// the backend cost.
					if(SCGameVariablesConfigManager.Instance().IsEventIAPPriceConversionEnabled())
					{
						double exchangeRate 		= SCInAppConfigManager.Instance.GetExchangeRate(currencyCode, SCGameVariablesConfigManager.Instance().GetEventIAPCurrencyCode());
						if(exchangeRate > 0)
						{
							productCost = intPrice * exchangeRate;
						}
					}
					
					// A false last argument means the server is not notified here. Offer types 5
					// and the booster pack pass true.
					SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(userOfferStore.GetOfferStoreID(), productCost, false);				// We dont need to notity server to update in case of Personal offer store
					userOfferStore.SetPurchasedTime(SCGameTimeManager.Instance().GetCurrentTime());
					userOfferStore.SetPurchasing(false);
				}
			}
			else if(mIAPPackType == 8)
			{
				SCUserOfferStore userOfferStore = SCUserDetailsManager.Instance.GetComboOfferPack() ;
				string offerId					= userOfferStore.GetOfferStoreID();
				uint coinsCount					= userOfferStore.GetOfferCoinsCount();
				uint cashCount					= userOfferStore.GetOfferCashCount();
				uint goodiesCount				= userOfferStore.GetOfferGoodiesCount();
				
				string template					= CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE");
				// Counts how many of cash, coins and goodies the pack holds. The combo dimension
				// is set only for two or more kinds. A single-kind combo pack sets no dimension
				// here.
				int c1 = cashCount > 0 ? 1 : 0;
				int c2 = coinsCount > 0 ? 1 : 0;
				int c3 = goodiesCount > 0 ? 1 : 0;
				int count = c1 + c2 + c3;
				if(count > 1)
				{
					SCEventManager.Instance.SetIAPPackCustomDimension("Offer_Combo_Packs");
				}
				
				if(cashCount > 0)
				{
					SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cashCount);
					template				= CUtilities.CStringWithFormat(template, new object[] { CUtilities.CStringWithFormat("%d Cash", new object[]{ cashCount}) });
					
					SCEventManager.Instance.SendCashSourcesByLevel(12, (int)cashCount);	//Cash, ECOfferPack
					
					// Each later block overwrites mCollectionType. With cash and goodies, for
					// example, ShowCollectionAnimation plays only the goodies animation.
					mCollectionType			= 1 ;
					mCollectCashCount		= (int)cashCount ;
				}
				
				if(coinsCount > 0)
				{
					SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coinsCount);
					template				= CUtilities.CStringWithFormat(template, new object[] { CUtilities.CStringWithFormat("%d Coins", new object[]{ coinsCount }) });
					
					SCEventManager.Instance.SendCoinSourcesByLevelEvent(10, (int)coinsCount);	//Coin, ECOfferPack
					
					mCollectionType			= 2 ;
					mCollectCoinCount		= (int)coinsCount ;
				}
				
				if(goodiesCount > 0)
				{
					SCUserDetailsManager.Instance.AddToInAppPurchasedGoodies((int)goodiesCount);
					template				= CUtilities.CStringWithFormat(template, new object[] { CUtilities.CStringWithFormat("%d Goodies", new object[] {  goodiesCount}) });

					mCollectionType			= 3 ;
					mCollectGoodyCount		= (int)goodiesCount ;
				}

				userOfferStore.SetPurchasedTime(SCGameTimeManager.Instance().GetCurrentTime());	//set purchase time
				userOfferStore.SetPurchasing(false);											//reset as purchasing

				SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);				//save user state local (server not notified here)
				SCUserInterfaceScene ui			= SCUserInterfaceManager.Instance().GetUserInterfaceScene();

				double productCost				= 0;
				productCost						= userOfferStore.GetOfferCost();				//cost price of the pack
				string productName				= IAPInterface.SharedInstance().GetProductPackName(inThePackId);				//get name
				string currencyCode				= IAPInterface.SharedInstance().GetCurrencyCodeForProductInProductList(inThePackId);//to send the currency amount of actual purchase(not the event amount)
				string strPrice 				= Instance.GetProductCostString(inThePackId);		//productPricetoBeCalculated: Check and extract value from string
				double intPrice 				= SCUtilities.GetDoubleValueFromCurrency(strPrice);	//productPricetoBeCalculated: check the double value for "productPricetoBeCalculated"
				
				if(SCGameVariablesConfigManager.Instance().IsEventIAPPriceConversionEnabled())
				{
					double exchangeRate 			= SCInAppConfigManager.Instance.GetExchangeRate(currencyCode, SCGameVariablesConfigManager.Instance().GetEventIAPCurrencyCode());
					if(exchangeRate > 0)
					{
						productCost 				= intPrice * exchangeRate;
					}
				}
				
				SCEventManager.Instance.SendInAppEvents (productName, userOfferStore.GetOfferBoxName (), 1, userOfferStore.GetOfferCashCount (), productCost, intPrice, currencyCode, true, GetCompletePackId (userOfferStore.GetOfferStoreID ()), 2u);
				SCEventManager.Instance.SendOfferPackPurchasedEvent(productName);
				
				if(SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled())
				{
					// A SegTar conversion is reported only when the feature is enabled, the offer
					// came from source 4 and it carries a positive source id.
					if(userOfferStore.GetOfferSource() == 4) //for setTar
					{
						if(userOfferStore.GetOfferSourceId() > 0 )	//banners
						{
							STEAutoSingletonManager<SegTarEventsManager>.Instance.SegtarConverted(userOfferStore.GetOfferSourceId());
						}
					}
				}
				SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(userOfferStore.GetOfferStoreID(), productCost, false);
				ui.ShowInAppCollectDialog();
				
				//server call to notify that pack is purchased
				SCInAppOfferConfigManager.Instance.PostOfferInfoToServerOfId(offerId, 1);		

			}
			else if(mIAPPackType == 5)
			{
				SCOfferStore offerStore			= SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(inThePackId) ;
				if(offerStore == null)
				{
					offerStore					= SCUserDetailsManager.Instance.GetInAppOfferInfo() ;
				}
				
				string offerId					= offerStore.GetOfferStoreID();
				double productCost				= offerStore.GetOfferCost();	//gets the backend price
				string currencyCode				= ""; 							//gets the currency locally based on user
				
				//To send the currency amount of actual purchase(not the event amount)
				string productName				= IAPInterface.SharedInstance().GetProductPackName(inThePackId);
				currencyCode					= IAPInterface.SharedInstance().GetCurrencyCodeForProductInProductList(inThePackId);

				string strPrice 				= Instance.GetProductCostString(inThePackId);		//productPricetoBeCalculated: Check and extract value from string
				double intPrice 				= SCUtilities.GetDoubleValueFromCurrency(strPrice);	//productPricetoBeCalculated: check the double value for "productPricetoBeCalculated"
				
				if(SCGameVariablesConfigManager.Instance().IsEventIAPPriceConversionEnabled())
				{
					double exchangeRate 		= SCInAppConfigManager.Instance.GetExchangeRate(currencyCode, SCGameVariablesConfigManager.Instance().GetEventIAPCurrencyCode());
					if(exchangeRate > 0)
					{
						productCost 			= intPrice * exchangeRate;
					}
				}
				
				SCEventManager.Instance.SendInAppEvents(productName, offerStore.GetOfferBoxName(), 1, offerStore.GetOfferCashCount(), productCost, intPrice, currencyCode, true, GetCompletePackId(offerStore.GetOfferStoreID()), 2u);
				SCEventManager.Instance.SendOfferPackPurchasedEvent(productName);
				
				if(SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled())
				{
					if(offerStore.GetOfferSource() == 4) //for setTar
					{
						if(offerStore.GetOfferSourceId() > 0 )	//banners
						{
							STEAutoSingletonManager<SegTarEventsManager>.Instance.SegtarConverted(offerStore.GetOfferSourceId());
						}
					}
				}
				
				uint cashCount					= offerStore.GetOfferCashCount();
				uint coinsCount					= offerStore.GetOfferCoinsCount();
				uint goodiesCount				= offerStore.GetOfferGoodiesCount();
				
				string template					= CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE");
				int c1 = cashCount > 0 ? 1 : 0;
				int c2 = coinsCount > 0 ? 1 : 0;
				int c3 = goodiesCount > 0 ? 1 : 0;
				int count = c1 + c2 + c3;
				// Dimension precedence: combo for two or more kinds, otherwise cash, then coins,
				// then goodies. A pack with nothing sets none.
				if(count > 1)
				{
					SCEventManager.Instance.SetIAPPackCustomDimension("Offer_Combo_Packs");
				}
				else if(cashCount > 0)
				{
					SCEventManager.Instance.SetIAPPackCustomDimension("Offer_Cash_Packs");
				}
				else if(coinsCount > 0)
				{
					SCEventManager.Instance.SetIAPPackCustomDimension("Offer_Coin_Packs");
				}
				else if(goodiesCount > 0)
				{
					SCEventManager.Instance.SetIAPPackCustomDimension("Offer_Goodies_Packs");
				}
				
				if(cashCount > 0)
				{
					if(SCUserDetailsManager.Instance.GetInAppPurchasedCash() == 0)
					{
						SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cashCount);
					}
					template					= CUtilities.CStringWithFormat(template, new object[] { CUtilities.CStringWithFormat("%d Cash", new object[]{ cashCount }) });
					
					SCEventManager.Instance.SendCashSourcesByLevel(12, (int)cashCount);	//Cash,  InAppOfferPack
					// As in type 8, the last non-empty kind decides which single animation
					// ShowCollectionAnimation plays.
					mCollectionType				= 1 ;
				}
				
				if(coinsCount > 0)
				{
					if(SCUserDetailsManager.Instance.GetInAppPurchasedCoins() == 0)
					{
						SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coinsCount);
					}
					template					= CUtilities.CStringWithFormat(template, new object[] { CUtilities.CStringWithFormat("%d Coins", new object[]{ coinsCount }) });
					
					SCEventManager.Instance.SendCoinSourcesByLevelEvent(10, (int)coinsCount);//Coin, InAppOfferPack
					mCollectionType				= 2 ;
				}
				
				if(goodiesCount > 0)
				{
					if(SCUserDetailsManager.Instance.GetInAppPurchasedGoodies() == 0)
					{
						SCUserDetailsManager.Instance.AddToInAppPurchasedGoodies((int)goodiesCount);
					}
					template					= CUtilities.CStringWithFormat(template, new object[] { CUtilities.CStringWithFormat("%d Goodies", new object[]{ goodiesCount }) });
					
					mCollectionType				= 3 ;
				}
				
				SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);		//save user state local
				// Moves the offer to completed and drops its start time and local offer info. The
				// collect dialog and the server post follow.
				SCUserDetailsManager.Instance.AddCompletedOfferPackWithId(offerId);		//remove from new , active etc etc and move to completes
				SCUserDetailsManager.Instance.RemoveOfferPackStartTimeWithId(offerId);
				SCUserDetailsManager.Instance.RemoveInAppOfferInfo();					//remove for the local inapp offer
				SCUserInterfaceScene ui			= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				ui.ShowInAppCollectDialog();
				
				//server call to notify that pack is purchased
				SCInAppOfferConfigManager.Instance.PostOfferInfoToServerOfId(offerId, 1);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene ().HideOfferPackControl ();
				SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(offerStore.GetOfferStoreID(), productCost, true) ;
			}
			else if(mIAPPackType == 6)
			{
				SCOfferStore offerStore	= SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(inThePackId);
				if(offerStore == null)
				{
					offerStore			= SCUserDetailsManager.Instance.GetInAppOfferInfo();
				}
				
				// for starter pack - event required starttime , endtime
				double endTime			= SCGameTimeManager.Instance().GetCurrentTime();
				// The start time is read before RemoveOfferPackStartTimeWithId below deletes it.
				// The elapsed time sent with the starter pack event depends on this order.
				double startTime		= SCUserDetailsManager.Instance.GetOfferStartTimeWithId(inThePackId);
				double diffTime			= endTime - startTime;
				
				double productCost		= offerStore.GetOfferCost();

				SCEventManager.Instance.SetIAPPackCustomDimension("Starter_Packs");

				string currencyCode		= "";
				
				//To send the currency amount
				string productName		= IAPInterface.SharedInstance().GetProductPackName(inThePackId);
				productCost				= offerStore.GetOfferCost();
				currencyCode			= IAPInterface.SharedInstance().GetCurrencyCodeForProductInProductList(inThePackId);
				
				string strPrice 		= Instance.GetProductCostString(inThePackId);			//productPricetoBeCalculated: Check and extract value from string
				double intPrice 		= SCUtilities.GetDoubleValueFromCurrency(strPrice);		//productPricetoBeCalculated: check the double value for "productPricetoBeCalculated"
				
				if(SCGameVariablesConfigManager.Instance().IsEventIAPPriceConversionEnabled())
				{
					double exchangeRate = SCInAppConfigManager.Instance.GetExchangeRate(currencyCode, SCGameVariablesConfigManager.Instance().GetEventIAPCurrencyCode());
					if(exchangeRate > 0)
					{
						productCost 	= intPrice * exchangeRate;
					}
				}
				
				SCEventManager.Instance.SendInAppEvents(productName, offerStore.GetOfferBoxName(), 1, offerStore.GetOfferCashCount(), productCost, intPrice, currencyCode, true, GetCompletePackId(offerStore.GetOfferStoreID()), 1u);
				
				SCEventManager.Instance.SendStarterPackPurchaseEvents(inThePackId, diffTime, true);
				
				if(SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled())
				{
					if(offerStore.GetOfferSource() == 4) //for setTar
					{
						if(offerStore.GetOfferSourceId() > 0 )	//banners
						{
							STEAutoSingletonManager<SegTarEventsManager>.Instance.SegtarConverted(offerStore.GetOfferSourceId());
						}
					}
				}

				uint cashCount			= offerStore.GetOfferCashCount();
				uint coinsCount			= offerStore.GetOfferCoinsCount();
				uint goodiesCount		= offerStore.GetOfferGoodiesCount();
				
				// All three amounts are added whenever their pending total is zero, including zero
				// counts. Type 4 below makes ShowCollectionAnimation play every non-zero kind.
				if(SCUserDetailsManager.Instance.GetInAppPurchasedCash() == 0)			//to update real purchase amounts for only dispatched items, after receipt verified
				{
					SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cashCount);
				}
				
				if(SCUserDetailsManager.Instance.GetInAppPurchasedCoins() == 0)			//to update real purchase amounts for only dispatched items, after receipt verified
				{
					SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coinsCount);
				}
				
				if(SCUserDetailsManager.Instance.GetInAppPurchasedGoodies() == 0)		//to update real purchase amounts for only dispatched items, after receipt verified
				{
					SCUserDetailsManager.Instance.AddToInAppPurchasedGoodies((int)goodiesCount);
				}
				
				SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);		//save user state local
				
				// Collection type 4 is the only one that animates cash, coins and goodies
				// together.
				mCollectionType = 4 ;
				mCollectCashCount = (int)cashCount;
				mCollectCoinCount = (int)coinsCount;
				mCollectGoodyCount = (int)goodiesCount;
				
				if(cashCount > 0)
				{
					SCEventManager.Instance.SendCashSourcesByLevel(12, (int)cashCount);	// send event to cash
				}

				if(coinsCount > 0)
				{
					SCEventManager.Instance.SendCoinSourcesByLevelEvent(10, (int)coinsCount); // send event to coins
				}
				
				//remove from new , active and move to completes
				SCUserDetailsManager.Instance.AddCompletedOfferPackWithId(inThePackId);
				SCUserDetailsManager.Instance.RemoveOfferPackStartTimeWithId(inThePackId);
				SCUserDetailsManager.Instance.RemoveInAppOfferInfo();
				
				string template				= CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE");
				template					= CUtilities.CStringWithFormat(template, new object[] { CUtilities.CStringWithFormat("%d Coins, %d Cash, %d Goodies", new object[]{ coinsCount ,cashCount,goodiesCount }) });
				
				SCUserInterfaceScene ui		= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				ui.ShowInAppCollectDialog();

				SCUserInterfaceManager.Instance().GetUserInterfaceScene ().HideOfferPackControl ();
				SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(offerStore.GetOfferStoreID(), productCost, false) ;
			}
			else if(mIAPPackType == 7)
			{
				SCUserBoosterPackInfo boosterInfo			= SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();	//get detail
				double productCost							= boosterInfo.GetPackCost();									//backed price
				
				SCEventManager.Instance.SetIAPPackCustomDimension("Booster_Packs");
				
				string productName			= "";
				string currencyCode			= "";
				
				//To send the currency amount
				productName					= IAPInterface.SharedInstance().GetProductPackName(inThePackId);
				productCost					= boosterInfo.GetPackCost();
				currencyCode				= IAPInterface.SharedInstance().GetCurrencyCodeForProductInProductList(inThePackId);
				
				string strPrice 			= Instance.GetProductCostString(inThePackId);			//productPricetoBeCalculated: Check and extract value from string
				double intPrice 			= SCUtilities.GetDoubleValueFromCurrency(strPrice);		//productPricetoBeCalculated: check the double value for "productPricetoBeCalculated"
				
				if(SCGameVariablesConfigManager.Instance().IsEventIAPPriceConversionEnabled())
				{
					double exchangeRate 	= SCInAppConfigManager.Instance.GetExchangeRate(currencyCode, SCGameVariablesConfigManager.Instance().GetEventIAPCurrencyCode());
					if(exchangeRate > 0)
					{
						productCost 		= intPrice * exchangeRate;
					}
				}
				
				// Booster packs report a cash count of 0 and event category 3u. Offers use 2u, the
				// starter pack 1u and store packs 0u.
				SCEventManager.Instance.SendInAppEvents(productName, boosterInfo.GetName(), 1, 0u, productCost, intPrice, currencyCode, true, GetCompletePackId(boosterInfo.GetPackId()), 3u);
				if(SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled())
				{
					if(boosterInfo.GetOfferSource() == 4) //for setTar
					{
						if(boosterInfo.GetOfferSourceId() > 0 )	//banners
						{
							STEAutoSingletonManager<SegTarEventsManager>.Instance.SegtarConverted(boosterInfo.GetOfferSourceId());
						}
					}
				}
				
				// The booster purchase is completed in the offer manager before the local save, so
				// the saved state includes it.
				SCOfferManager.Instance.BoosterPackPurchaseDidComplete() ;
				
				//
				//	commit to user state
				//
				SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);		//save user state local
				SCUserInterfaceScene ui		= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				ui.ShowInAppCollectDialog();
				
				SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(boosterInfo.GetPackId(), productCost, true);		// We need to notify server that the in-app booster pack is purcahsed
			}
			else
			{
				//
				//	notify usermanager
				//
				SCCashStore cashStore		= SCCashStoreConfigManager.Instance.GetCashStoreDetailsForID(inThePackId) ;
				SCCoinStore coinStore		= SCCoinStoreConfigManager.Instance.GetCoinStoreDetailsForID(inThePackId);
				SCOfferStore offerStore		= SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(inThePackId) ;
				
				// Store lookups run in a fixed order: cash, then coin, then offer. An id found in
				// more than one config is handled as the first match.
				if(cashStore != null)
				{
					//Cash-Pack
					
					//send event - cash pack(inapp)
					string strPackID 		= inThePackId.Substring(inThePackId.LastIndexOf("_") + 1);
					int packID				= Convert.ToInt32(strPackID);
					SCEventManager.Instance.SendIndividualInAppEvents(1, packID, SCUserDetailsManager.Instance.GetCashCount(), 0);

					uint cashDiscount		= (uint)cashStore.GetCashPackDiscount();
					uint userLvl			= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					// Bonus percent on top of the level-based base amount, truncated toward zero
					// by the uint cast. Example: base 200 at 25 % gives 200 * 1.25 = 250. Base 150
					// at 15 % gives 172.4999… and so 172.
					uint cash				= (uint)(cashStore.GetCashCount(userLvl) * (1.0 + cashDiscount / 100.0));

					if(SCUserDetailsManager.Instance.GetInAppPurchasedCash() == 0)
					{
						SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cash);
					}

					SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);				//save user state local
					
					mCollectionType			= 1 ;
					mCollectCashCount		= (int)cash ;

					string template			= CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE");
					template				= CUtilities.CStringWithFormat(template, new object[] { CUtilities.CStringWithFormat("%d Cash", new object[] { cash }) });
					
					SCUserInterfaceScene ui	= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					ui.ShowInAppCollectDialog();
					double productCost		= 0;
					string productName		= IAPInterface.SharedInstance().GetProductPackName(inThePackId);
					productCost				= cashStore.GetCashCost();				//cost price of the pack
					string currencyCode		= IAPInterface.SharedInstance().GetCurrencyCodeForProductInProductList(inThePackId);//to send the currency amount of actual purchase(not the event amount)
					
					string strPrice 		= Instance.GetProductCostString(inThePackId);			//productPricetoBeCalculated: Check and extract value from string
					double intPrice 		= SCUtilities.GetDoubleValueFromCurrency(strPrice);		//productPricetoBeCalculated: check the double value for "productPricetoBeCalculated"
					
					if(SCGameVariablesConfigManager.Instance().IsEventIAPPriceConversionEnabled())
					{
						double exchangeRate = SCInAppConfigManager.Instance.GetExchangeRate(currencyCode, SCGameVariablesConfigManager.Instance().GetEventIAPCurrencyCode());
						if(exchangeRate > 0)
						{
							productCost 	= intPrice * exchangeRate;
						}
					}
					
					SCEventManager.Instance.SendInAppEvents(productName, cashStore.GetCashBoxName(), 1, cash, productCost, intPrice, currencyCode, true, GetCompletePackId(cashStore.GetCashStoreID()), 0u);
					
					SCEventManager.Instance.SendInAppStorePackPurchasedEvent(1, productName, productCost, true);

					SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(cashStore.GetCashStoreID(), productCost, false);
				
					SCEventManager.Instance.SendCashSourcesByLevel(12, (int)cash); // Cash, cash
					
					SCEventManager.Instance.SetIAPPackCustomDimension("Cash_Packs");
				}
				else if(coinStore != null)
				{
					//Coin-Pack
				
					//send event - coin pack(inapp)
					string strPackID 		= inThePackId.Substring(inThePackId.LastIndexOf("_") + 1);
					int packID				= Convert.ToInt32(strPackID);
					SCEventManager.Instance.SendIndividualInAppEvents(2, packID, SCUserDetailsManager.Instance.GetCoinsCount(), 0);
								
					uint coinDiscount		= coinStore.GetDiscountPercent();
					uint userLvl			= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					// Same rule for coins. Example: base 1000 at 10 % gives 1000 * 1.1 = 1100.
					// Fractions are dropped by the uint cast.
					uint coin				= (uint)(coinStore.GetCoinCount(userLvl) * (1.0 + coinDiscount / 100.0));

					if(SCUserDetailsManager.Instance.GetInAppPurchasedCoins() == 0)
					{
						SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coin);
					}
		
					SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);		//save user state local
					
					mCollectionType			= 2 ;
					mCollectCoinCount		= (int)coin ;

					if(coin > 0)
					{
						SCEventManager.Instance.SendCoinSourcesByLevelEvent(10, (int)coin); // coin, coin
					}

					string template			= CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE");
					template				= CUtilities.CStringWithFormat(template, new object[] { CUtilities.CStringWithFormat("%d Coins", new object[] { coin }) });
					
					SCUserInterfaceScene ui	= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					ui.ShowInAppCollectDialog();
					
					string productName;
					string currencyCode		= "";
					double productCost;
					
					//To send the currency amount of actual purchase(not the event amount)
					productCost				= coinStore.GetCoinCost();
					productName				= IAPInterface.SharedInstance().GetProductPackName(inThePackId);
					currencyCode			= IAPInterface.SharedInstance().GetCurrencyCodeForProductInProductList(inThePackId);
					
					string strPrice 		= Instance.GetProductCostString(inThePackId);			//productPricetoBeCalculated: Check and extract value from string
					double intPrice 		= SCUtilities.GetDoubleValueFromCurrency(strPrice);		//productPricetoBeCalculated: check the double value for "productPricetoBeCalculated"
					
					if(SCGameVariablesConfigManager.Instance().IsEventIAPPriceConversionEnabled())
					{
						double exchangeRate = SCInAppConfigManager.Instance.GetExchangeRate(currencyCode, SCGameVariablesConfigManager.Instance().GetEventIAPCurrencyCode());
						if(exchangeRate > 0)
						{
							productCost = intPrice * exchangeRate;
						}
					}
					
					SCEventManager.Instance.SendInAppEvents(productName, coinStore.GetCoinBoxName(), 2, coin, productCost, intPrice, currencyCode, true, GetCompletePackId(coinStore.GetCoinStoreID()), 0u);
					
					SCEventManager.Instance.SendInAppStorePackPurchasedEvent(2, productName, productCost, true);
					
					SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(coinStore.GetCoinStoreID(), productCost, false);
					
					SCEventManager.Instance.SetIAPPackCustomDimension("Coin_Packs");
				}
				else if(offerStore != null)
				{
					//
					//	In App Offer
					//
					//send event - In app offer(inapp)
					string strPackID 		= inThePackId.Substring(inThePackId.LastIndexOf("_") + 1);
					int packID				= Convert.ToInt32(strPackID);
					SCEventManager.Instance.SendIndividualInAppEvents(4, packID, SCUserDetailsManager.Instance.GetCashCount(), 0);
					
					uint coinsCount			= offerStore.GetOfferCoinsCount();
					uint cashCount			= offerStore.GetOfferCashCount();
					uint goodiesCount		= offerStore.GetOfferGoodiesCount();
					
					string template			= CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE");
					if(cashCount > 0 && coinsCount > 0 && goodiesCount > 0)
					{
						if(SCUserDetailsManager.Instance.GetInAppPurchasedCash() == 0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cashCount);
						}
						
						if(SCUserDetailsManager.Instance.GetInAppPurchasedCoins() == 0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coinsCount);
						}
						
						if(SCUserDetailsManager.Instance.GetInAppPurchasedGoodies() == 0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedGoodies((int)goodiesCount);
						}
						
						template = CUtilities.CStringWithFormat(template, new object[] {CUtilities.CStringWithFormat("%d Coins, %d Cash, %d Goodies", new object[] {coinsCount ,cashCount ,goodiesCount})});
						
						SCEventManager.Instance.SendCashSourcesByLevel(12, (int)cashCount);	// cash, InAppOfferPack
						SCEventManager.Instance.SendCoinSourcesByLevelEvent(10, (int)coinsCount); // coin, InAppOfferPack
					}
					else if(cashCount > 0)
					{
						if(SCUserDetailsManager.Instance.GetInAppPurchasedCash() == 0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedCash((int)cashCount);
						}
						
						template = CUtilities.CStringWithFormat(template, new object[] { CUtilities.CStringWithFormat("%d Cash", new object[] {cashCount }) });
						SCEventManager.Instance.SendCashSourcesByLevel(12, (int)cashCount); // cash, InAppOfferPack
					}
					else if(coinsCount > 0)
					{
						if(SCUserDetailsManager.Instance.GetInAppPurchasedCoins() == 0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedCoins((int)coinsCount);
						}
						
						template = CUtilities.CStringWithFormat(template, new object[] {CUtilities.CStringWithFormat("%d Coins", new object[] { coinsCount}) });
						SCEventManager.Instance.SendCoinSourcesByLevelEvent(10, (int)coinsCount);// coin, InAppOfferPack
					}
					else
					{
						if(SCUserDetailsManager.Instance.GetInAppPurchasedGoodies() == 0)
						{
							SCUserDetailsManager.Instance.AddToInAppPurchasedGoodies((int)goodiesCount);
						}
						
						template = CUtilities.CStringWithFormat(template,new object[] { CUtilities.CStringWithFormat("%d Goodies", new object[] {goodiesCount }) });
					}
					
					// For this branch the backend offer cost is kept unless conversion applies.
					// There is no product name lookup and no SendInAppEvents call.
					SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);		//save user state local
					SCUserInterfaceScene ui			= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					ui.ShowInAppCollectDialog();

					double productCost 				= offerStore.GetOfferCost();
					
					//To send the currency amount of actual purchase(not the event amount)
					string currencyCode 			= IAPInterface.SharedInstance().GetCurrencyCodeForProductInProductList(inThePackId);

					string strPrice 				= Instance.GetProductCostString(inThePackId);			//productPricetoBeCalculated: Check and extract value from string
					double intPrice 				= SCUtilities.GetDoubleValueFromCurrency(strPrice);		//productPricetoBeCalculated: check the double value for "productPricetoBeCalculated"
					
					if(SCGameVariablesConfigManager.Instance().IsEventIAPPriceConversionEnabled())
					{
						double exchangeRate 		= SCInAppConfigManager.Instance.GetExchangeRate(currencyCode, SCGameVariablesConfigManager.Instance().GetEventIAPCurrencyCode());
						if(exchangeRate > 0)
						{
							productCost = intPrice * exchangeRate;
						}
					}
					
					SCUserDetailsManager.Instance.SyncInAppPurchaseDetails(offerStore.GetOfferStoreID(), productCost, false);
				}
			}
		}

		/// <summary>
		/// Shows the collection animation
		/// </summary>
		public void ShowCollectionAnimation()
		{
			// The UI scene and screen size are read up front for every case, including goodies,
			// which do not use the size.
			SCUserInterfaceScene ui	= SCUserInterfaceManager.Instance().GetUserInterfaceScene() ;
			CSize	size			= SCUserInterfaceManager.Instance().GetUIScreenSize() ;
			// Types 1–3 play one kind, and 4 plays every kind with a positive count. 0 or any
			// other value plays nothing and only resets.
			switch(mCollectionType)
			{
			case 1 :
				//
				//	show cash animation
				//
				if(mCollectCashCount > 0)
				{
					CSize animationSize = SCUtilities.GetUIScaledSize(new CSize(100.0f, 64.0f));	
					
					// The animation box is centered on the screen. Example: on a 1024 x 768 screen
					// with a scaled size of 100 x 64, the origin is (462, 352).
					CRect animationRect 	= CGeometry.CRectMake((size.width / 2.0f) - (animationSize.width / 2.0f), (size.height / 2.0f) - (animationSize.height / 2.0f), animationSize.width, animationSize.height);	
					ui.ShowCashCollectingAnimation(animationRect, mCollectCashCount);
				}
				break ;

			case 2 :
				//
				//	show coin animation
				//
				if(mCollectCoinCount > 0)
				{		
					CSize animationSize = SCUtilities.GetUIScaledSize (new CSize(100.0f, 100.0f));	
					CRect animationRect 	= CGeometry.CRectMake((size.width / 2.0f) - (animationSize.width / 2.0f), (size.height / 2.0f) - (animationSize.height / 2.0f), animationSize.width, animationSize.height);	
					ui.ShowCoinsCollectingAnimation(animationRect, mCollectCoinCount);
				}
				break ;

			case 3 :
				//
				//	show goodies animation
				//
				if(mCollectGoodyCount > 0)
				{
					ui.ShowGoodiesCollectionAnimation(mCollectGoodyCount);
				}
				break ;

			case 4 :
				//
				//	show cash + coin + goodies animation for starter pack
				//
				
				//	Cash
				if(mCollectCashCount > 0)
				{
					CSize animationSize = SCUtilities.GetUIScaledSize(new CSize(100.0f, 64.0f));	
					
					CRect animationRect		= CGeometry.CRectMake((size.width / 2.0f) - (animationSize.width / 2.0f), (size.height / 2.0f) - (animationSize.height / 2.0f), animationSize.width, animationSize.height);	
					ui.ShowCashCollectingAnimation(animationRect, mCollectCashCount);
				}
				
				//	Coin
				if(mCollectCoinCount > 0)
				{		
					CSize animationSize = SCUtilities.GetUIScaledSize(new CSize(100.0f, 100.0f));	
					CRect animationRect 	= CGeometry.CRectMake((size.width / 2.0f) - (animationSize.width / 2.0f), (size.height / 2.0f) - (animationSize.height / 2.0f), animationSize.width, animationSize.height);	
					ui.ShowCoinsCollectingAnimation(animationRect, mCollectCoinCount);
				}
				
				//	Goodies
				if(mCollectGoodyCount > 0)
				{
					ui.ShowGoodiesCollectionAnimation(mCollectGoodyCount);
				}
				break ;
			}

			//
			//	reset to null
			//
			mCollectionType			= 0 ;
			mCollectCashCount		= 0 ;
			mCollectCoinCount		= 0 ;
			mCollectGoodyCount  	= 0 ;
		}
		
		#region in-app purchase manager delegate functions
		
		private void ProductsFetchDidStart(object data)
		{
			//
			//	set the status
			//
			mIsProductInfoFetching = true ;
			
			// Fetching still counts as started when offline. The alert only informs the user.
			if(!SCNetworkInterface.Instance().IsConnectedToNetwork()) {
				SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
			}
			
			//
			//	notify delegates
			//
			RemoveInvalidDelegate() ;
			
			// Entries are never taken out of the dictionary. A false value marks a removed
			// delegate, which is skipped here.
			foreach(KeyValuePair<SCInappPurchaseManagerDelegate, bool> pair in mDelegateList)
			{
				SCInappPurchaseManagerDelegate inDelegate = pair.Key ;
				if(pair.Value == true)
					inDelegate.ProductsFetchStarted() ;
			}
		}
		
		/// <summary>
		/// Products the fetch did complete.
		/// </summary>
		/// <param name="data">A data for products fetching completion.</param>
		public void ProductsFetchDidComplete(object data)
		{
			//
			//	set the status
			//
			mIsProductInfoFetching = false ;
			// Refresh and delegates run after the flags change, so IsProductInfoFetched is already
			// true inside them.
			mIsProductInfoFetched = true ;
			
			//
			//	call refresh function 
			//
			if(mRefreshTarget != null && mRefreshSelector != null)
				mRefreshSelector.Invoke() ;
			
			//
			//	notify delegates
			//
			RemoveInvalidDelegate() ;
			
			foreach(KeyValuePair<SCInappPurchaseManagerDelegate, bool> pair in mDelegateList)
			{
				SCInappPurchaseManagerDelegate inDelegate = pair.Key ;
				if(pair.Value == true)
					inDelegate.ProductsFetchCompleted() ;
			}
		}
		
		private void ProductsFetchDidFail(object data)
		{
			if(!SCNetworkInterface.Instance().IsConnectedToNetwork()) {
				SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
			}
			
			//
			//	notify delegates
			//
			RemoveInvalidDelegate() ;
			
			foreach(KeyValuePair<SCInappPurchaseManagerDelegate, bool> pair in mDelegateList)
			{
				SCInappPurchaseManagerDelegate inDelegate = pair.Key ;
				if(pair.Value == true)
					inDelegate.ProductsFetchFailed() ;
			}
			// The fetched flag is cleared after delegates are notified, so they still see the
			// previous value during the callback.
			mIsProductInfoFetched = false ;
		}

		private void TransactionDidFinishUpdate(bool inStatus, string data)
		{
			// Zero means the type was lost: either a previous transaction already reset it, or
			// this callback was not started by BuyProductWithId in this run. The value saved
			// through SetCurrIAPPackType is used instead, so BuyPack still takes the right branch.
			if(mIAPPackType == 0)
				mIAPPackType = SCUserDetailsManager.Instance.GetCurrIAPPackType ();
			
			if(inStatus)
			{
				// The platform's static test product id has no store entry. It is swapped for a
				// complete cash pack id so BuyPack resolves a cash store and grants it.
				if(data == "android.test.purchased")
				{
					data = "com.garvitra.starchef.cash_pack_1";
				}
				// BuyPack runs before mIsPurchasing is cleared and before DoImmediateSave. The
				// granted amounts are therefore in the user state when it is written out.
				BuyPack(data);
				mIsPurchasing = false;
				SCUserStateManager.Instance.DoImmediateSave();
				switch(mIAPPackType)
				{
				case 4:
					// The purchasing mark on the personal or combo offer is cleared again here,
					// even though BuyPack may already have cleared it.
					SCUserOfferStore userOfferStore = SCUserDetailsManager.Instance.GetPersonalOfferPack();
					if(userOfferStore != null)
						userOfferStore.SetPurchasing(false);
					break;
				case 8:
					SCUserOfferStore comoUserOfferStore = SCUserDetailsManager.Instance.GetComboOfferPack();
					if(comoUserOfferStore != null)
						comoUserOfferStore.SetPurchasing(false);
					break;
				}
				
				//
				//	call refresh function 
				//
				if(mRefreshTarget != null && mRefreshSelector != null)
					mRefreshSelector.Invoke() ;
				
				//
				//	notify delegates
				//
				RemoveInvalidDelegate() ;
				
				foreach(KeyValuePair<SCInappPurchaseManagerDelegate, bool> pair in mDelegateList)
				{
					SCInappPurchaseManagerDelegate inDelegate = pair.Key ;
					if(pair.Value == true)
						inDelegate.TransactionSuccessful() ;
				}
				
				// The type is cleared only after BuyPack and the delegates have run. Until then,
				// getCostOfPurchasedProduct, getCustomDimensionForPurchase and isOfferPack still
				// see this purchase's type.
				mIAPPackType			= 0 ;
				
				//Reminder dialog after IAP
				//Shows GPGS / Facebook Reminder Dialog in GPGS / Facebook not connected cases
				SCUserInterfaceScene ui	= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				// The reminder is checked only after a successful purchase, once all delegates
				// have run.
				ui.CheckAndShowGPGSorFacebookReminderDialogAfterInAppPurchase();
			}
			else 
			{
				TransactionDidFailed(null);
			}
		}
		
		private void TransactionDidFailed(object data)
		{
			// The body runs at most once per purchase. Repeated failure callbacks show a single
			// alert and notify delegates once. BuyProductWithId clears the flag again.
			if(!mShownAlert)
			{
				mShownAlert = true;
				mIsPurchasing = false;
				// The failure alert depends on connectivity: no-network wording when offline, the
				// purchase-failed wording otherwise.
				if(!SCNetworkInterface.Instance().IsConnectedToNetwork()) {
					SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
				}else{
					SCUtilities.ShowAlertDialogForKey("IN_APP_FAIL_TITLE_ANDROID", "IN_APP_FAIL_MESSAGE_ANDROID");
				}
				
				switch(mIAPPackType)
				{
				case 4:
					SCUserOfferStore userOfferStore = SCUserDetailsManager.Instance.GetPersonalOfferPack();
					if(userOfferStore != null)
						userOfferStore.SetPurchasing(false);
					break;
				case 8:
					SCUserOfferStore comoUserOfferStore = SCUserDetailsManager.Instance.GetComboOfferPack();
					if(comoUserOfferStore != null)
						comoUserOfferStore.SetPurchasing(false);
					break;
				}
				
				//
				//	call refresh function 
				//
				if(mRefreshTarget != null && mRefreshSelector != null)
					mRefreshSelector.Invoke() ;
				
				//
				//	notify delegates
				//
				RemoveInvalidDelegate() ;
				
				foreach(KeyValuePair<SCInappPurchaseManagerDelegate, bool> pair in mDelegateList)
				{
					SCInappPurchaseManagerDelegate inDelegate = pair.Key ;
					if(pair.Value == true)
						inDelegate.TransactionFailed() ;
				}
				
				mIAPPackType = 0;
			}
		}
		
		private void TransactionDidRemoved(object data)
		{
		}
		
		/// <summary>
		/// Verificatoin receipt started
		/// </summary>
		/// <param name="data">A data for verification start.</param>
		public void VerificationStart(object data)
		{
			SCUserInterfaceScene ui	= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			if(ui != null)
			{
				ui.ShowOverlayMessage("IAP_OVERLAY_MSG") ;
			}
			// The user state is written out before receipt verification begins and again when it
			// ends.
			SCUserStateManager.Instance.DoImmediateSave() ;
		}
		
		/// <summary>
		/// Verification end process
		/// </summary>
		/// <param name="data">A data for verification end.</param>
		/// <param name="isValid">A flag value whether receipt is valid.</param>
		public void VerificationEnd(object data, bool isValid)
		{
			SCUserInterfaceScene ui	= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			// The overlay is hidden only when a UI scene exists. The save runs either way.
			if(ui != null)
				ui.HideOverlayMessage() ;
			
			SCUserStateManager.Instance.DoImmediateSave() ;
		}
		#endregion

		#region new function implementations

		public double getCostOfPurchasedProduct(string packId)
		{
			double productCost = 0;
			if(!string.IsNullOrEmpty(packId))
				packId = GetPackId(packId);
			
			// Types 4, 7 and 8 read the cost without the pack id. Types 5 and 6 and the store
			// lookups need a non-empty id. With no match the result is 0. This is always the
			// backend cost; no exchange rate is applied.
			if(Instance.mIAPPackType == 4)
			{
				SCUserOfferStore userOfferStore = SCUserDetailsManager.Instance.GetPersonalOfferPack();
				if(userOfferStore != null)
				{
					productCost = userOfferStore.GetOfferCost();
				}
			}
			else if(Instance.mIAPPackType == 8)
			{
				SCUserOfferStore userOfferStore = SCUserDetailsManager.Instance.GetComboOfferPack() ;
				if(userOfferStore != null)
				{
					productCost = userOfferStore.GetOfferCost();
				}
			}
			else if((!string.IsNullOrEmpty(packId) ) && mIAPPackType == 5)
			{
				SCOfferStore offerStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(packId) ;
				if(offerStore == null)
				{
					offerStore	= SCUserDetailsManager.Instance.GetInAppOfferInfo() ;
				}
				
				productCost		= offerStore.GetOfferCost();	//gets the backend price
				
			}
			else if((!string.IsNullOrEmpty(packId)) && mIAPPackType == 6)
			{
				SCOfferStore offerStore	= SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(packId);
				if(offerStore == null)
				{
					offerStore	= SCUserDetailsManager.Instance.GetInAppOfferInfo();
				}
				
				productCost		= offerStore.GetOfferCost();	//gets the backend price
			}
			else if(mIAPPackType == 7)
			{
				SCUserBoosterPackInfo boosterInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
				if(boosterInfo != null)
				{
					productCost	= boosterInfo.GetPackCost();
				}
			}
			else if(!string.IsNullOrEmpty(packId))
			{
				SCCashStore cashStore = SCCashStoreConfigManager.Instance.GetCashStoreDetailsForID(packId) ;
				SCCoinStore coinStore = SCCoinStoreConfigManager.Instance.GetCoinStoreDetailsForID(packId);
				SCOfferStore offerStore	= SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(packId) ;
				
				if(cashStore != null)
				{
					productCost = cashStore.GetCashCost(); 			//cost price of the pack
				}
				else if(coinStore != null)
				{
					productCost = coinStore.GetCoinCost();			//cost price of the pack
				}
				else if(offerStore != null)
				{
					productCost = offerStore.GetOfferCost();		//cost price of the pack
				}
			}
			
			return productCost;
		}

		public bool isOfferPack()
		{
			//to track if the pack is any of the offer packs
			//to send offer pack from which the purchase was made to google analytics
			
			bool offerPack = false;
			// Only types 5, 7 and 8 count as offer packs here. The personal offer (4) and the
			// starter pack (6) do not.
			if(mIAPPackType == 5 || mIAPPackType == 7 || mIAPPackType == 8)
			{
				offerPack = true;
			}

			return offerPack;
		}
		
		public string getCustomDimensionForPurchase(string packId)
		{
			string customDimension = string.Empty;
			// Unlike getCostOfPurchasedProduct, the id is not checked first. A null id throws from
			// IndexOf.
			packId = GetPackId(packId);
			
			if(Instance.mIAPPackType == 4)	//SCUserOfferStore
			{
				customDimension = string.Empty;		//"Offer_Solo_Packs" - need to be created with a cash + coin pack as ref, if needed
			}
			else if(Instance.mIAPPackType == 8)	//SCUserOfferStore
			{
				customDimension = "Offer_Combo_Packs";
			}
			else if(mIAPPackType == 5)			//SCOfferStore
			{
				//special case : in app offer pack and the custom dimension required depends on cash or coin or goodies
				SCOfferStore offerStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(packId) ;
				if(offerStore == null)
				{
					offerStore	= SCUserDetailsManager.Instance.GetInAppOfferInfo() ;
				}
				
				uint cashCount		= offerStore.GetOfferCashCount();
				uint coinsCount		= offerStore.GetOfferCoinsCount();
				
				// Cash wins over coins. A goodies-only offer returns an empty dimension, unlike
				// BuyPack, which sets the goodies dimension.
				if(cashCount > 0)
				{
					customDimension = "Offer_Cash_Packs";
				}
				else if(coinsCount > 0)
				{
					customDimension = "Offer_Coin_Packs";
				}
				
			}
			else if(mIAPPackType == 6)			//SCOfferStore - starter pack alone
			{
				customDimension = "Starter_Packs";
			}
			else if(mIAPPackType == 7)			//SCUserBoosterPackInfo
			{
				customDimension = "Booster_Packs";
			}
			else
			{
				SCCashStore cashStore 	= SCCashStoreConfigManager.Instance.GetCashStoreDetailsForID(packId) ;
				SCCoinStore coinStore	= SCCoinStoreConfigManager.Instance.GetCoinStoreDetailsForID(packId);
				SCOfferStore offerStore	= SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(packId) ;
				
				if(cashStore != null)
				{
					customDimension = "Cash_Packs";
				}
				else if(coinStore != null)
				{
					customDimension = "Coin_Packs";
				}
				else if(offerStore != null)
				{
					customDimension = string.Empty;
				}
			}

			return customDimension;
		}

		#endregion

	}

}
