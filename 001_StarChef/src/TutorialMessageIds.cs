namespace StarChef
{
	public enum TutorialMessageIds
	{
		SC_BBQ_COMMENTS_TUT = 7100100,
		SC_BBQ_LIKES_TUT = 7100200
	}
}
