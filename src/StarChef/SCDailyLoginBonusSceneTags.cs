/*
 * Lists the integer tags for the daily login bonus scene: background, close control, four bonus
 * slots, texts, sparkles and the storage reward panel. It also holds one member that is a count
 * rather than a tag.
 */
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Star chef daily login bonus scene tags.
	/// </summary>
	public enum SCDailyLoginBonusSceneTags
	{
		eSCDailyLoginBonusSceneBg = 9510,
		
		eSCDailyLoginBonusSceneCloseControl = 10515,
		
		/// <summary>
		/// The bonus slots are not numbered in order: 1 is 10510, 2 is 10512, 3 is 10511 and 4 is
		/// 10513.
		/// </summary>
		eSCDailyLoginBonusSceneBonus1 = 10510,
		
		eSCDailyLoginBonusSceneBonus2 = 10512,
		
		eSCDailyLoginBonusSceneBonus3 = 10511,
		
		eSCDailyLoginBonusSceneBonus4 = 10513,
		
		eSCDailyLoginBonusSceneDesc = 11510,
		
		eSCDailyLoginBonusSceneDateText = 11511,
		
		eSCDailyLoginBonusSceneHeaderText = 11520,
		
		eSCDailyLoginBonusSceneUnwrapAnim = 11055,
		
		eSCDailyLoginBonusSceneChooseText = 11513,
		
		eSCDailyLoginBonusSceneSparkleAnim1 = 9522,
		
		eSCDailyLoginBonusSceneSparkleAnim2 = 9523,
		
		eSCDailyLoginBonusSceneSparkleAnim3 = 9524,
		
		eSCDailyLoginBonusSceneSparkleAnim4 = 9525,
		
		eSCDailyLoginBonusSceneStorageBuyBoard = 9512,
		
		eSCDailyLoginBonusSceneStorageItemImage = 9513,
		
		eSCDailyLoginBonusSceneStorageBg = 9514,
		
		eSCDailyLoginBonusSceneStorageStarGlow = 9526,
		
		eSCDailyLoginBonusSceneStorageBonusText = 11512,
		
		eSCDailyLoginBonusSceneStorageLight = 11030,
		
		eSCDailyLoginBonusSceneStorageMysteryAnim = 11031,
		
		eSCDailyLoginBonusSceneStorageMagicParticleAnim = 11043,
		
		eSCDailyLoginBonusSceneStorageMysteryIcon = 11057,
		
		eSCDailyLoginBonusSceneStorageHeaderText = 13030,
		
		eSCDailyLoginBonusSceneStorageAvailableText = 13042,
		
		eSCDailyLoginBonusSceneStorageAvailableDayText = 13043,
		
		/// <summary>
		/// 4 matches the four SparkleAnim members (9522 to 9525); it is a count, not a tag.
		/// </summary>
		eSCDailyLoginBonusSceneMaxSparkleIndex = 4
	}
}
