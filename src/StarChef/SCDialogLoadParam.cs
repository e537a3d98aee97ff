using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Star chef dialog load parametr.
	/// </summary>
	public enum SCDialogLoadParam
	{
		/// <summary>
		/// None is zero and is the default.
		/// </summary>
		eSCDialogLoadParamNone = 0,
		
		eSCDialogLoadParamAnim = 1
	}	
}
