using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A class containing the Deco Sub areas.
	/// </summary>
	public enum SCDecorativeSubAreas
	{
		
		/// <summary>
		/// The s c deco sub area wall.
		/// </summary>
		eSCDecorativeSubAreaWall = 0,
		
		/// <summary>
		/// The s c deco sub area floor.
		/// </summary>
		eSCDecorativeSubAreaFloor = 1,
		
		/// <summary>
		/// The s c deco sub area wall decor.
		/// </summary>
		eSCDecorativeSubAreaWallDecor = 2,
		
		/// <summary>
		/// The s c deco sub area floor decor.
		/// </summary>
		eSCDecorativeSubAreaFloorDecor = 3
	}
}
