/*
 * Tags for the play-current alert dialog. Each value equals the value of the matching member of
 * SCGCSyncAlertDialogTags, so both dialogs use the same element numbers.
 */
namespace StarChef
{
	public enum SCGCPlayCurrentAlertDialogTags
	{
		eSCGCPlayCurrentAlertDialogBg				= 9410,

		eSCGCPlayCurrentAlertDialogNoControl		= 10410,
		eSCGCPlayCurrentAlertDialogNoText			= 11410,

		eSCGCPlayCurrentAlertDialogYesControl		= 10411,
		eSCGCPlayCurrentAlertDialogYesText			= 11411,
		
		eSCGCPlayCurrentAlertDialogHeader			= 11412,
		eSCGCPlayCurrentAlertDialogDesc				= 11413
		
	};
}
