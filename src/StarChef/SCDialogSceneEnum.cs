using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Star chef dialog scene enum.
	/// </summary>
	public enum SCDialogSceneEnum
	{
		
		/// <summary>
		/// Each value adds 100000 to a base, so the background is 101909.
		/// </summary>
		eSCDialogBG = 1909 + 100000,
		
		eSCDialogContainer = 1911 + 100000,
		
		eSCRotatingIndicatorTag = 1910 + 100000
	}
}
