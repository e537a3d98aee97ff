/*
 * Numbers the goal, reward info and calendar scenes 0, 1 and 2.
 */
namespace StarChef
{
    public enum ChefChallengeSceneType
    {
        eSceneTypeGoalScene = 0,
        eSceneTypeRewardInfoScene,
        eSceneTypeCalendarScene,
    }
}
