// Stand-in for Prime31's GoogleCloudMessaging (GCM push plugin). No push service is reachable
// here: registration is reported failed as on a device without Google services, no notification
// ever arrives, and unregistering is reported done.
namespace Prime31
{
	public static class GoogleCloudMessaging
	{
		public static void register(string inSenderId)
		{
			GoogleCloudMessagingManager.ReportRegistrationFailed("SERVICE_NOT_AVAILABLE");
		}

		public static void unRegister()
		{
			GoogleCloudMessagingManager.ReportUnregistrationSucceeded();
		}

		public static void checkForNotifications()
		{
		}

		public static void cancelAll()
		{
		}
	}
}
