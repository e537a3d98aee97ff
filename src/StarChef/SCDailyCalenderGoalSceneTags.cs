/*
 * Gives integer tags to the daily calendar goal scene's parts: its board and header, the date
 * block, the reward panel, the time panel and each row of its toggle list. Values are explicit and
 * all differ within the enum. Several numbers (12917, 12920, 9088, 6026, 8026) also appear in
 * SCDailyChallengeGoalSceneTags. Because the two are separate enum types, those values only match
 * after conversion to int.
 */
using System.Collections.Generic;
using UnityEngine;

#region USED_CLASSES

namespace StarChef
{
	/// <summary>
	/// Star chef daily calendar goal scene tags.
	/// </summary>
	public enum SCDailyCalenderGoalSceneTags
	{
        #region Goal_Scene_UI_Components
        eSCDailyCalenderGoalSceneBg = 12917,

        eSCDailyCalenderGoalSceneList = 12920,

        eSCDailyCalenderGoalSceneHeaderText = 14207,

        eSCDailyCalenderGoalSceneCloseControl = 13209,

        eSCDailyCalenderGoalSceneHeaderLine1 = 12211,
        
        eSCDailyCalenderGoalSceneHeaderLine2 = 12212,
        
        eSCDailyCalenderGoalSceneHeaderDesign = 12213,

        /// <summary>
        /// The four corners are not in numeric order (12233, 12334, 12332, 12335), so a corner's
        /// tag cannot be found from its index by a fixed step.
        /// </summary>
        eSCDailyCalenderGoalSceneBoardCorner1 = 12233,

        eSCDailyCalenderGoalSceneBoardCorner2 = 12334,

        eSCDailyCalenderGoalSceneBoardCorner3 = 12332,

        eSCDailyCalenderGoalSceneBoardCorner4 = 12335,

        /// <summary>
        /// Centers 1 to 3 are consecutive, 12364 to 12366.
        /// </summary>
        eSCDailyCalenderGoalSceneBoardCenter1 = 12364,

        eSCDailyCalenderGoalSceneBoardCenter2 = 12365,

        eSCDailyCalenderGoalSceneBoardCenter3 = 12366,

        eSCDailyCalenderGoalSceneRemainTime = 12214,
        #endregion

        #region Goal_Scene_Date_Block_Item
        eSCDailyCalenderGoalSceneDateBlock = 12241,

        eSCDailyCalenderGoalSceneDateBlockImg = 12436,

        eSCDailyCalenderGoalSceneDateBlockOutline = 12435,

        eSCDailyCalenderGoalSceneDateBlockDateTxt = 14437,
        #endregion

        #region Goal_Scene_Reward_Panel
        eSCDailyCalenderGoalSceneRewardPanel = 12232,

        eSCDailyCalenderGoalSceneRewardStarGlow1 = 12231,

        eSCDailyCalenderGoalSceneRewardDecorative = 12230,

        eSCDailyCalenderGoalSceneRewardRemTime = 14213,

        eSCDailyCalenderGoalSceneRewardCountTxt = 14214,
        #endregion

        #region tutorial tags

        eSCDailyCalenderGoalSceneSmallBoardPanel = 12567,

        eSCDailyCalenderGoalSceneTimePanel = 12229,

        eSCDailyCalenderGoalSceneTimeLabel = 14210,

        eSCDailyCalenderGoalSceneTimeRemTime = 14211,

        eSCDailyCalenderGoalSceneTimeEventText = 14212,

        eSCDailyCalenderGoalSceneTimeRemText = 21002,

        // Toggle List Element
        eSCDailyCalenderGoalSceneListBg = 12221,

        eSCDailyCalenderGoalSceneListCalendarShadow = 12377,

        eSCDailyCalenderGoalSceneListTick = 9088,

        eSCDailyCalenderGoalSceneListName = 21008,

        eSCDailyCalenderGoalSceneListCountBg = 12223,

        eSCDailyCalenderGoalSceneListAddControl = 13205,

        eSCDailyCalenderGoalSceneListCountText = 14208,

        eSCDailyCalenderGoalSceneListAddText = 14206,

        eSCDailyCalenderGoalSceneListDecreamentControl = 13207,

        eSCDailyCalenderGoalSceneListIncreamentControl = 13206,

        eSCDailyCalenderGoalSceneListRecipeIcon = 13225,

        eSCDailyCalenderGoalSceneListIngreIcon = 12224,
        
        eSCDailyCalenderGoalSceneListTick1 = 12226,

        eSCDailyCalenderGoalSceneListFillText = 14209,

        eSCDailyCalenderGoalSceneRecipeBubble = 14187,

        eSCDailyCalenderGoalSceneBubbleCallOut = 14183,

        eSCDailyCalenderGoalSceneRecipeStation = 16184,

        eSCDailyCalenderGoalSceneCookTime = 16186,

        eSCDailyCalenderGoalSceneCompletePanel = 19009,

        eSCDailyCalenderGoalSceneCompleteCountText = 21009,

        /// <summary>
        /// The prefix is eSSC, not eSC, so code must use this exact name. 8026 on the text member
        /// below is this image's 6026 plus 2000.
        /// </summary>
        eSSCDailyCalenderGoalSceneAttributeConsumedImage = 6026,

        eSCDailyCalenderGoalSceneAttributeConsumedText = 8026        
		#endregion
	}
}
#endregion
