/*
 * Placement defect dialog tags, all explicit: 4631 to 4632, 5631 to 5632, and 6631 to 6635, so no
 * value depends on position.
 */
namespace StarChef
{
	public enum SCPlacementDefectDialogTags
	{
		eSCPlacementDefectDialogBg = 4631,
		eSCPlacementDefectDialogCoinPackImage = 4632,
		eSCPlacementDefectDialogCloseControl = 5631,
		eSCPlacementDefectDialogRedesignControl = 5632,
		eSCPlacementDefectDialogRedesingNowText = 6631,
		eSCPlacementDefectDialogCoinsValueText = 6632,
		eSCPlacementDefectDialogDesc1Text = 6633,
		eSCPlacementDefectDialogDesc2Text = 6634,
		eSCPlacementDefectDialogHeaderText = 6635
	}
}
