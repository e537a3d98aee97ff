using UnityEngine;

namespace StarChef
{	
	/// <summary>
	/// Star chef device type.
	/// </summary>
	public enum SCDeviceType
	{		
		/// <summary>
		/// None is zero, the default for a field of this type.
		/// </summary>
		None = 0,
		
		/// <summary>
		/// The device is an iphone 3gs with 320x480.
		/// </summary>
		iPhone = 1,
		
		/// <summary>
		/// The device is an iphone5 with 640x1136.
		/// </summary>
		iPhone5 = 2,
		
		/// <summary>
		/// The device is an ipad 768x1024.
		/// </summary>
		iPad = 3,
		
		/// <summary>
		/// Members with no value take one more than the member before them, so iPhone6 is 4 and
		/// iPhone6Plus is 5.
		/// </summary>
		iPhone6,
		
		iPhone6Plus
	}		
}
