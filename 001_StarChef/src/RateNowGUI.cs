namespace StarChef
{
	/// <summary>
	/// Tags read by SCRateNowScene.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum RateNowGUI
	{
		kRateNow_ButtonCancel = 2600100,
		kRateNow_ButtonCancelText = 2600200,
		kRateNow_ButtonNever = 2600300,
		kRateNow_ButtonNeverText = 2600400,
		kRateNow_ButtonOk = 2600500,
		kRateNow_ButtonOkText = 2600600,
		kRateNow_CharacterTag = 2600700,
		kRateNow_Congrats = 2600800,
		kRateNow_TextTag1 = 2600901,
		kRateNow_TextTag2 = 2600902,
		kRateNow_ThankYouTag = 2601100
	}
}
