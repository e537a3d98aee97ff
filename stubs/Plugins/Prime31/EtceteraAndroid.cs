using System;
using System.Collections.Generic;

// Stand-in for Prime31's EtceteraAndroid (Etcetera plugin): native alerts and local notifications.
// An alert is printed ("Alert: title: message [buttons]") and answered on a later frame as the
// device would answer the user's press: the run setting STANDIN_ALERT_BUTTON chooses the button
// (1 = first, the default; 2 = second; ...); "cancel", or a number without a button, dismisses it. Notifications
// are held until cancelled; each one scheduled is printed ("notification N held: in S s, TITLE:
// TEXT"), and so is cancelling them all.
namespace Prime31
{
	public static class EtceteraAndroid
	{
		public const string kAlertButtonSetting = "STANDIN_ALERT_BUTTON";

		private static Dictionary<int, AndroidNotificationConfiguration> mScheduled = new Dictionary<int, AndroidNotificationConfiguration>();
		private static int mNextNotificationId = 1;

		public static void showAlert(string inTitle, string inMessage, string inPositiveButton)
		{
			ReportPress(inTitle, inMessage, new string[] { inPositiveButton });
		}

		public static void showAlert(string inTitle, string inMessage, string inPositiveButton, string inNegativeButton)
		{
			ReportPress(inTitle, inMessage, new string[] { inPositiveButton, inNegativeButton });
		}

		private static void ReportPress(string inTitle, string inMessage, string[] inButtons)
		{
			// The device shows the alert: the player's output shows it as a line.
			Console.WriteLine("Alert: " + inTitle + ": " + inMessage + " [" + string.Join(" | ", inButtons) + "]");
			string lSetting = Environment.GetEnvironmentVariable(kAlertButtonSetting);
			int lIndex = 1;
			if (!string.IsNullOrEmpty(lSetting) && !int.TryParse(lSetting, out lIndex))
				lIndex = 0;
			if (lIndex >= 1 && lIndex <= inButtons.Length)
				EtceteraAndroidManager.ReportButtonClicked(inButtons[lIndex - 1]);
			else
				EtceteraAndroidManager.ReportCancelled();
		}

		public static int scheduleNotification(AndroidNotificationConfiguration inConfiguration)
		{
			int lId = mNextNotificationId++;
			mScheduled[lId] = inConfiguration;
			Console.WriteLine("notification " + lId + " held: in " + inConfiguration.secondsFromNow + " s, " + inConfiguration.title + ": " + inConfiguration.subtitle);
			return lId;
		}

		public static void cancelNotification(int inId)
		{
			mScheduled.Remove(inId);
		}

		public static void cancelAllNotifications()
		{
			Console.WriteLine("notifications cancelled");
			mScheduled.Clear();
		}
	}
}
