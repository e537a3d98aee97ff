// Stand-in for Prime31's IAPProduct (cross-platform IAP helper): a product as the store lists it.
namespace Prime31
{
	public class IAPProduct
	{
		public string productId;
		public string title;
		public string price;
		public string currencyCode;
	}
}
