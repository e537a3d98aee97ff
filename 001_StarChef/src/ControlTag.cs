namespace StarChef
{
	public enum ControlTag
	{
		Control_Close_Dialog = 2030010,
		Control_FortuneHut_Button_Guide_Transition = 2030020,
		Control_FortuneHut_Intro_Play_Button = 2030030,
		Control_FortuneHut_Select_Currency = 2030040
	}
}
