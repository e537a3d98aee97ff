using UnityEngine;


#region USED_CLASSES

namespace StarChef
{
	/// <summary>
	/// Star chef daily challenge completion credit dialog tags.
	/// </summary>
	public enum SCDailyChallengeCompletionCreditDialogTags
	{
		/// <summary>
		/// Dialog background.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogBg = 12906,
		
		/// <summary>
		/// Dialog starglow.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogStarGlow1 = 12908,

        /// <summary>
        /// This member sits among the star glows but takes its own value, 12950.
        /// </summary>
        eSCDailyChallengeCompletionCreditDialogUnwrapAnim = 12950,

		/// <summary>
		/// Dialog starglow2.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogStarGlow2 = 12910,
		
		/// <summary>
		/// Dialog starglow3.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogStarGlow3 = 12912,
		
		/// <summary>
		/// Dialog coin tag.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogCoinText = 14911,
		
		/// <summary>
		/// Dialog description.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogDesc = 14908,
		
		/// <summary>
		/// Dialog description2.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogDesc2 = 14909,
		
		/// <summary>
		/// Dialog xp icon.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogXpIcon = 12913,
		
		/// <summary>
		/// Dialog xp tag.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogXpText = 14910,
		
		/// <summary>
		/// Dialog event decor ui.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogEventDecor = 12909,
		
		/// <summary>
		/// Dialog coin icon.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogCoinIcon = 12911,
		
		/// <summary>
		/// Dialog controll.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogControl = 13906,
		
		/// <summary>
		/// Dialog header.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogHeader = 14907,
		
		/// <summary>
		/// Dialog controltext.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogControlText = 14906,
		
		/// <summary>
		/// Dialog mascot.
		/// </summary>
		eSCDailyChallengeCompletionCreditDialogMascot = 12907
		
	}
}

#endregion
