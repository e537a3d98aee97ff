/*
 * Numbers each kind of decorative item with the explicit values 0 to 41, 48, 49 and 56 to 61. It
 * adds names for floor and wall patterns that alias earlier members. No member has a value from 42
 * to 47 or from 50 to 55, so casting such an int gives an unnamed value for which Enum.IsDefined
 * is false.
 */
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A class containing the Deco sub types.
	/// </summary>
	public enum SCDecorativeSubTypes
	{
		eSCDecorativeTypeNone = 0,
		eSCDecorativeTypeTable = 1,
		eSCDecorativeTypeWall = 2,
		eSCDecorativeTypeFloor = 3,
		eSCDecorativeTypeSpecialWall = 4,
		eSCDecorativeTypeSpecialFloor = 5,
		eSCDecorativeTypeDoor = 6,
		eSCDecorativeTypeChair = 7,
		eSCDecorativeTypeFloorDecor = 8,
		eSCDecorativeTypeWallDecorTop = 9,
		eSCDecorativeTypePillar = 10,
		eSCDecorativeTypeFarm = 11,
		eSCDecorativeTypeWallDecorMiddle = 12,
		eSCDecorativeTypeSmallWall = 13,
		eSCDecorativeTypeKitchenFloor = 14,
		eSCDecorativeTypeKitchenSpecialFloor = 15,
		eSCDecorativeTypeKitchenWall = 16,
		eSCDecorativeTypeKitchenSpecialWall = 17,
		eSCDecorativeTypeKitchenFloorDecor = 18,
		eSCDecorativeTypeKitchenWallDecorTop = 19,
		eSCDecorativeTypeKitchenWallDecorMiddle = 20,
		eSCDecorativeTypeKitchenPillar = 21,
		eSCDecorativeTypeWallDecorFull = 22,
		eSCDecorativeTypeWallKitchenDecorFull = 23,
		eSCDecorativeTypeFarmFloor = 24,
		eSCDecorativeTypeGardenFloor = 25,
		eSCDecorativeTypeGardenSpecialFloor = 26,
		eSCDecorativeTypeGardenWall = 27,
		eSCDecorativeTypeGardenSpecialWall = 28,
		eSCDecorativeTypeGardenFloorDecor = 29,
		eSCDecorativeTypeGardenWallDecorTop = 30,
		eSCDecorativeTypeGardenWallDecorMiddle = 31,
		eSCDecorativeTypeGardenPillar = 32,
		eSCDecorativeTypeGardenWallDecorFull = 33,
		eSCDecorativeTypeGardenTable = 34,
		eSCDecorativeTypeGardenChair = 35,
		eSCDecorativeTypePoolChair = 36,
		eSCDecorativeTypePoolTable = 37,
		eSCDecorativeTypePoolFloorDecor = 38,
		eSCDecorativeTypePoolFence = 39,
		eSCDecorativeTypePoolPillar = 40,
		eSCDecorativeTypeOthers = 41,
		/// <summary>
		/// These six aliases share the number of the member they name. For example, the
		/// floor-library base floor pattern equals eSCDecorativeTypeKitchenFloor (14), and the
		/// terrain-library one equals eSCDecorativeTypeGardenFloor (25).
		/// </summary>
		eSCDecorativeBaseFloorPattern = eSCDecorativeTypeFloor,
		eSCDecorativeBaseFloorPatternInFloorLibrary = eSCDecorativeTypeKitchenFloor,
		eSCDecorativeBaseFloorPatternInTerrainLibrary = eSCDecorativeTypeGardenFloor,
		eSCDecorativeBaseWallPattern = eSCDecorativeTypeWall,
		/// <summary>
		/// For walls, the terrain-library base is the kitchen wall (16) and the wall-library base
		/// is the garden wall (27).
		/// </summary>
		eSCDecorativeBaseWallPatternInTerrainLibrary = eSCDecorativeTypeKitchenWall,
		eSCDecorativeBaseWallPatternInWallLibrary = eSCDecorativeTypeGardenWall,
		eSCDecorativeBirdBath = 48,
		eSCDecorativeFountain = 49,
		/// <summary>
		/// The special pattern aliases follow the same mapping: 5, 15 and 26 for floors, and 4, 17
		/// and 28 for walls.
		/// </summary>
		eSCDecorativeSpecialPattern = eSCDecorativeTypeSpecialFloor,
		eSCDecorativeSpecialPatternInFloorLibrary = eSCDecorativeTypeKitchenSpecialFloor,
		eSCDecorativeSpecialPatternInTerrainLibrary = eSCDecorativeTypeGardenSpecialFloor,
		eSCDecorativeSpecialWallPattern = eSCDecorativeTypeSpecialWall,
		eSCDecorativeSpecialWallPatternInTerrainLibrary = eSCDecorativeTypeKitchenSpecialWall,
		eSCDecorativeSpecialWallPatternInWallLibrary = eSCDecorativeTypeGardenSpecialWall,
		eSCDecorativeTypeBonsai = 56,
		eSCDecorativeTypeDecorativeAndFloorDecor = 57,
		eSCDecorativeTypePond = 58,
		eSCDecorativeTypeSecureRoom = 59,
		eSCDecorativeTypeTreeHouse = 60,
		eSCDecorativeTypeZenTub = 61
	}
}
