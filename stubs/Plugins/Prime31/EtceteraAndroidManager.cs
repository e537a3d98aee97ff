using System;
using System.Collections.Generic;
using UnityEngine;

// Stand-in for Prime31's EtceteraAndroidManager (Etcetera plugin): the events through which the
// device reports a native alert's button press or its dismissal. As on a device, the press comes
// on a later frame (from this manager's Update), the alert shown last answered first.
namespace Prime31
{
	public class EtceteraAndroidManager : MonoBehaviour
	{
		public static event Action<string> alertButtonClickedEvent;
		public static event Action alertCancelledEvent;

		private static EtceteraAndroidManager mInstance;
		private static List<Action> mPending = new List<Action>();

		private static void Post(Action inReport)
		{
			if (mInstance == null)
				mInstance = new GameObject("EtceteraAndroidManager").AddComponent<EtceteraAndroidManager>();
			mPending.Add(inReport);
		}

		void Update()
		{
			List<Action> lReports = mPending;
			mPending = new List<Action>();
			for (int i = lReports.Count - 1; i >= 0; i--)
				lReports[i]();
		}

		internal static void ReportButtonClicked(string inButtonText)
		{
			Post(() =>
			{
				if (alertButtonClickedEvent != null)
					alertButtonClickedEvent(inButtonText);
			});
		}

		internal static void ReportCancelled()
		{
			Post(() =>
			{
				if (alertCancelledEvent != null)
					alertCancelledEvent();
			});
		}
	}
}
