using UnityEngine;


#region USED_CLASSES

namespace StarChef
{
	/// <summary>
	/// Star chef daily challenge goal intro dialog tags.
	/// </summary>
	public enum SCDailyChallengeGoalIntroDialogTags
	{
		/// <summary>
		/// Dialog background.
		/// </summary>
		eSCDailyChallengeGoalIntroDialogBg = 12921,
		
		/// <summary>
		/// Dialog punchline.
		/// </summary>
		eSCDailyChallengeGoalIntroDialogPunchLine = 14922,
		
		/// <summary>
		/// Dialog description.
		/// </summary>
		eSCDailyChallengeGoalIntroDialogDesc = 14923,
		
		/// <summary>
		/// Dialog description2.
		/// </summary>
		eSCDailyChallengeGoalIntroDialogDesc2 = 14924,
		
		/// <summary>
		/// Dialog controll.
		/// </summary>
		eSCDailyChallengeGoalIntroDialogControl = 13919,
		
		/// <summary>
		/// Dialog header.
		/// </summary>
		eSCDailyChallengeGoalIntroDialogHeader = 14921,
		
		/// <summary>
		/// Dialog mascot.
		/// </summary>
		eSCDailyChallengeGoalIntroDialogMascot = 12922,
		
		/// <summary>
		/// Dialog controltext.
		/// </summary>
		eSCDailyChallengeGoalIntroDialogControlText = 14925,
		
		/// <summary>
		/// The close control is one below the main control, 13919.
		/// </summary>
		eSCDailyChallengeGoalIntroDialogClose = 13918
		
	}
}

#endregion
