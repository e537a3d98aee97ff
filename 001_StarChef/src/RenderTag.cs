namespace StarChef
{
	public enum RenderTag
	{
		Tag_FortuneHut_Dialog_BG = 2150010,
		Tag_FortuneHut_Dialog_Currency_Icon_Cash = 2150020,
		Tag_FortuneHut_Dialog_Currency_Icon_Coins = 2150030,
		Tag_FortuneHut_Dialog_Currency_Icon_Hats = 2150040,
		Tag_FortuneHut_Dialog_Fade_Anim = 2150050,
		Tag_FortuneHut_Dialog_GiftBox_Element_1 = 2150061,
		Tag_FortuneHut_Dialog_GiftBox_Item = 2150080,
		Tag_FortuneHut_Dialog_Intro_Panel = 2150090,
		Tag_FortuneHut_Dialog_Notice = 2150100,
		Tag_FortuneHut_Dialog_Notice_AnimElement_Tertiary = 2150110,
		Tag_FortuneHut_Dialog_Origami_Diamond1 = 2150121,
		Tag_FortuneHut_Dialog_Origami_Diamond2 = 2150122,
		Tag_FortuneHut_Dialog_Origami_Swirl1 = 2150141,
		Tag_FortuneHut_Dialog_Origami_Swirl3 = 2150143,
		Tag_FortuneHut_Dialog_SelectionPanel_Move_Anim = 2150160,
		Tag_FortuneHut_Dialog_Selection_Cash_Button = 2150170,
		Tag_FortuneHut_Dialog_Selection_Cash_Centered_Button = 2150180,
		Tag_FortuneHut_Dialog_Selection_ChefHats_Button = 2150190,
		Tag_FortuneHut_Dialog_Selection_Panel = 2150200,
		Tag_FortuneHut_Dialog_Wait_Button = 2150210,
		Tag_FortuneHut_Dialog_Wait_Panel = 2150220,
		Tag_FortuneHut_Intro_Button_AnimElement = 2150230
	}
}
