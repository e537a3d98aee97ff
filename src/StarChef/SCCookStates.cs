/*
 * Cook states numbered 0 to 4; a zeroed field reads as Idle.
 */
namespace StarChef
{
    public enum SCCookStates
    {
        eSCCookStateIdle = 0,
        eSCCookStateStarted,
        eSCCookStateHalfDone,
        eSCCookStateComplete,
        eSCCookStateCompleteWithoutReward = 4
    }
}
