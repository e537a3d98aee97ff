/*
 * Numeric tags for the feedback note dialog's background, icon, OK button and texts. Every value
 * is explicit and distinct.
 */
namespace StarChef
{
	public enum SCFeedbackNoteTags
	{
		eSCFeedbackNoteDialogBg					= 6060,
		eSCFeedbackNoteDialogCollectibleIcon	= 6062,
		eSCFeedbackNoteDialogOkButton			= 7061,
		eSCFeedbackNoteDialogOkText				= 8061,
		eSCFeedbackNoteDialogCollectibleText	= 8062,
		eSCFeedbackNoteDialogRestaurentNameText	= 8063,
		eSCFeedbackNoteDialogFeedbackText		= 8064,
		eSCFeedbackNoteDialogDearChefText		= 8065,
		eSCFeedbackNoteDialogGreatJobText		= 8066,
		eSCFeedbackNoteDialogFeedbackNoteText	= 8067
	};
}
