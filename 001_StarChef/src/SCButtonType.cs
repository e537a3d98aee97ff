namespace StarChef
{
	public enum SCButtonType
	{
		eButtonCollectPoints = 2200010,
		eButtonCookNow = 2200020,
		eButtonDairy = 2200030,
		eButtonMeat = 2200040,
		eButtonNextCharacter = 2200050,
		eButtonNextDialog = 2200060,
		eButtonOK = 2200070,
		eButtonPreviousCharacter = 2200080,
		eButtonStage = 2200090,
		eButtonStore1 = 2200101,
		eButtonStore2 = 2200102,
		eButtonStore3 = 2200103,
		eButtonStore4 = 2200104,
		eButtonSupermarket = 2200120
	}
}
