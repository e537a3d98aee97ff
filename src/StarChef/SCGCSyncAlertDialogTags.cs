/*
 * Tags for the sync alert dialog, with the same values as SCGCPlayCurrentAlertDialogTags. Each
 * enum has its own literals, so changing a value here does not change it there.
 */
namespace StarChef
{
	public enum SCGCSyncAlertDialogTags
	{
		eSCGCSyncAlertDialogBg				= 9410,

		eSCGCSyncAlertDialogNoControl		= 10410,
		eSCGCSyncAlertDialogNoText			= 11410,

		eSCGCSyncAlertDialogYesControl		= 10411,
		eSCGCSyncAlertDialogYesText			= 11411,
		
		eSCGCSyncAlertDialogHeader			= 11412,
		eSCGCSyncAlertDialogDesc				= 11413
		
	};
}
