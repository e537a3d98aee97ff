using System;

// Stand-in for Prime31's EtceteraAndroidManager (Etcetera plugin): the events through which the
// device reports a native alert's button press or its dismissal.
namespace Prime31
{
	public static class EtceteraAndroidManager
	{
		public static event Action<string> alertButtonClickedEvent;
		public static event Action alertCancelledEvent;

		internal static void ReportButtonClicked(string inButtonText)
		{
			if (alertButtonClickedEvent != null)
				alertButtonClickedEvent(inButtonText);
		}

		internal static void ReportCancelled()
		{
			if (alertCancelledEvent != null)
				alertCancelledEvent();
		}
	}
}
