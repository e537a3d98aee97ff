namespace StarChef
{
	/// <summary>
	/// Special utility items: the special sub types (SCSpecialSubTypes) under the names the special
	/// object scene reads them by.
	/// </summary>
	public enum SCUtilityItemType
	{
		eSCParkingLot = (int)SCSpecialSubTypes.eSCSpecialTypeParkingLot,
		eSCSingerStage = (int)SCSpecialSubTypes.eSCSpecialTypeStage,
		eSCWineCounter = (int)SCSpecialSubTypes.eSCSpecialTypeWineCounter
	}
}
