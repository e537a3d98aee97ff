namespace StarChef
{
	public enum RateNowGUI
	{
		kRateNow_ButtonCancel = 2130010,
		kRateNow_ButtonCancelText = 2130020,
		kRateNow_ButtonNever = 2130030,
		kRateNow_ButtonNeverText = 2130040,
		kRateNow_ButtonOk = 2130050,
		kRateNow_ButtonOkText = 2130060,
		kRateNow_CharacterTag = 2130070,
		kRateNow_Congrats = 2130080,
		kRateNow_TextTag1 = 2130091,
		kRateNow_TextTag2 = 2130092,
		kRateNow_ThankYouTag = 2130110
	}
}
