/*
 * Gives fixed ids to the order now scene's close, find and free service controls and to the free
 * service label.
 */
using UnityEngine;
using UnityEngine.UI;
using SCOrderNowSceneLocalization = SCLocalization.StringIndex;

namespace StarChef
{
    public enum OrderNowSceneTags
    {
        eSCOrderNowSceneClose               = 10433,
        eSCOrderNowSceneFindControl         = 10430,
		eSCOrderNowSceneFreeService			= 10494,
		eSCOrderNowSceneFreeServiceText		= 11493
    };
}
