namespace StarChef
{
	public enum AnimationTag
	{
		Tag_FortuneHut_Dialog_Character_Anim_Tag = 2010010,
		Tag_FortuneHut_Select_Currency_Guide_Anim = 2010020
	}
}
