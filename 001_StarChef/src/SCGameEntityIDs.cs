namespace StarChef
{
	public enum SCGameEntityIDs
	{
		eFortuneHutClosedID = 2270010,
		eStarUpBillboard = 2270020
	}
}
