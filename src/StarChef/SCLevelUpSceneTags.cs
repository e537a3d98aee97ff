/*
 * Level-up scene tags, mixed with small values eMaxSparkle (3) and eMaxItemUnlocked (5); members
 * without initializers count up by one.
 */
namespace StarChef
{
	public enum SCLevelUpSceneTags
	{
		eLevelUpBkg = 4200,
		eLevelUpLevelNumAnim = 4202,
		eLevelUpOk = 5199,
		eLevelUpSparkle = 4203,
		eMaxSparkle = 3,
		eLevelUpBonusImage = 6031,
		eLevelUpLevelText = 6200,
		/// <summary>
		/// Implicit run 6201 to 6205 through eLevelUpHeadingText.
		/// </summary>
		eLevelUpChefRankText,
		eLevelUpChefRankName,
		eLevelUpCongratsText,
		eLevelUpUnlockedText,
		eLevelUpHeadingText,
		eLevelUpUnlockedItemsBox = 4206,
		/// <summary>
		/// Implicit run 4207 to 4210 through eLevelUpUnlockedItemCount.
		/// </summary>
		eLevelUpUnlockedItem,
		eLevelUpUnlockedItemImage,
		eLevelUpUnlockedItemNew,
		eLevelUpUnlockedItemCount,
		eFirstItemUnlockedOdd = 1051,
		eFirstItemUnlockedEven = 1041,
		eMaxItemUnlocked = 5,
		eLevelUpStarGlowAnim = 4550,
		eLevelUpRibbonBlastAnim,
		eLevelUpBonusText = 8031
	}
}
