/*
 * Numbers the redeem reward, goal, goal tutorial and calendar scenes 0 to 3.
 */
using UnityEngine;

namespace StarChef
{
    public enum DailyCalendarSceneType
    {
        eSceneTypeRedeemRewardScene = 0,
        eSceneTypeGoalScene,
        eSceneTypeGoalSceneTutorial,
        eSceneTypeCalendarScene,
    }
}
