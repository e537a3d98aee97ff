namespace StarChef
{
	public enum TutorialMessageIds
	{
		SC_BBQ_COMMENTS_TUT = 7200100,
		SC_BBQ_LIKES_TUT = 7200200
	}
}
