namespace StarChef
{
	/// <summary>
	/// Tags read by SCStarChefTutorials.StepStarting.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum TutorialMessageIds
	{
		SC_BBQ_COMMENTS_TUT = 7100100,
		SC_BBQ_LIKES_TUT = 7100200
	}
}
