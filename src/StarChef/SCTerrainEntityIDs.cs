namespace StarChef
{
	/// <summary>
	/// Tags read by SCStarChefTutorials.StepStarting.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCTerrainEntityIDs
	{
		SC_ENT_ID_CHEST = 4300100
	}
}
