/*
 * Gift kinds: none, cash or random, with none as zero.
 */
namespace StarChef
{
	public enum eSCGift
	{
		eSCGiftTypeNone,
		eSCGiftTypeCash,
		eSCGiftTypeRandom
	}
}
