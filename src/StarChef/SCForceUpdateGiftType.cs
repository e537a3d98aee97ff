/*
 * Gift kinds: None is 0 and the rest count up implicitly, so Cash is 1, Coin is 2 and Goodies is
 * 3.
 */
namespace StarChef
{
	public enum SCForceUpdateGiftType 
	{ 
		eSCForceUpdateGiftTypeNone	= 0, 
		eSCForceUpdateGiftTypeCash					, 
		eSCForceUpdateGiftTypeCoin					, 
		eSCForceUpdateGiftTypeGoodies
	};
}
