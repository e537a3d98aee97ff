/*
 * A single numeric tag for the staffs scene close button, held in an enum.
 */
using UnityEngine;

namespace StarChef {
	public enum StaffsSceneTags {
		eSCStaffsSceneCloseButton = 5186, 
		
	}
}
