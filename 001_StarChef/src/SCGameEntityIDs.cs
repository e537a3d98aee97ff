namespace StarChef
{
	public enum SCGameEntityIDs
	{
		eFortuneHutClosedID = 3600100,
		eStarUpBillboard = 3600200
	}
}
