/*
 * Fixes the tag numbers of the video-ad dialog's images, controls and texts, then gives several of
 * those same numbers second names. Because an alias shares its value with an earlier member,
 * turning one of those numbers back into a name may return either member.
 */
namespace StarChef
{
	public enum SCVideoAdDialogHeaderTags
	{
		eSCVideoAdDialogBg = 9545,
		eSCVideoAdDialogOkControl = 10546,
		eSCVideoAdDialogGlow = 9546,
		eSCVideoAdDialogCashIcon = 9547,
		eSCVideoAdDialogCashText = 11548,
		eSCVideoAdDialogDesc = 11547,
		eSCVideoAdDialogHeader = 11545,
		eSCVideoAdDialogCloseControl = 10545,
		eSCVideoAdDialogMysteryGift = 9920,
		eSCVideoAdDialogPlayText = 11546,
		eSCVideoAdDialogTv = 9549,

		/// <summary>
		/// The names SCVideoAdEndDialog.cs reads these tags under.
		/// </summary>
		eVideoAdEndDialogControl_Close = eSCVideoAdDialogCloseControl,
		eVideoAdEndDialogControl_PlayKitchenButton = eSCVideoAdDialogOkControl,
		/// <summary>
		/// Unlike the aliases around it, this member and the unlimited indicator carry numbers of
		/// their own that match no dialog tag above.
		/// </summary>
		eVideoAdEndDialogControl_SparkleRateButton = 13400100,
		eVideoAdEndDialogText_CashBtn = eSCVideoAdDialogCashText,
		eVideoAdEndDialogText_Desc = eSCVideoAdDialogDesc,
		eVideoAdEndDialogText_Header = eSCVideoAdDialogHeader,
		eVideoAdEndDialogText_PlayBtn = eSCVideoAdDialogPlayText,
		eVideoAdEndDialog_Icon = eSCVideoAdDialogTv,
		eVideoAdEndDialog_UnlimitedIndicater = 13400200
	}
}
