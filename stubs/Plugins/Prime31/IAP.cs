using System;
using System.Collections.Generic;

// Stand-in for Prime31's IAP (cross-platform IAP helper over GoogleIAB), with the state fields the
// game reads. The inventory query succeeds with what the store stand-in knows: no products and no
// purchases. A purchase goes to GoogleIAB, which reports it failed through
// GoogleIABManager.purchaseFailedEvent.
namespace Prime31
{
	public static class IAP
	{
		public static bool m_receivedProductList;
		public static List<IAPProduct> m_productList;
		public static List<GooglePurchase> androidPurchasedItems = new List<GooglePurchase>();
		public static Action<List<IAPProduct>> _productListReceivedAction;

		public static void init(string inAndroidPublicKey)
		{
		}

		public static void requestProductData(string[] inIosProductIdentifiers, string[] inAndroidSkus, Action<List<IAPProduct>> inCompletionHandler)
		{
			_productListReceivedAction = inCompletionHandler;
			androidPurchasedItems = new List<GooglePurchase>();
			m_receivedProductList = true;
			if (_productListReceivedAction != null)
				_productListReceivedAction(new List<IAPProduct>());
		}

		public static void purchaseConsumableProduct(string inProductId, Action<bool, string> inCompletionHandler)
		{
			GoogleIAB.purchaseProduct(inProductId);
			if (inCompletionHandler != null)
				inCompletionHandler(false, inProductId);
		}
	}
}
