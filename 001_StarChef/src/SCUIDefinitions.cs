namespace StarChef
{
	public enum SCUIDefinitions
	{
		eVideoAdEndDialogControl_Close = 2430010,
		eVideoAdEndDialogControl_PlayKitchenButton = 2430020,
		eVideoAdEndDialogControl_SparkleRateButton = 2430030,
		eVideoAdEndDialogText_CashBtn = 2430040,
		eVideoAdEndDialogText_Desc = 2430050,
		eVideoAdEndDialogText_Header = 2430060,
		eVideoAdEndDialogText_PlayBtn = 2430070,
		eVideoAdEndDialog_Icon = 2430080,
		eVideoAdEndDialog_UnlimitedIndicater = 2430090,
		eWineCounterUpgradeCreditDialogControl_Ok = 2430100,
		eWineCounterUpgradeCreditDialogControl_OkInvis = 2430110,
		eWineCounterUpgradeCreditDialog_NoteCoinText = 2430120,
		eWineCounterUpgradeCreditDialog_NoteDesc1Text = 2430130,
		eWineCounterUpgradeCreditDialog_NoteDesc2Text = 2430140,
		eWineCounterUpgradeCreditDialog_NoteHdrText = 2430150,
		eWineCounterUpgradeCreditDialog_OkInvisBtn = 2430160,
		eYouHaveAGiftDialogControl_Close = 2430170,
		eYouHaveAGiftDialogControl_OkBtn = 2430180,
		eYouHaveAGiftDialogControl_SparkleButton = 2430190,
		eYouHaveAGiftDialogControl_SparkleButtonMax = 2430200,
		eYouHaveAGiftDialogControl_SparkleRateButton = 2430210,
		eYouHaveAGiftDialogText_Desc = 2430220,
		eYouHaveAGiftDialogText_Header = 2430230,
		eYouHaveAGiftDialogText_OkBtn = 2430240
	}
}
