/*
 * Holds a single bound on the gift dialog's sparkle index, set to 1.
 */
namespace StarChef
{
	public enum SCYouHaveAGiftDialogSparkleIndexTag
	{
		eSCYouHaveAGiftMaxSparkleIndex = 1
	}
}
