/*
 * Tags the daily challenge failure dialog's background, descriptions, decor, not-available
 * graphic, control, header, control text and mascot; all nine values differ.
 */
using UnityEngine;

namespace StarChef
{
	public enum SCDailyChallengeFailureDialogTags
	{
		eSCDailyChallengeFailureDialogBg = 12926,
		
		eSCDailyChallengeFailureDialogDesc = 14928,
		
		eSCDailyChallengeFailureDialogDesc2 = 14929,
		
		eSCDailyChallengeFailureDialogDecor = 12928,
		
		eSCDailyChallengeFailureDialogNotAvai = 12929,
		
		eSCDailyChallengeFailureDialogControl = 13926,
		
		eSCDailyChallengeFailureDialogHeader = 14927,
		
		eSCDailyChallengeFailureDialogControlText = 14926,
		
		eSCDailyChallengeFailureDialogMascot = 12927
		
	}
}
