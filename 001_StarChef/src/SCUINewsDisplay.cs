namespace StarChef
{
	public enum SCUINewsDisplay
	{
		Close_Btn = 2450010,
		Go_Btn = 2450020,
		Go_Btn_Text = 2450030,
		Instagram_Btn = 2450040,
		Like_Fb_Btn = 2450050,
		News_Header_Text = 2450060,
		News_Image = 2450070,
		News_Item_Text = 2450080,
		News_List_Element = 2450090,
		No_News_Text = 2450100,
		Share_Tweet_Btn = 2450110,
		Social_Short_Text = 2450120,
		Yt_Btn = 2450130
	}
}
