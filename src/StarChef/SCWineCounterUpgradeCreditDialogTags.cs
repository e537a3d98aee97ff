/*
 * Tag numbers for the wine counter upgrade credit dialog, followed by second names that reuse
 * them. The background and image tags sit in the 4600s, the controls in the 5600s and the texts in
 * the 6600s.
 */
namespace StarChef
{
	public enum SCWineCounterUpgradeCreditDialogTags
	{
		eSCWineCounterUpgradeCreditDialogBg = 4631,
		eSCWineCounterUpgradeCreditDialogCoinPackImage = 4632,
		eSCWineCounterUpgradeCreditDialogCloseControl = 5631,
		eSCWineCounterUpgradeCreditDialogCollectBtn = 5632,
		eSCWineCounterUpgradeCreditDialogRedesingNowText = 6631,
		eSCWineCounterUpgradeCreditDialogCoinsValueText = 6632,
		eSCWineCounterUpgradeCreditDialogDesc1Text = 6633,
		eSCWineCounterUpgradeCreditDialogDesc2Text = 6634,

		/// <summary>
		/// The names SCWineCounterUpgradeCreditDialog.cs reads these tags under.
		/// </summary>
		eWineCounterUpgradeCreditDialogControl_Ok = eSCWineCounterUpgradeCreditDialogCollectBtn,
		/// <summary>
		/// The close control is read as the invisible OK control, while the collect button is read
		/// as OK.
		/// </summary>
		eWineCounterUpgradeCreditDialogControl_OkInvis = eSCWineCounterUpgradeCreditDialogCloseControl,
		eWineCounterUpgradeCreditDialog_NoteCoinText = eSCWineCounterUpgradeCreditDialogCoinsValueText,
		eWineCounterUpgradeCreditDialog_NoteDesc1Text = eSCWineCounterUpgradeCreditDialogDesc1Text,
		eWineCounterUpgradeCreditDialog_NoteDesc2Text = eSCWineCounterUpgradeCreditDialogDesc2Text,
		eWineCounterUpgradeCreditDialog_NoteHdrText = eSCWineCounterUpgradeCreditDialogRedesingNowText,
		/// <summary>
		/// Has its own number, separate from the OkInvis member above, which aliases the close
		/// control.
		/// </summary>
		eWineCounterUpgradeCreditDialog_OkInvisBtn = 13200100
	}
}
