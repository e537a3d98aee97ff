using System;

// Stand-in for Prime31's GoogleIABManager (Google Play billing plugin): the events through which
// the store reports purchases. Here the store answers unpaid: GoogleIAB reports every purchase
// through purchaseFailedEvent. Only a test's own call to ReportPurchaseForTest reports a purchase.
namespace Prime31
{
	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;

		internal static void ReportPurchaseFailed(string inError, int inResponse)
		{
			if (purchaseFailedEvent != null)
				purchaseFailedEvent(inError, inResponse);
		}

		/// <summary>For tests only: reports inPurchase as bought, as the store would.</summary>
		public static void ReportPurchaseForTest(GooglePurchase inPurchase)
		{
			if (purchaseSucceededEvent != null)
				purchaseSucceededEvent(inPurchase);
		}
	}
}
