/*
 * Numeric tags for table set scene controls. The values are explicit and are not listed in
 * ascending order.
 */
using UnityEngine;


namespace StarChef {
	public enum TableSetSceneTags {
		eSCTableSetSceneCloseButton = 5222,
		eSCTableSetSceneBuyButton = 5221,
		eSCTableSetSceneInfoTab = 10310,
        eSCTableSetSceneNormalTableTab = 10380,
        eSCTableSetSceneGardenTableTab = 10382,
		eSCTableSetSceneBottom = 4988,
	}
}
