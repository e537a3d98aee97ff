/*
 * Explicit numeric tags for top menu elements, declared in ascending order.
 */
using UnityEngine;

namespace StarChef {
	public enum TopMenuTags {
		eSCTopMenuCashIconImage = 4004,	
		eSCTopMenuStarIndicator = 5002,			
		eSCTopMenuStarUpGoalBtn =5582,
		eSCTopMenuAttributeConsumedImage = 6026,
		eSCTopMenuAttributeConsumedText = 8026,
	}
	
}
