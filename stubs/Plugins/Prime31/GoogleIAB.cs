// Stand-in for Prime31's GoogleIAB (Google Play billing plugin). No store is reachable here:
// nothing is ever owned, so there is nothing to consume, and a purchase fails with Google Play's
// BILLING_UNAVAILABLE response through GoogleIABManager.purchaseFailedEvent.
namespace Prime31
{
	public static class GoogleIAB
	{
		public const int kBillingUnavailable = 3;

		public static void purchaseProduct(string inSku)
		{
			GoogleIABManager.ReportPurchaseFailed("Billing service unavailable: " + inSku, kBillingUnavailable);
		}

		public static void consumeProduct(string inSku)
		{
		}
	}
}
