using UnityEngine;

namespace StarChef
{	
	/// <summary>
	/// A class containing the Delivery guy types.
	/// </summary>	
	
	public enum SCDeliveryGuyStateTypes
	{
		/// <summary>
		/// Idle is zero, so a new field of this type starts idle.
		/// </summary>
		eSCDeliveryGuyStateIdle = 0,
		eSCDeliveryGuyStateRiding = 1,
		eSCDeliveryGuyStateWait = 2
	}	
}
