/*
 * Tags the daily challenge participate dialog's background, glow, texts, gift decor, control,
 * mascot and remaining-time panel.
 */
using UnityEngine;

namespace StarChef
{
	public enum SCDailyChallengeGoalParticipateDialogTags
	{
		
		eSCDailyChallengeGoalParticipateDialogBg = 12900,
		
		eSCDailyChallengeGoalParticipateDialogStarGlow = 12904,
		
		eSCDailyChallengeGoalParticipateDialogDesc = 14903,
		
		eSCDailyChallengeGoalParticipateDialogDesc2 = 14902,
		
		eSCDailyChallengeGoalParticipateDialogGiftDecorItem = 12905,
		
		eSCDailyChallengeGoalParticipateDialogRemainingTime = 12901,
		
		eSCDailyChallengeGoalParticipateDialogControl = 13900,
		
		eSCDailyChallengeGoalParticipateDialogHeader = 14901,
		
		eSCDailyChallengeGoalParticipateDialogMascot = 12903,
		
		eSCDailyChallengeGoalParticipateDialogControlText = 14900,

		// Time Remaining
		eSCDailyChallengeGoalParticipateDialogTimePanel = 12910,

		/// <summary>
		/// Label 14911 and remaining time 14912 are the reverse of SCDailyChallengeGoalSceneTags,
		/// which uses 14912 for its label.
		/// </summary>
		eSCDailyChallengeGoalParticipateDialogTimeLabel = 14911,		
		
		eSCDailyChallengeGoalParticipateDialogTimeRemTime = 14912,
		
		eSCDailyChallengeGoalParticipateDialogTimeEventText = 14910
	}
}
