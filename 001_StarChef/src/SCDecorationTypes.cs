namespace StarChef
{
	/// <summary>
	/// Decoration kinds, from 1.
	/// </summary>
	public enum SCDecorationTypes
	{
		eSCDecorationTypeFloor = 1,
		eSCDecorationTypeFlowerBox = 2,
		eSCDecorationTypeGardenBox = 3,
		eSCDecorationTypeHangingBox = 4,
		eSCDecorationTypeHybridWar2Floor = 5,
		eSCDecorationTypeHybridWar2Wall = 6,
		eSCDecorationTypeHydroBox = 7,
		eSCDecorationTypePlanterBox = 8,
		eSCDecorationTypeSmallWall = 9,
		eSCDecorationTypeStandardFloor = 10,
		eSCDecorationTypeStandardWall = 11,
		eSCDecorationTypeWall = 12
	}
}
