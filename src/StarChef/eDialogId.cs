namespace StarChef
{
	/// <summary>
	/// Tags read by SCDailyCalendarEventCompletedDialog.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum eDialogId
	{
		SC_DIALOG_ENTITY_COLLECTION = (int)UserInterfaceSceneTags.eEntityCollectionDialog
	}
}
