namespace StarChef
{
	public enum TutorialMessageIds
	{
		SC_BBQ_COMMENTS_TUT = 2770010,
		SC_BBQ_LIKES_TUT = 2770020
	}
}
