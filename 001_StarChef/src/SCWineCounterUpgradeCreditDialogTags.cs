namespace StarChef
{
	public enum SCWineCounterUpgradeCreditDialogTags
	{
		/// <summary>
		/// Tags for the credit dialog shown on a wine counter upgrade. Images, controls and texts
		/// sit in separate number ranges.
		/// </summary>
		eSCWineCounterUpgradeCreditDialogBg = 4631,
		eSCWineCounterUpgradeCreditDialogCoinPackImage = 4632,
		eSCWineCounterUpgradeCreditDialogCloseControl = 5631,
		eSCWineCounterUpgradeCreditDialogCollectBtn = 5632,
		eSCWineCounterUpgradeCreditDialogRedesingNowText = 6631,
		eSCWineCounterUpgradeCreditDialogCoinsValueText = 6632,
		eSCWineCounterUpgradeCreditDialogDesc1Text = 6633,
		eSCWineCounterUpgradeCreditDialogDesc2Text = 6634
	}
}
