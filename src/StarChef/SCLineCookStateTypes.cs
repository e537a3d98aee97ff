/*
 * Four line-cook states, valued 0 to 3 in declaration order.
 */
namespace StarChef
{
	public enum SCLineCookStateTypes
	{
		eSCLineCookStateIdle,
		eSCLineCookStateWalking,
		eSCLineCookStateWalkingToAppliance,
		eSCLineCookStateWorking
	}
}
