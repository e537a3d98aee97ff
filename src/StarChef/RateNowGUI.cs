namespace StarChef
{
	/// <summary>
	/// Tags read by SCRateNowScene.cs. The buttons take the numbers the user interface scene routes
	/// to the dialog (10010 to 10012), the character the one its show animation moves (9012); the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum RateNowGUI
	{
		kRateNow_ButtonCancel = 10011,
		kRateNow_ButtonCancelText = 2600200,
		kRateNow_ButtonNever = 10012,
		kRateNow_ButtonNeverText = 2600400,
		kRateNow_ButtonOk = 10010,
		kRateNow_ButtonOkText = 2600600,
		kRateNow_CharacterTag = 9012,
		kRateNow_Congrats = 2600800,
		kRateNow_TextTag1 = 2600901,
		kRateNow_TextTag2 = 2600902,
		kRateNow_ThankYouTag = 2601100
	}
}
