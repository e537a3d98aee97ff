namespace StarChef
{
	/// <summary>
	/// Tags read by SCPushNotificationDialog.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCPushNotificationGUI
	{
		kPushDialog_Description = 3900100,
		kPushDialog_No = 3900200,
		kPushDialog_NoText = 3900300,
		kPushDialog_Title = 3900400,
		kPushDialog_Yes = 3900500,
		kPushDialog_YesText = 3900600
	}
}
