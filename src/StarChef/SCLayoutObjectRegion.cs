namespace StarChef
{
	/// <summary>
	/// Placement regions of the objects laid on a wall: a pattern, two trim lines and windows.
	/// </summary>
	public enum SCLayoutObjectRegion
	{
		eSCLayoutRegionPattern = 1,
		eSCLayoutRegionTrimLine_1 = 2,
		eSCLayoutRegionTrimLine_2 = 3,
		eSCLayoutRegionWindow = 4
	}
}
