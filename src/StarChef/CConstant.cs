/*
 * Each tag of a catering collection element is cast from the scene's tag enum into a const int.
 * That lets callers use it wherever a compile-time int is required, such as switch cases or other
 * const fields. Renumbering an enum member changes the matching constant with it.
 */
namespace StarChef
{
	/// <summary>
	/// The catering collection screen's element tags under the names its callers use; the
	/// numbers are those of SCCateringCollectionSceneTags.
	/// </summary>
	public static class CConstant
	{
		/// <summary>
		/// Coin, XP and chef hats each get an icon constant here and a text constant just below.
		/// The bonus text sits at the end of that group.
		/// </summary>
		public const int TAG_CATERING_COLLECTION_COIN_ICON = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneCoinIcon;
		public const int TAG_CATERING_COLLECTION_XP_ICON = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneXpIcon;
		public const int TAG_CATERING_COLLECTION_CHEF_HATS_ICON = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneChefHatsIcon;
		public const int TAG_CATERING_COLLECTION_COIN_TEXT = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneCoinText;
		public const int TAG_CATERING_COLLECTION_XP_TEXT = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneXpText;
		public const int TAG_CATERING_COLLECTION_CHEF_HATS_TEXT = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneChefHatsText;
		public const int TAG_CATERING_COLLECTION_BONUS_TEXT = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneBonusText;
		/// <summary>
		/// The constant names say icon, but the enum members are star glows. Trace an element by
		/// its enum member, not by the constant's name.
		/// </summary>
		public const int TAG_CATE_COLLEC_STAR_ONE_ICON = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneStarGlow1;
		public const int TAG_CATE_COLLEC_STAR_TWO_ICON = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneStarGlow2;
		public const int TAG_CATE_COLLEC_STAR_THREE_ICON = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneStarGlow3;
		/// <summary>
		/// The time bonus has two star constants, for the enum's BonStarGlow1 and BonStarGlow2.
		/// </summary>
		public const int TAG_CATE_COLLEC_TIME_BONUS_STAR_ONE_ICON = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneBonStarGlow1;
		public const int TAG_CATE_COLLEC_TIME_BONUS_STAR_TWO_ICON = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneBonStarGlow2;
		/// <summary>
		/// The time bonus coin and XP icons. Their texts follow the time bonus text below.
		/// </summary>
		public const int TAG_CATERING_COLLECTION_TIME_BONUS_COIN_ICON = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneBonCoinIcon;
		public const int TAG_CATERING_COLLECTION_TIME_BONUS_XP_ICON = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneBonXpIcon;
		public const int TAG_CATERING_COLLECTION_TIME_BONUS_TEXT = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneTimeBonText;
		public const int TAG_CATERING_COLLECTION_TIME_BONUS_COIN_TEXT = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneBonCoinText;
		public const int TAG_CATERING_COLLECTION_TIME_BONUS_XP_TEXT = (int)SCCateringCollectionSceneTags.eSCCateringCollectionSceneBonXpText;
	}
}
