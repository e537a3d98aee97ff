using System;
using UnityEngine;

// Stand-in for Prime31's GoogleIABManager (Google Play billing plugin): the events through which
// the store reports purchases. Here the store answers unpaid: GoogleIAB reports every purchase
// through purchaseFailedEvent, as on a device on a later frame (once the store's purchase screen
// has closed), from this manager's Update. Only a test's own call to ReportPurchaseForTest
// reports a purchase.
namespace Prime31
{
	public class GoogleIABManager : MonoBehaviour
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;

		private static GoogleIABManager mInstance;
		private static Action mPending;

		internal static void ReportPurchaseFailed(string inError, int inResponse)
		{
			if (mInstance == null)
				mInstance = new GameObject("GoogleIABManager").AddComponent<GoogleIABManager>();
			mPending += () =>
			{
				if (purchaseFailedEvent != null)
					purchaseFailedEvent(inError, inResponse);
			};
		}

		void Update()
		{
			Action lReports = mPending;
			mPending = null;
			if (lReports != null)
				lReports();
		}

		/// <summary>For tests only: reports inPurchase as bought, as the store would.</summary>
		public static void ReportPurchaseForTest(GooglePurchase inPurchase)
		{
			if (purchaseSucceededEvent != null)
				purchaseSucceededEvent(inPurchase);
		}
	}
}
