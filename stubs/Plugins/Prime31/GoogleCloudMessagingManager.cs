using System;
using System.Collections.Generic;

// Stand-in for Prime31's GoogleCloudMessagingManager (GCM push plugin): the events through which
// the push service reports registration and received notifications.
namespace Prime31
{
	public static class GoogleCloudMessagingManager
	{
		public static event Action<Dictionary<string, object>> notificationReceivedEvent;
		public static event Action<string> registrationSucceededEvent;
		public static event Action<string> registrationFailedEvent;
		public static event Action<string> unregistrationFailedEvent;
		public static event Action unregistrationSucceededEvent;

		internal static void ReportRegistrationFailed(string inError)
		{
			if (registrationFailedEvent != null)
				registrationFailedEvent(inError);
		}

		internal static void ReportUnregistrationSucceeded()
		{
			if (unregistrationSucceededEvent != null)
				unregistrationSucceededEvent();
		}
	}
}
