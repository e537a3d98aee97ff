using System;
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using System.Text.RegularExpressions;

public class IAPInterface : MonoBehaviour
{
#if UNITY_ANDROID
	//SKU

	//Android Testing SKU
	private const int TESTING_IAP 	= 0;
	public const string SKU_BASIC_CASH 	= "android.test.purchased";
#endif
	private static IAPInterface s_globalRef;

	//PUBLIC MEMBERS
	public static string kAndroidLicenseKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

	//PRIVATE MEMBERS
	private List<string> 				mToolConfig;			//mToolConfig store tool types that this device has installed, should not store redundant information
	private List<string> 				mPackageList;
	private Action<bool, string> 		mCompletionHandler; //call this when verification done
	private	bool 						mIsRootedDevice;		//true if there are root apps installed
	public bool 						mShouldVerifyReceipt;





	#region INITIALIZATION
	/// <summary>
	/// Awake this instance for single Ton.
	/// </summary>
	private void Awake()
	{
		s_globalRef = this;
		mPackageList = new List<string>();
		mToolConfig = new List<string>();
		mShouldVerifyReceipt = true;
	}

	private void OnDestroy()
	{

	}

	// Use this for initialization
	void Start()
	{
		IAP.m_receivedProductList =  false;
		IAP.m_productList = null;

	}

	private void OnEnable()
	{
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceedEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceedEvent;
	}

	private void OnDisable()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceedEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceedEvent;
	}

	private string mVeifyingProductID = string.Empty;

	/// <summary>
	/// Fetchs all inapp purchase products.
	/// </summary>
	public void FetchAllInappPurchaseProducts()
	{
		RequestProductData(productListReceived);
	}

	/// <summary>
	/// Restores all purchased products.
	/// </summary>
	/// <param name="completionHandler">Completion handler.</param>
	public void RestorePurchasedProducts(Action<bool, string> completionHandler)
	{
		bool shouldfetchProducts = false;
		if (IAP.m_receivedProductList)
		{
			for (var i = 0; i< IAP.androidPurchasedItems.Count; i++)
			{
				var purchase = IAP.androidPurchasedItems[i];
				if(purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
				{
					mCompletionHandler = completionHandler;
					purchaseSucceedEvent(purchase, true);
					//we need to consume the product id we have already restored.
					GoogleIAB.consumeProduct(purchase.productId); //changes for update
					shouldfetchProducts = true;
				}
			}

			if(shouldfetchProducts)
			{
				StarChef.SCInappPurchaseManager.Instance.FetchAllInappPurchaseProducts();
			}
		}
	}

	/// <summary>
	/// Singleton accessor for this component.
	/// </summary>
	/// <returns>The instance.</returns>
	public static IAPInterface SharedInstance()
	{
		if (s_globalRef == null)
		{
			GameObject utilityParent = InterfaceUtility.GetInterfaceUtilityParent();

			s_globalRef = new GameObject("IAPInterface") { transform = { parent = utilityParent.transform } }.AddComponent<IAPInterface>();
			IAP.init(kAndroidLicenseKey);
		}

		return s_globalRef;
	}

	/// <summary>
	/// Initializes from json.
	/// </summary>
	/// <param name="inJsonValue">In json value.</param>
	public void InitFromJSON(Dictionary<string, object> inJsonValue) //custome handler
	{
		mToolConfig.Clear();
		if(inJsonValue != null)
		{
			if(inJsonValue.ContainsKey("tools"))
			{
				List<object> tempArray = inJsonValue["tools"] as List<object>;
				if(tempArray != null)
				{
					for(int i =0; i< tempArray.Count; i++)
					{
						string typeOfTool = tempArray[i] as string;
						mToolConfig.Add(typeOfTool); //storeing tool name only
					}
				}
			}
		}
	}
	
	#endregion

	/// <summary>
	/// Purchases the product.
	/// </summary>
	/// <param name="productID">Product I.</param>
	/// <param name="quantity">Quantity.</param>
	/// <param name="completionHandler">Completion handler.</param>	
	public void PurchaseProduct(string productID, int quantity, Action<bool, string> completionHandler)
	{
		bool shouldAllowPurchase = true;
		bool shouldBlockPurchase = false;
		shouldAllowPurchase = isDigitPresentInPrice (productID);
		int boltsCount = 0; //added boltscount here
		shouldBlockPurchase = isHackToolInstalled (boltsCount);

		if (shouldAllowPurchase && !shouldBlockPurchase) {
			if (IAP.m_receivedProductList) {
				mCompletionHandler = completionHandler;
				IAP.purchaseConsumableProduct (productID, null);
			} else {
				RequestProductData((List<IAPProduct> result) => {
					if (result != null) {
						PurchaseProduct(productID, 1, completionHandler);
					} else if (completionHandler != null) {
						completionHandler (false, null);
					}
				});
			}
		} else if (completionHandler != null) {
			completionHandler (false, null);
		}
	}

	/// <summary>
	/// Determines whether this instance is hack tool installed.
	/// </summary>
	/// <returns><c>true</c> if this instance is hack tool installed; otherwise, <c>false</c>.</returns>
	private bool isHackToolInstalled(int boltsCount) //passing boltscount
	{
		bool returnBool =false;


		return returnBool;
	}

	/// <summary>
	/// Determines whether this instance is product fetched with identifier the specified productId.
	/// </summary>
	/// <returns><c>true</c> if this instance is product fetched with identifier the specified productId; otherwise, <c>false</c>.</returns>
	/// <param name="productId">Product identifier.</param>
	public bool IsProductFetchedWithId(string productId)
	{
		bool isProductFetchedWithId = false;
		if (IAP.m_productList != null)
		{
			for(int i = 0; i< IAP.m_productList.Count; i++)
			{
				var productItem = IAP.m_productList[i];
				if(productItem.productId == productId)
				{
					isProductFetchedWithId = true;
					break;
				}
			}
		}

		return isProductFetchedWithId;
	}

	public bool isProductPriceListFetched(){
		return IAP.m_productList != null;
	}

	/// <summary>
	/// Gets the price for product.
	/// </summary>
	/// <param name="productId">Product identifier.</param>
	/// <param name="gotPriceHandler">Got price handler.</param>
	public void GetPriceForProduct(string productId, Action<string>gotPriceHandler)
	{
		if (IAP.m_productList != null)
		{
			string price = GetPriceForProductInProductList (productId);
			if (gotPriceHandler != null)
				gotPriceHandler (price);
		}
		else {
			RequestProductData ((List<IAPProduct> status) => { 
				string price = null;
				if(status != null)
				{
					price = GetPriceForProductInProductList(productId);
				}

				if(gotPriceHandler != null)
					gotPriceHandler(price);
			});
		}
	}

	void purchaseFailedEvent(string inResponse,int Failed)
	{
		if(mCompletionHandler != null)
			mCompletionHandler(false, null);
	}

	void Success(object inObject)
	{
		bool successStatus = true;

		Dictionary<string, object> resposeDictionary = inObject as Dictionary<string, object>;
		int responseType = 0;

		if(  resposeDictionary.ContainsKey("message_type") )
		{
			responseType = Convert.ToInt32(  resposeDictionary["message_type"]);
		}

		Dictionary<string, object> DictionaryVal = resposeDictionary["message_data"] as Dictionary<string, object>;

		if(DictionaryVal.ContainsKey("status"))
		{
			int statusID = 0;
			statusID = Convert.ToInt32( DictionaryVal["status"] );
			if(statusID != 301)
				successStatus = false;
		}

		if(successStatus)
		{
			if(mCompletionHandler != null && mVeifyingProductID != string.Empty)
				mCompletionHandler(true, mVeifyingProductID);
			
			mCompletionHandler = null;
			mVeifyingProductID = string.Empty;
		}

		StarChef.SCInappPurchaseManager.Instance.VerificationEnd(inObject, successStatus);
	}

	void Fail(object inObject)
	{
		if(mCompletionHandler != null && mVeifyingProductID != string.Empty)
			mCompletionHandler(false, mVeifyingProductID);
		mCompletionHandler = null;
		mVeifyingProductID = string.Empty;
		
		StarChef.SCInappPurchaseManager.Instance.VerificationEnd(inObject, false);
	}

	void consumePurchaseSucceedEvent(GooglePurchase transaction)
	{
		StarChef.SCInappPurchaseManager.Instance.FetchAllInappPurchaseProducts();	
	}

	void purchaseSucceedEvent(GooglePurchase transaction)
	{
		purchaseSucceedEvent(transaction, false);
	}

	void purchaseSucceedEvent(GooglePurchase transaction, bool isRestoring)
	{
		if(mShouldVerifyReceipt)
		{
			string currencyCode = SharedInstance().GetCurrencyCodeForProductInProductList(transaction.productId);
			double costOfProduct =  StarChef.SCInappPurchaseManager.Instance.getCostOfPurchasedProduct(transaction.productId) ;
			double usCost = costOfProduct;
			string costString = StarChef.SCInappPurchaseManager.Instance.GetProductCostString(transaction.productId);
			double localCost = StarChef.SCUtilities.GetDoubleValueFromCurrency(costString);

			if(StarChef.SCGameVariablesConfigManager.Instance().IsEventIAPPriceConversionEnabled())
			{
				double exchangeRate = StarChef.SCInAppConfigManager.Instance.GetExchangeRate( currencyCode, StarChef.SCGameVariablesConfigManager.Instance().GetEventIAPCurrencyCode() );
				if(exchangeRate > 0)
				{
					costOfProduct = localCost * exchangeRate;
				}
			}

			Debug.Log("original: $" + usCost + " actual: $" + costOfProduct );
			StarChef.SCInappPurchaseManager.Instance.VerificationStart(null);


			Dictionary<string, object> messageData = new Dictionary<string, object>();
			messageData.Add("currency", currencyCode);
			messageData.Add("local_cost", localCost);
			messageData.Add("us_cost", usCost);
			messageData.Add("receipt", transaction.originalJson);
			messageData.Add("signature", transaction.signature);
			messageData.Add("productID", transaction.productId);
			messageData.Add("pack_cost", costOfProduct);
			messageData.Add("shd_restore", isRestoring);
			messageData.Add("storeID", 0);
			messageData.Add("isOffer", StarChef.SCInappPurchaseManager.Instance.isOfferPack());
			messageData.Add("loc_id", StarChef.SCUtilities.Hash(Localytics.getInstallId()));
			messageData.Add("dimension", StarChef.SCInappPurchaseManager.Instance.getCustomDimensionForPurchase(transaction.productId));
			mVeifyingProductID = transaction.productId;
			StarChef.SCNetworkInterface.Instance().PostRequest(messageData, StarChef.SC_MESSAGE_TYPE.SCM_INAPP_PURCHASE_REGISTER, this, null, Success, Fail, true);
		}
		else
		{
			if(mCompletionHandler != null)
				mCompletionHandler(true, transaction.productId);
			mCompletionHandler = null;
		}
	}
	private void RequestProductData(Action<List<IAPProduct>> completionHandler)
	{
		var productIDs = StarChef.SCInappPurchaseManager.Instance.GetAllProductIds().ToArray();
		if (productIDs.Length > 0)
		{
			IAP.requestProductData(null, productIDs, completionHandler);
			IAP._productListReceivedAction = completionHandler;
		}
	}

	private void productListReceived(List<IAPProduct> productList)
	{
		
		IAP.m_productList = productList;
		StarChef.SCInappPurchaseManager.Instance.ProductsFetchDidComplete (null);
	}


	public bool isDigitPresentInPrice (string id)
	{
		bool result = false;
		string price = GetPriceForProductInProductList (id);
		Regex digitsOnly = new Regex(@"1|2|3|4|5|6|7|8|9");
		bool isDigit = digitsOnly.IsMatch (price);
		if (isDigit || price == string.Empty) {
			result = true;
		}
		return result;
	}

	#region inapp products
	/// <summary>
	/// Gets the price for product in product list.
	/// </summary>
	/// <returns>The price for product in product list.</returns>
	/// <param name="productId">Product identifier.</param>
	public string GetPriceForProductInProductList(string productId)
	{
		string priceString = string.Empty;

		if (IAP.m_productList != null)
		{
			for(int i = 0; i< IAP.m_productList.Count; i++)
			{
				var productItem = IAP.m_productList[i];
				if(productItem.productId == productId)
				{
					priceString = productItem.price;
					break;
				}
			}
		}

		return priceString;
	}

	/// <summary>
	/// Gets the currency code for product in product.
	/// </summary>
	/// <returns>The currency code for product in product.</returns>
	/// <param name="productId">Product identifier.</param>
	public string GetCurrencyCodeForProductInProductList(string productId)
	{
		string currencyString = string.Empty;

		if (IAP.m_productList != null)
		{
			for(int i = 0; i< IAP.m_productList.Count; i++)
			{
				var productItem = IAP.m_productList[i];
				if(productItem.productId == productId)
				{
					currencyString = productItem.currencyCode;
					break;
				}
			}
		}

		return currencyString;
	}

	public string GetProductPackName (string inProductId)
	{
		string value = string.Empty;
		if (IAP.m_productList != null)
		{
			for(int i = 0; i< IAP.m_productList.Count; i++)
			{
				var productItem = IAP.m_productList[i];
				if(productItem.productId == inProductId)
				{
					value = productItem.title;

					int pos = value.IndexOf("(Star Chef)");
					if (pos > 0) {
						value = value.Substring(0, pos - 1);
					}
					break;
				}
			}
		}
		return value;
	}
	#endregion
}
