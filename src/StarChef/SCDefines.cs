namespace StarChef
{
	/// <summary>
	/// Shared numbers: view tags, storage sub types and video ad kinds.
	/// </summary>
	public class SCDefines
	{
		// Storage sub types (SCStorageSubTypes values): hold is the wooden cabinet (farm items), the
		// steam table (SST) the recipes' storage, the pantry that the serving counter is.
		public const int SC_PROP_SUB_TYPE_HOLD = (int)SCStorageSubTypes.eSCStorageTypeWoodenCabinet;
		public const int SC_PROP_SUB_TYPE_REFRIGERATOR = (int)SCStorageSubTypes.eSCStorageTypeRefrigerator;
		public const int SC_PROP_SUB_TYPE_SST = (int)SCStorageSubTypes.eSCStorageTypePantry;

		// Which video ad network a video ad dialog offers.
		public const int SC_VIDEO_AD_TOUCH_TYPE_NONE = 0;
		public const int SC_VIDEO_AD_TOUCH_TYPE_SUPERSONIC = 1;
		public const int SC_VIDEO_AD_TOUCH_TYPE_TAPJOY = 2;
		public const int VIDEO_AD_PLACEMENT_SUPERSONIC = 1;
		public const int SC_TOTAL_STAR_BADGE_GLOW_COUNT = 5;

		// View tags; a glow count of tags follows SC_STAR_BADGE_GLOW_START_ID.
		public const int DIALOG_CLOSE_BUTTON = 91001;
		public const int SC_STAR_BADGE_GLOW_START_ID = 91002;
		public const int SC_STAR_BADGE_TEXT_ID = 91012;
		public const int SC_STAR_COIN_UP_ITEM_GLOW_TAG = 91013;
		public const int SC_STAR_COIN_UP_ITEM_TAG = 91014;
		public const int SC_STAR_FAB_UP_ITEM_GLOW_TAG = 91015;
		public const int SC_STAR_FAB_UP_ITEM_TAG = 91016;
		public const int SC_STAR_UP_DESC_ID = 91017;
		public const int SC_STAR_UP_FAB_UNLOCKED_DESC_ID = 91018;
		public const int SC_STAR_UP_HEADER_ID = 91019;
		public const int SC_STAR_UP_UNLOCKED_DESC_ID = 91020;
		public const int SC_STAR_UP_UNLOCKED_NAME_ID = 91021;
		public const int SC_STORAGE_FULL_CANCEL_BUTTON_TAG = 91022;
		public const int SC_STORAGE_FULL_DIALOG_DESC_ID = 91023;
		public const int SC_STORAGE_FULL_DIALOG_DESC_ID_FRIEND = 91024;
		public const int SC_STORAGE_FULL_DIALOG_HEADER_ID = 91025;
		public const int SC_STORAGE_FULL_DIALOG_OK_ID = 91026;
		public const int SC_STORAGE_FULL_OK_BUTTON_TAG = 91027;
		public const int SC_STORAGE_IMAGE_TAG = 91028;
		public const int STAR_UP_BG_ID = 91029;
		public const int STAR_UP_PASSIVE_BUTTON_TAG = 91030;
		public const int STAR_UP_STAR_BADGE_ICON_TAG = 91031;
		public const int STAR_UP_STAR_BADGE_TAG = 91032;
		public const int STAR_UP_STAR_RIBBON_TAG = 91033;
		public const int STAR_UP_UNLOCK_ITEM_GLOW_TAG = 91034;
		public const int STAR_UP_UNLOCK_ITEM_TAG = 91035;
		public const int VIDEO_AD_BEGIN_CANCEL_BUTTON_TAG = 91036;
		public const int VIDEO_AD_BEGIN_COINS_IMAGE_TAG = 91037;
		public const int VIDEO_AD_BEGIN_COINS_TAG = 91038;
		public const int VIDEO_AD_BEGIN_DESC_TAG = 91039;
		public const int VIDEO_AD_BEGIN_HEADER_TAG = 91040;
		public const int VIDEO_AD_BEGIN_PLAY_BUTTON_TAG = 91041;
		public const int VIDEO_AD_BEGIN_PLAY_TAG = 91042;
		public const int VIDEO_AD_BEGIN_STAR_ICON_ANIM = 91043;

		/// <summary>
		/// Tags of the chef store, chef name and completion views. The chef name dialog's buttons
		/// and name field take the tags the user interface scene routes to it (5918, 5919, 6917).
		/// </summary>
		public enum Tags
		{
			kChefStore_SalePointView = 92001,
			kChefStore_Scene = 92002,
			kChefsName_BackButton = 5918,
			kChefsName_DoneButton = 5919,
			kChefsName_DoneButton_Text = 92005,
			kChefsName_HeaderText = 92006,
			kChefsName_NameField = 6917,
			kCompleted_ItemContainer = 92008,
			kCompleted_ItemCountText = 92009,
			kCompleted_ItemPopup_BG = 92010,
			kCompleted_ItemPopup_Flair = 92011,
			kRemoveItem_BackButton = 92012,
			kRemoveItem_HeaderText = 92013,
			kRemoveItem_ItemContainer = 92014,
			kRemoveItem_ItemCountText = 92015,
			kRemoveItem_ItemPriceText = 92016,
			kRemoveItem_RemoveButton = 92017,
			kRemoveItem_RemoveButtonText = 92018,
			kRemoveItem_WarningText = 92019,
			kSCDialog_BG = 92020,
			kScreenCounterWineCounterUIScene_Tag = 92021
		}
	}
}
