namespace StarChef
{
	/// <summary>
	/// Tags read by SCStarChefTutorials.StepStarting.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCWallPaperActorEntIds
	{
		SC_ACT_ID_FOODTRUCK_TERRAIN_1 = 5800101
	}
}
