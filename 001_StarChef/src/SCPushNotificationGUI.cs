namespace StarChef
{
	public enum SCPushNotificationGUI
	{
		kPushDialog_Description = 2310010,
		kPushDialog_No = 2310020,
		kPushDialog_NoText = 2310030,
		kPushDialog_Title = 2310040,
		kPushDialog_Yes = 2310050,
		kPushDialog_YesText = 2310060
	}
}
