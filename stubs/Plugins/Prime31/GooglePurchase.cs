// Stand-in for Prime31's GooglePurchase (Google Play billing plugin): one purchase as the store
// reports it. The billing stand-in never makes one; only a test builds one.
namespace Prime31
{
	public class GooglePurchase
	{
		public enum GooglePurchaseState
		{
			Purchased
		}

		public string productId;
		public string originalJson;
		public string signature;
		public GooglePurchaseState purchaseState;
	}
}
