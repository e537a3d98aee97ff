// Stand-in for the SegTar SDK's STEInAppEvent: one in-app purchase event for segmentation.
namespace SegTar
{
	public class STEInAppEvent
	{
		public string eventName;
		public string productName;
		public string productID;
		public string currencyCode;
		public int productQuanity;
		public double productCost;
	}
}
