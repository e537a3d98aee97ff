using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A class containing the Deco sub tabs.
	/// </summary>
	public enum SCDecorativeSubTabs
	{
		/// <summary>
		/// The s c wall sub tab.
		/// </summary>
		eSCDecorativeSubTabWall = 0,
		/// <summary>
		/// The s c floor sub tab.
		/// </summary>
		eSCDecorativeSubTabFloor = 1,
		/// <summary>
		/// The s c wall decor sub tab.
		/// </summary>
		eSCDecorativeSubTabWallDecor = 2,
		/// <summary>
		/// The s c floor decor sub tab.
		/// </summary>
		eSCDecorativeSubTabFloorDecor = 3		
	}	
}
