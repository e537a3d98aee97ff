/*
 * Tag numbers for the gift dialog, followed by second names that reuse them. Images sit near 9000,
 * controls near 10000 and texts near 11000.
 */
namespace StarChef
{
	public enum SCYouHaveAGiftDialogTags
	{
		eSCYouHaveAGiftDialogBg = 9028,
		eSCYouHaveAGiftDialogStarGlow = 9055,
		eSCYouHaveAGiftDialogCloseControl = 10027,
		eSCYouHaveAGiftDialogRayGlowImage = 9030,
		eSCYouHaveAGiftDialogHeaderImage = 9027,
		eSCYouHaveAGiftDialogOkControl = 10028,
		eSCYouHaveAGiftDialogCashIcon = 9029,
		eSCYouHaveAGiftDialogDescriptionText = 11029,
		eSCYouHaveAGiftDialogHeaderText = 11027,
		eSCYouHaveAGiftDialogOkText = 11028,
		eSCYouHaveAGiftDialogSparkleAnim = 9056,

		/// <summary>
		/// The names SCYouHaveAGiftDialog.cs reads these tags under.
		/// </summary>
		eYouHaveAGiftDialogControl_Close = eSCYouHaveAGiftDialogCloseControl,
		eYouHaveAGiftDialogControl_OkBtn = eSCYouHaveAGiftDialogOkControl,
		/// <summary>
		/// The sparkle button is read under the sparkle animation's tag.
		/// </summary>
		eYouHaveAGiftDialogControl_SparkleButton = eSCYouHaveAGiftDialogSparkleAnim,
		/// <summary>
		/// Holds 2, a small value rather than a number in the tag ranges around it.
		/// </summary>
		eYouHaveAGiftDialogControl_SparkleButtonMax = 2,
		eYouHaveAGiftDialogControl_SparkleRateButton = 13300100,
		eYouHaveAGiftDialogText_Desc = eSCYouHaveAGiftDialogDescriptionText,
		eYouHaveAGiftDialogText_Header = eSCYouHaveAGiftDialogHeaderText,
		eYouHaveAGiftDialogText_OkBtn = eSCYouHaveAGiftDialogOkText
	}
}
