/*
 * Tag values for the language selection dialog, followed by aliases that reuse those values.
 */
namespace StarChef
{
	public enum SCLanguageSelectionDialogTags
	{
		eSCLanguageSelectionDialogBg = 9338,
		eSCLanguageSelectionDialogHeader = 9340,
		eSCLanguageSelectionDialogList = 9339,
		eSCLanguageSelectionDialogClose = 10338,
		eSCLanguageSelectionDialogHeaderText = 11338,
		eSCLanguageSelectionDialogListPanel = 10337,
		eSCLanguageSelectionDialogListLangIcon = 9336,
		eSCLanguageSelectionDialogListLangName = 11337,
		eSCLanguageSelectionDialogListTick = 9337,

		/// <summary>
		/// The names SCLanguageSelectionDialog.cs reads these tags under.
		/// </summary>
		BACK_BUTTON = eSCLanguageSelectionDialogClose,
		ICON = eSCLanguageSelectionDialogListLangIcon,
		LANGUAGE_LIST = eSCLanguageSelectionDialogList,
		/// <summary>
		/// LANGUAGE_SELECTED_COLOR (12700100) and NEXT (12700200) carry their own literals and
		/// match no eSC tag here.
		/// </summary>
		LANGUAGE_SELECTED_COLOR = 12700100,
		LANGUAGE_TEXT = eSCLanguageSelectionDialogListLangName,
		NEXT = 12700200,
		TEXT = eSCLanguageSelectionDialogHeaderText
	}
}
