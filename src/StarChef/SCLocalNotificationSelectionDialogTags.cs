/*
 * Tag values for the local notification selection dialog. Its three list-item tags use the same
 * numbers (10337, 11337, 9337) as the language selection dialog's list-item tags.
 */
namespace StarChef
{
	public enum SCLocalNotificationSelectionDialogTags
	{
		eSCLocalNotificationSelectionDialogBg = 9377,
		eSCLocalNotificationSelectionDialogHeader = 9376,
		eSCLocalNotificationSelectionDialogList = 9378,
		eSCLocalNotificationSelectionDialogClose = 10376,
		eSCLocalNotificationSelectionDialogHeaderText = 11376,
		eSCLocalNotificationSelectionDialogListPanel = 10337,
		eSCLocalNotificationSelectionDialogListDesc = 11337,
		eSCLocalNotificationSelectionDialogListTick = 9337
	}
}
