/*
 * Numbers two chef challenge event kinds: daily goals completed as 0 and reward claimed as 1.
 */
using UnityEngine;
using SCApsalarKeyStr = SCApsalarKeyStrName.eKeyStrName;

namespace StarChef
{
    public enum ChefChallengeApsalarEventType
    {
      eDailyGoalsCompleted         = 0,
      eRewardClaimed               = 1,
    }
}; // namespace StarChef
