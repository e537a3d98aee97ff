namespace StarChef
{
	public enum SCGameReminderTags
	{
		SCGRDAnimSparkle1 = 2290011,
		SCGRDAnimSparkle2 = 2290012,
		SCGRDAnimSparkle3 = 2290013,
		SCGRDBGElement = 2290030,
		SCGRDCloseCtlElem = 2290040,
		SCGRDMainChar = 2290050,
		SCGRDMsgDesc1Text = 2290060,
		SCGRDMsgDesc2Text = 2290070,
		SCGRDMsgDesc3Text = 2290080,
		SCGRDMsgEqualsText = 2290090,
		SCGRDMsgHeadText = 2290100,
		SCGRDObjImageBg = 2290110,
		SCGRDObjImageOverlay = 2290120
	}
}
