namespace StarChef
{
	/// <summary>
	/// Post and gift codes, bot ids, scene tags and reward kinds.
	/// </summary>
	public class SCConstants
	{
		public const int SC_POST_GIFT_SENT = 1;
		public const int SC_POST_GIFT_ACCEPTED = 2;
		public const int SC_POST_CHEFCIRCLE_REQUEST = 1;
		public const int SC_POST_CHEFCIRCLE_CATER_REQUEST = 2;
		// Gift types numbered as SCSocialGiftType.
		public const int SC_POST_GIFT_GODEX_TYPE = (int)SCSocialGiftType.eSCSocialGiftTypeGoodies;
		public const int SC_POST_GIFT_CHEFHAT_TYPE = (int)SCSocialGiftType.eSCSocialGiftTypeChefHat;
		public const string BOT_ID_MATT = "matt";
		public const int DEFAULT_TAG_VALUE = 0;
		public const int GAME_SCENE_SC_TERRAIN = 94001;
		public const int GAME_SCENE_SC_CHARACTER = 94002;
		public const string SFX_SCREECH = "sfx_screech";

		/// <summary>
		/// Reward kinds of special rewards, from 1.
		/// </summary>
		public enum RewardType
		{
			CASH = 1,
			COINS = 2,
			GOODIES = 3,
			XP = 4
		}

		/// <summary>
		/// Tags of the reward and five-star dialogs.
		/// </summary>
		public enum UITag
		{
			TAG_FIVE_STAR_STATUS_OK_BUTTON = 94101,
			TAG_FIVE_STAR_STATUS_TEXT_1 = 94102,
			TAG_FIVE_STAR_STATUS_TEXT_2 = 94103,
			TAG_FIVE_STAR_STATUS_TEXT_3 = 94104,
			TAG_GIFT_FOR_YOU_TEXT = 94105,
			TAG_REWARD_AMOUNT_TEXT = 94106,
			TAG_REWARD_BG_GLOW = 94107,
			TAG_REWARD_CHEF_CAMERA = 94108,
			TAG_REWARD_CLAIM_TEXT = 94109,
			TAG_REWARD_DESCRIPTION_TEXT = 94110,
			TAG_REWARD_HEADER_TEXT = 94111,
			TAG_REWARD_ICON_IMAGE = 94112,
			TAG_REWARD_SPARK = 94113,
			TAG_REWARD_SPARK_1 = 94114,
			TAG_REWARD_SPARK_2 = 94115,
			TAG_REWARD_SPARK_3 = 94116,
			TAG_SPECIAL_REWARD_CLAIM_BUTTON = 94117,
			TAG_SPECIAL_REWARD_OK_BUTTON = 94118,
			TAG_TOP_MENU_TABS = 94119
		}
	}
}
