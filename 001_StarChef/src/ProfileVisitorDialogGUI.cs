namespace StarChef
{
	public enum ProfileVisitorDialogGUI
	{
		kProf_Visitor_BtnOky = 2120010,
		kProf_Visitor_Day = 2120020,
		kProf_Visitor_DayVal = 2120030,
		kProf_Visitor_Error = 2120040,
		kProf_Visitor_Hdr = 2120050,
		kProf_Visitor_Oky = 2120060,
		kProf_Visitor_Tot = 2120070,
		kProf_Visitor_TotVal = 2120080,
		kProf_Visitor_Wek = 2120090,
		kProf_Visitor_WekVal = 2120100
	}
}
