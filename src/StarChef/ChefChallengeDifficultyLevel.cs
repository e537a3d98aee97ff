/*
 * Orders chef challenge difficulty as Default 0, Easy 1, Medium 2 and Hard 3, so numeric
 * comparisons follow that order.
 */
using UnityEngine;
using SCKeyVal = SCKeyValueName.eKeyValueName;

namespace StarChef
{
    public enum ChefChallengeDifficultyLevel
    {
        eChefChallengeDifficultyLevelDefault = 0,
        eChefChallengeDifficultyLevelEasy,
        eChefChallengeDifficultyLevelMedium,
        eChefChallengeDifficultyLevelHard,
    }
}; // namespace StarChef
