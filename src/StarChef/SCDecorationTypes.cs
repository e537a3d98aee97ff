namespace StarChef
{
	/// <summary>
	/// Decoration kinds under the names the save uses: the floor and wall kinds are the decorative
	/// sub types of the same name (SCDecorativeSubTypes); the boxes and hybrid kinds, which no sub
	/// type names, have numbers of their own above the sub types'.
	/// </summary>
	public enum SCDecorationTypes
	{
		eSCDecorationTypeFloor = SCDecorativeSubTypes.eSCDecorativeTypeFloor,
		eSCDecorationTypeFlowerBox = 101,
		eSCDecorationTypeGardenBox = 102,
		eSCDecorationTypeHangingBox = 103,
		eSCDecorationTypeHybridWar2Floor = 104,
		eSCDecorationTypeHybridWar2Wall = 105,
		eSCDecorationTypeHydroBox = 106,
		eSCDecorationTypePlanterBox = 107,
		eSCDecorationTypeSmallWall = SCDecorativeSubTypes.eSCDecorativeTypeSmallWall,
		eSCDecorationTypeStandardFloor = SCDecorativeSubTypes.eSCDecorativeTypeFloor,
		eSCDecorationTypeStandardWall = SCDecorativeSubTypes.eSCDecorativeTypeWall,
		eSCDecorationTypeWall = SCDecorativeSubTypes.eSCDecorativeTypeWall
	}
}
