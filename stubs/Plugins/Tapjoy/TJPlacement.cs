using System;

// Stand-in for the Tapjoy SDK's TJPlacement: an ad or offer-wall placement. A content request
// succeeds with no content available, so the placement is never ready and showing it does nothing.
namespace TapjoyUnity
{
	public class TJPlacement
	{
		public static event Action<TJPlacement> OnRequestSuccess;
		public static event Action<TJPlacement, string> OnRequestFailure;
		public static event Action<TJPlacement> OnContentReady;
		public static event Action<TJPlacement> OnContentShow;
		public static event Action<TJPlacement> OnContentDismiss;
		public static event Action<TJPlacement, TJActionRequest, string> OnPurchaseRequest;
		public static event Action<TJPlacement, TJActionRequest, string, int> OnRewardRequest;

		private string mName;

		private TJPlacement(string inName)
		{
			mName = inName;
		}

		public static TJPlacement CreatePlacement(string inName)
		{
			return new TJPlacement(inName);
		}

		public string GetName()
		{
			return mName;
		}

		public void RequestContent()
		{
			if (OnRequestSuccess != null)
				OnRequestSuccess(this);
		}

		public bool IsContentAvailable()
		{
			return false;
		}

		public bool IsContentReady()
		{
			return false;
		}

		public void ShowContent()
		{
		}
	}
}
