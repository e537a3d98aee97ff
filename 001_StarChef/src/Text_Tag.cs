namespace StarChef
{
	public enum Text_Tag
	{
		Text_FortuneHut_Intro_Desc = 2760010,
		Text_FortuneHut_Intro_Heading = 2760020,
		Text_FortuneHut_Selection_Available = 2760030,
		Text_FortuneHut_Selection_First_Desc = 2760040,
		Text_FortuneHut_Selection_Heading = 2760050,
		Text_FortuneHut_Selection_Price = 2760060,
		Text_FortuneHut_Selection_Second_Desc = 2760070,
		Text_FortuneHut_Selection_Select_Desc = 2760080,
		Text_FortuneHut_Wait_Desc = 2760090,
		Text_FortuneHut_Wait_Heading = 2760100
	}
}
