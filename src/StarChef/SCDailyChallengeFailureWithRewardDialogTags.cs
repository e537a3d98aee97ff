using UnityEngine;

namespace StarChef
{	
	/// <summary>
	/// Star chef daily challenge failure with reward dialog tags.
	/// </summary>
	public enum SCDailyChallengeFailureWithRewardDialogTags
	{
		/// <summary>
		/// Dialog background.
		/// </summary>
		eSCDailyChallengeFailureWithRewardDialogBg = 12930,
		
		/// <summary>
		/// Dialog star glow.
		/// </summary>
		eSCDailyChallengeFailureWithRewardDialogStarGlow1 = 12934,
		
		/// <summary>
		/// Dialog star glow2.
		/// </summary>
		eSCDailyChallengeFailureWithRewardDialogStarGlow2 = 12932,
		
		/// <summary>
		/// Dialog description.
		/// </summary>
		eSCDailyChallengeFailureWithRewardDialogDesc = 14932,
		
		/// <summary>
		/// Dialog description2.
		/// </summary>
		eSCDailyChallengeFailureWithRewardDialogDesc2 = 14933,
		
		/// <summary>
		/// Dialog xp tag.
		/// </summary>
		eSCDailyChallengeFailureWithRewardDialogXpText = 14934,
		
		/// <summary>
		/// Dialog xp icon.
		/// </summary>
		eSCDailyChallengeFailureWithRewardDialogXpIcon = 12935,
		
		/// <summary>
		/// Dialog coin tag.
		/// </summary>
		eSCDailyChallengeFailureWithRewardDialogCoinText = 14935,
		
		/// <summary>
		/// Dialog coin icon.
		/// </summary>
		eSCDailyChallengeFailureWithRewardDialogCoinIcon = 12933,
		
		/// <summary>
		/// Dialog control.
		/// </summary>
		eSCDailyChallengeFailureWithRewardDialogControl = 13930,
		
		/// <summary>
		/// Dialog header.
		/// </summary>
		eSCDailyChallengeFailureWithRewardDialogHeader = 14931,
		
		/// <summary>
		/// Dialog control text.
		/// </summary>
		eSCDailyChallengeFailureWithRewardDialogControlText = 14930,
		
		/// <summary>
		/// Dialog mascot.
		/// </summary>
		eSCDailyChallengeFailureWithRewardDialogMascot = 12931
		
	}
}
