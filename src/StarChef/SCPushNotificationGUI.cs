namespace StarChef
{
	/// <summary>
	/// Tags read by SCPushNotificationDialog.cs. The buttons take the numbers that the user
	/// interface scene routes to the dialog (10071, 10072); the texts have numbers of their own,
	/// unique in this class.
	/// </summary>
	public enum SCPushNotificationGUI
	{
		kPushDialog_Description = 3900100,
		kPushDialog_No = 10072,
		kPushDialog_NoText = 3900300,
		kPushDialog_Title = 3900400,
		kPushDialog_Yes = 10071,
		kPushDialog_YesText = 3900600
	}
}
