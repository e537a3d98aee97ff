namespace StarChef
{
	/// <summary>
	/// Tags read by SCStarChefTutorials.ServingAndCookingCallbacks.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCButtonType
	{
		eButtonCollectPoints = 3100100,
		eButtonCookNow = 3100200,
		eButtonDairy = 3100300,
		eButtonMeat = 3100400,
		eButtonNextCharacter = 3100500,
		eButtonNextDialog = 3100600,
		eButtonOK = 3100700,
		eButtonPreviousCharacter = 3100800,
		eButtonStage = 3100900,
		eButtonStore1 = 3101001,
		eButtonStore2 = 3101002,
		eButtonStore3 = 3101003,
		eButtonStore4 = 3101004,
		eButtonSupermarket = 3101200
	}
}
