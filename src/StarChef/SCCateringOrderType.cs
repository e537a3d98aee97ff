namespace StarChef
{
	/// <summary>
	/// Kind of catering order; its number is the unlock area passed to the increased max goodies dialog.
	/// </summary>
	public enum SCCateringOrderType
	{
		eSCCateringOrderTypeFood = 1,
		eSCCateringOrderTypeBeverage = 2,
	}
}
