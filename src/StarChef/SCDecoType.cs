/*
 * Gives each tile map decoration piece a number. The farm pieces (apple, carrot, the two seeds and
 * soil) carry their own small numbers: 1, 2 and 13 to 15. Each wall, floor, fence and pillar piece
 * takes its number straight from an SCDecorativeSubTypes member, so an int cast of such a piece
 * gives that sub type's number.
 */
namespace StarChef
{
	/// <summary>
	/// Tile map decoration pieces. The farm's count from 1; the restaurant's, kitchen's and garden's
	/// walls, floors, wall decor and pillars are the decorative sub types they stand for.
	/// </summary>
	public enum SCDecoType
	{
		eTM_Dec_Apple = 1,
		eTM_Dec_Carrot = 2,
		/// <summary>
		/// The (int) cast is needed because a member of one enum can only be set from another
		/// enum's member after converting it to the underlying type.
		/// </summary>
		eTM_Dec_Fence12 = (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenWallDecorMiddle,
		eTM_Dec_Fence3 = (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenWallDecorFull,
		eTM_Dec_Fence4 = (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall,
		eTM_Dec_Fence8 = (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenPillar,
		eTM_Dec_Fence9 = (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenWallDecorTop,
		eTM_Dec_FenceF = (int)SCDecorativeSubTypes.eSCDecorativeTypeWallDecorFull,
		eTM_Dec_FenceH = (int)SCDecorativeSubTypes.eSCDecorativeTypeWallKitchenDecorFull,
		eTM_Dec_Floor5 = (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor,
		eTM_Dec_HGrass = (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenWallDecorTop,
		eTM_Dec_HRoyal = (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall,
		/// <summary>
		/// These numbers are fixed here, unlike the linked members, whose values follow any change
		/// to SCDecorativeSubTypes.
		/// </summary>
		eTM_Dec_Seed1 = 13,
		eTM_Dec_Seed5 = 14,
		eTM_Dec_Soil2 = 15,
		eTM_Dec_Tile5 = (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor,
		eTM_Dec_VGrass = (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenWallDecorMiddle,
		eTM_Dec_VRoyal = (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor,
		eTM_Dec_VWall = (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenPillar,
		eTM_Dec_Wall10 = (int)SCDecorativeSubTypes.eSCDecorativeTypePillar,
		eTM_Dec_Wall12F2 = (int)SCDecorativeSubTypes.eSCDecorativeTypeWallDecorMiddle,
		eTM_Dec_Wall4 = (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall,
		eTM_Dec_Wall9 = (int)SCDecorativeSubTypes.eSCDecorativeTypeWallDecorTop
	}
}
