/*
 * Tag numbers for the decorative renew dialog's description and its instant-coins elements, whose
 * three tags all end in 237.
 */
namespace StarChef
{
	internal enum eSCSplDecorativeRenewDialog
	{
		eSCSplDecorativeRenewDialogDescText = 13236,
		eSCSplDecorativeRenewDialogInstantCoins = 12237,
		eSCSplDecorativeRenewDialogInstantCoinsText = 13237,
		eSCSplDecorativeRenewDialogInstantCoinsIcon = 11237
	}
}
