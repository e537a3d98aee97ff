/*
 * Tags the daily challenge goal scene: its statue, bottom reward panel, time panel, sparkle
 * animations and the parts of each toggle list row. Values are explicit.
 * eSCDailyChallengeGoalSceneBg and eSCDailyChallengeGoalSceneListCountBg both hold 12917, so they
 * are equal at runtime.
 */
using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Star chef daily challenge goal scene tags.
	/// </summary>
	public enum SCDailyChallengeGoalSceneTags
	{
        eSCDailyChallengeGoalSceneStatue = 11576,

        eSCDailyChallengeGoalSceneBottomPanel = 12919,

		eSCDailyChallengeGoalSceneBg = 12917,

		eSCDailyChallengeGoalSceneList = 12920,

        eSCDailyChallengeGoalSceneHeaderText = 14917,

        eSCDailyChallengeGoalSceneCloseControl = 13917,

        eSCDailyChallengeGoalSceneRemainTime = 12918,

        /// <summary>
        /// Sparkles 1 to 4 are consecutive, 11581 to 11584.
        /// </summary>
        eSCDailyChallengeGoalSceneSparkleAnim1 = 11581,
        
        eSCDailyChallengeGoalSceneSparkleAnim2 = 11582,
 
        eSCDailyChallengeGoalSceneSparkleAnim3 = 11583,
        
        eSCDailyChallengeGoalSceneSparkleAnim4 = 11584,

        // Time Remaining
        eSCDailyChallengeGoalSceneTimePanel = 12910,

        /// <summary>
        /// Here the label is 14912 and the remaining time 14911.
        /// SCDailyChallengeGoalParticipateDialogTags uses those two numbers the other way round, so
        /// the same value names a different element in each.
        /// </summary>
        eSCDailyChallengeGoalSceneTimeLabel = 14912,

        eSCDailyChallengeGoalSceneTimeRemTime = 14911,

        eSCDailyChallengeGoalSceneTimeEventText = 14910,

        // Bottom Panel
        eSCDailyChallengeGoalSceneBottomFillBase = 12938,
        eSCDailyChallengeGoalSceneBottomStarBlastAnim1 = 11537,
        eSCDailyChallengeGoalSceneBottomStarGlow1 = 12936,
        eSCDailyChallengeGoalSceneBottomStarBlastAnim2 = 11538,
        eSCDailyChallengeGoalSceneBottomXpCoinIcon1 = 12940,
        eSCDailyChallengeGoalSceneBottomStarBlastAnim3 = 11546,
        eSCDailyChallengeGoalSceneBottomXpCoinIcon2 = 12941,
        eSCDailyChallengeGoalSceneBottomFill = 12939,
        eSCDailyChallengeGoalSceneBottomDecorative = 12937,
        eSCDailyChallengeGoalSceneBottomRewardText = 14936,

        // Toggle List Element
        eSCDailyChallengeGoalSceneListBg = 12911,

        eSCDailyChallengeGoalSceneListIconDispPanel = 12914,
 
        eSCDailyChallengeGoalSceneListTick = 9088,

        eSCDailyChallengeGoalSceneListDesc = 14913,

        /// <summary>
        /// Same 12917 as eSCDailyChallengeGoalSceneBg, so a tag compared against either member
        /// matches both.
        /// </summary>
        eSCDailyChallengeGoalSceneListCountBg = 12917,

        eSCDailyChallengeGoalSceneListAddControl = 13912,

        eSCDailyChallengeGoalSceneListCountText = 14914,

        eSCDailyChallengeGoalSceneListAddText = 14915,

        eSCDailyChallengeGoalSceneListDecreamentControl = 13910,

        eSCDailyChallengeGoalSceneListIncreamentControl = 13911,

        eSCDailyChallengeGoalSceneListRecipeIcon = 12915,

        eSCDailyChallengeGoalSceneListIngreIcon = 11432,
        
        eSCDailyChallengeGoalSceneListTick1 = 12916,
        eSCDailyChallengeGoalSceneListLoaderBase = 12912,

        eSCDailyChallengeGoalSceneListLoaderFill = 12913,
        
        eSCDailyChallengeGoalSceneListFillText = 14916,

        /// <summary>
        /// The prefix is eSSC. 6026 and 8026 are the same numbers the calendar goal scene uses for
        /// its consumed-attribute members.
        /// </summary>
        eSSCDailyChallengeGoalSceneAttributeConsumedImage = 6026,

        eSCDailyChallengeGoalSceneAttributeConsumedText = 8026		
	}
}
