namespace StarChef
{
	/// <summary>
	/// Tags read by SCProfileVisitorDialog.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum ProfileVisitorDialogGUI
	{
		/// <summary>The tag the interface scene hands on to this dialog (its case 12000).</summary>
		kProf_Visitor_BtnOky = 12000,
		kProf_Visitor_Day = 2500200,
		kProf_Visitor_DayVal = 2500300,
		kProf_Visitor_Error = 2500400,
		kProf_Visitor_Hdr = 2500500,
		kProf_Visitor_Oky = 2500600,
		kProf_Visitor_Tot = 2500700,
		kProf_Visitor_TotVal = 2500800,
		kProf_Visitor_Wek = 2500900,
		kProf_Visitor_WekVal = 2501000
	}
}
