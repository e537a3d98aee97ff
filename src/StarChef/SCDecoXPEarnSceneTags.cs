/*
 * Tags the deco XP earn scene's icons, progress bar, panel, list, buttons and texts. Each value is
 * written as a base plus 3000, so 1699 + 3000 gives 4699.
 */
using UnityEngine; 

#region USED_CLASSES

namespace StarChef
{   
	/// <summary>
	/// Star chef deco ui scene tags.
	/// </summary>
	public enum SCDecoXPEarnSceneTags
	{
		eSCDecoXPEarnSceneXPIcon = 1699 + 3000,
        eSCDecoXPEarnSceneProgressBar = 1690 + 3000,
        eSCDecoXPEarnSceneSupplyPointer = 1695 + 3000,

        eSCDecoXPEarnScenePanel = 1698 + 3000,
		eSCDecoXPEarnSceneList = 1706 + 3000,

		eSCDecoXPEarnSceneCloseBtn = 2687 + 3000,
		eSCDecoXPEarnSceneCollectBtn = 2686 + 3000,
		/// <summary>
		/// The text's base 3686 is the collect button's 2686 plus 1000.
		/// </summary>
		eSCDecoXPEarnSceneCollectBtnText = 3686 + 3000,

		eSCDecoXPEarnSceneHeaderText = 3687 + 3000,

		eSCDecoXPEarnSceneSuppyFillCountText = 3695 + 3000,

		eSCDecoXPEarnSceneCoinIcon = 6146 + 3000,		 

        eSCDecoXPEarnSceneXPCoinBg = 6200 + 3000,

        eSCDecoXPEarnSceneCashIcon = 6214 + 3000
	}
}

#endregion
