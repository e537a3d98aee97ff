/*
 * Six instant kinds, valued 0 to 5 in declaration order.
 */
namespace StarChef
{
	public enum SCInstantType
	{
		eSCInstantCook,
		eSCInstantUpgrade,
		eSCInstantHire,
		eSCInstantServe,
		eSCInstantCounterItem,
		eSCInstantCateringServe
	}
}
