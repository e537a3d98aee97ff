/*
 * Holds the game's shared settings as static and const members: server and external link strings,
 * service keys, ad level bands, colors, map positions, walk speeds, font names and sizes, asset
 * paths, level thresholds, UI tags, entity ids and a few small enums. Callers read the values by
 * name, so the class needs no instance. Colors, points and the icon size are built once through
 * Neuron.CGeometry factory calls when the type is first initialized, and apart from those calls
 * nothing here runs logic. Public static fields without const or readonly can be reassigned at
 * runtime, and reads after the assignment see the new value.
 */
namespace StarChef
{
	public class SCDefaults
	{

		/// <summary>
		/// Being const, this value is copied into each using assembly at compile time, so changing
		/// it needs those callers rebuilt. Unlike the static level fields further down, it cannot
		/// be changed at runtime.
		/// </summary>
		public const int SC_LEVEL_TO_SHOW_CHEF_STORE = 9;
		public const int SC_LEVEL_TO_SHOW_SINGER_STAGE = 10;

		/// <summary>
		/// The constructor is empty; since every member is static or const, an instance holds no
		/// state of its own.
		/// </summary>
		public SCDefaults ()
		{

		}

		// Base services urls
		public static string SC_MAP_NAME = "assets/maps/final_terrain_level.json";
		public static string SC_POLICY_URL = "http://www.studio.example/privacypolicy.html";
		public static string SC_MORE_GAMES = "http://www.studio.example/#project";
		/// <summary>
		/// The dev, staging and two live endpoints sit side by side here; SC_SERVER_URL below is
		/// the field that picks one of them.
		/// </summary>
		public static string SC_DEV_SERVER_URL = "http://dev.partner.example/gusteau/clientside_php/common.php";
		public static string SC_STAGE_SERVER_URL = "http://staging.studio-mobi.example/Gusteau/clientside_php/common.php";
		public static string SC_LIVE_SERVER_URL = "https://gusteau.studio-mobi.example/clientside_php/common.php";
		public static string SC_LIVE_SERVER_URL_LB = "http://gusteaulb.studio-mobi.example/clientside_php/common.php";

		/// <summary>
		/// Static field initializers run in textual order, so this field takes the live string
		/// already assigned above. It copies that reference, so reassigning SC_LIVE_SERVER_URL
		/// later leaves this field unchanged; switching servers at runtime means assigning
		/// SC_SERVER_URL itself.
		/// </summary>
		public static string SC_SERVER_URL = SC_LIVE_SERVER_URL;

		// Base service addresses
		public static string SC_DEV_SERVER_ADDR = "dev.partner.example";
		/// <summary>
		/// Each host name here repeats the host inside the matching URL above, so changing a server
		/// means changing both fields in step.
		/// </summary>
		public static string SC_STAGE_SERVER_ADDR = "staging.studio-mobi.example";
		public static string SC_LIVE_SERVER_ADDR = "gusteau.studio-mobi.example";


		// External Link
		public static string SC_ANDROID_APP_LINK = "https://play.google.com/store/apps/details?id=com.examplestudio.starchef_android";
		public static string SC_FB_APP_PAGE_LINK = "fb://profile/000000000000000";
		public static string SC_FB_LIKE_LINK = "http://links.example/starchef2fb";
		public static string SC_TWITTER_APP_PAGE_LINK = "twitter://user?screen_name=examplegamepage";
		public static string SC_TWITTER_PAGE_LINK = "https://twitter.com/examplegamepage";
		public static string SC_YOUTUBE_PAGE_LINK = "https://www.youtube.com/channel/YOUR_CHANNEL_ID";
		public static string SC_YOUTUBE_APP_PAGE_LINK = "youtube://www.youtube.com/channel/YOUR_CHANNEL_ID";
		public static string SC_INSTAGRAM_PAGE_LINK = "https://instagram.com/examplegamepage/";
		public static string SC_INSTAGRAM_APP_PAGE_LINK = "instagram://user?username=examplegamepage";
		/// <summary>
		/// The test and live keys sit side by side, and nothing in this class chooses between them.
		/// </summary>
		public static string kFLurryTestKey = "YOUR_FLURRY_TEST_KEY";
		public static string kFlurryLiveKey = "YOUR_FLURRY_LIVE_KEY";
		public static string kSuperSonicAppKey = "YOUR_SUPERSONIC_APP_KEY";
		public static string kSuperSonicUserID = "supersonic";

		public static string kChartboostAppId = "YOUR_CHARTBOOST_APP_ID";
		public static string kChartboostSecret = "YOUR_CHARTBOOST_SECRET";
		//Facebook Dependancy
		public static string FACEBOOK_ID_STAR_CHEF = "YOUR_FACEBOOK_APP_ID";

		//Tapjoy
		public static string kChartboostLocation1 = "Level16-25";
		/// <summary>
		/// The upper ends in these location names match the three stage bounds below (25, 35, 45),
		/// and the fourth name covers levels above 45; the bounds and the names have to change
		/// together to stay in step.
		/// </summary>
		public static string kChartboostLocation2 = "Level26-35";
		public static string kChartboostLocation3 = "Level36-45";
		public static string kChartboostLocation4 = "Level46-Above";
		public static int kChartboostLevelStage1 = 25;
		public static int kChartboostLevelStage2 = 35;
		public static int kChartboostLevelStage3 = 45;
		/// <summary>
		/// These repeat the 25, 35 and 45 bounds of the kChartboostLevelStage fields but are
		/// separate fields, so editing one set does not move the other.
		/// </summary>
		public static int kTapjoyFullscreenAdLevelStage1 = 25;
		public static int kTapjoyFullscreenAdLevelStage2 = 35;
		public static int kTapjoyFullscreenAdLevelStage3 = 45;
		public static string kTapjoyFullscreenAdEvent1 = "fullscreen_ad";
		/// <summary>
		/// The four values name the same level bands as the four kChartboostLocation strings, in
		/// the same order.
		/// </summary>
		public static string kTapjoyFullscreenAdValue1 = "level_16_25";
		public static string kTapjoyFullscreenAdValue2 = "level_26_35";
		public static string kTapjoyFullscreenAdValue3 = "level_36_45";
		public static string kTapjoyFullscreenAdValue4 = "level_46_above";

		/// <summary>
		/// The colors in this block use components from 0 to 1 in red, green, blue, alpha order;
		/// white is all four at 1, and clear has every component, alpha included, at 0.
		/// </summary>
		public static readonly Neuron.CRect SC_WHITE_COLOR =
			Neuron.CGeometry.CRectMake (1, 1, 1, 1);

		public static readonly Neuron.CRect SC_CLEAR_COLOR =
			Neuron.CGeometry.CRectMake (0, 0, 0, 0);

		public static readonly Neuron.CRect SC_RED_COLOR =
			Neuron.CGeometry.CRectMake (1, 0, 0, 1);

		public static readonly Neuron.CRect SC_LIGHT_RED_COLOR =
			Neuron.CGeometry.CRectMake (0.6f, 0, 0, 1);

		public static readonly Neuron.CRect SC_GREEN_COLOR =
			Neuron.CGeometry.CRectMake (0, 0.1f, 0, 1);

		/// <summary>
		/// The value is a 0.3 grey rather than all zeros; SC_TRANS_BLACK_COLOR below is the one
		/// whose color components are 0.
		/// </summary>
		public static readonly Neuron.CRect SC_BLACK_COLOR =
			Neuron.CGeometry.CRectMake (0.3f, 0.3f, 0.3f, 1);

		/// <summary>
		/// The _LT variants drop alpha to 0.6, against 1 for the plain red and green above.
		/// </summary>
		public static readonly Neuron.CRect SC_RED_LT_COLOR =
			Neuron.CGeometry.CRectMake (0.7f, 0, 0, 0.6f);

		public static readonly Neuron.CRect SC_GREEN_LT_COLOR =
			Neuron.CGeometry.CRectMake (0, 0.7f, 0, 0.6f);

		public static readonly Neuron.CRect SC_TILE_MARK_COLOR =
			Neuron.CGeometry.CRectMake (0.24f, 0.57f, 0.1f, 1);

		public static readonly Neuron.CRect SC_FADED_COLOR =
			Neuron.CGeometry.CRectMake (0.1f, 0.1f, 0.1f, 0.9f);

		public static readonly Neuron.CRect SC_LIGHT_FADED_COLOR =
			Neuron.CGeometry.CRectMake (0.5f, 0.5f, 0.5f, 1.0f);

		public static readonly Neuron.CRect SC_TRANS_FADED_COLOR =
			Neuron.CGeometry.CRectMake (0.1f, 0.1f, 0.1f, 0.7f);

		public static readonly Neuron.CRect SC_TRANS_BLACK_COLOR =
			Neuron.CGeometry.CRectMake (0, 0, 0, 0.7f);

		public static readonly Neuron.CRect SC_LIGHT_YELLOW_COLOR =
			Neuron.CGeometry.CRectMake (1.0f, 1.0f, 0, 0.6f);

		public static readonly Neuron.CRect SC_YELLOW_COLOR =
			Neuron.CGeometry.CRectMake (1.0f, 1.0f, 0, 0.9f);

		public static readonly Neuron.CRect SC_TRANS_DARK_COLOR =
			Neuron.CGeometry.CRectMake (0, 0, 0, 0.9f);

		public static readonly Neuron.CRect SC_LIGHT_CREAM_COLOR =
			Neuron.CGeometry.CRectMake (1, 0.95f, 0.77f, 1);

		/// <summary>
		/// The two night yellows repeat the yellows above with 0.41 in place of 1 for red and
		/// green, and keep the same alphas of 0.6 and 0.9.
		/// </summary>
		public readonly static Neuron.CRect SC_NIGHT_LIGHT_YELLOW_COLOR =
			Neuron.CGeometry.CRectMake (0.41f, 0.41f, 0, 0.6f);

		public readonly static Neuron.CRect SC_NIGHT_YELLOW_COLOR =
			Neuron.CGeometry.CRectMake (0.41f, 0.41f, 0, 0.9f);

		/// <summary>
		/// From here the UI font colors switch to components from 0 to 255 with alpha 255. They
		/// must not be mixed with the 0 to 1 colors above without dividing by 255; for example, 136
		/// becomes about 0.533.
		/// </summary>
		public readonly static Neuron.CRect SC_UI_ITEM_NAME_FONT_COLOR =
			Neuron.CGeometry.CRectMake (255, 255, 255, 255);


		public readonly static Neuron.CRect SC_UI_ITEM_COST_FONT_COLOR =
			Neuron.CGeometry.CRectMake (255, 255, 255, 255);


		public readonly static Neuron.CRect SC_UI_ITEM_DESC_FONT_COLOR =
			Neuron.CGeometry.CRectMake (136, 94, 56, 255);


		public readonly static Neuron.CRect SC_UI_ITEM_COUNT_FONT_COLOR =
			Neuron.CGeometry.CRectMake (255, 255, 255, 255);


		public readonly static Neuron.CRect SC_UI_BTN_TEXT_FONT_COLOR =
			Neuron.CGeometry.CRectMake (102, 43, 10, 255);

		public readonly static Neuron.CRect SC_UI_RED_TEXT_FONT_COLOR =
			Neuron.CGeometry.CRectMake (255, 16, 16, 255);

		public readonly static Neuron.CRect SC_UI_GREEN_TEXT_FONT_COLOR =
			Neuron.CGeometry.CRectMake (16, 255, 16, 255);

		/// <summary>
		/// This has the same value as SC_UI_BTN_TEXT_FONT_COLOR, but as a separate field it can
		/// change without affecting the button color.
		/// </summary>
		public readonly static Neuron.CRect SC_UI_BROWN_TEXT_FONT_COLOR =
			Neuron.CGeometry.CRectMake (102, 43, 10, 255);

		public readonly static Neuron.CRect SC_UI_BLACK_TEXT_FONT_COLOR =
			Neuron.CGeometry.CRectMake (50, 50, 50, 255);

		public readonly static Neuron.CRect SC_UI_WHITE_TEXT_FONT_COLOR =
			Neuron.CGeometry.CRectMake (255, 255, 255, 255);

		public readonly static Neuron.CRect SC_UI_GREY_TEXT_FONT_COLOR =
			Neuron.CGeometry.CRectMake (128, 128, 128, 255);

		public readonly static Neuron.CRect SC_UI_YELLOW_TEXT_FONT_COLOR =
			Neuron.CGeometry.CRectMake (255, 227, 108, 255);

		public readonly static Neuron.CRect SC_UI_BLUE_TEXT_FONT_COLOR =
			Neuron.CGeometry.CRectMake (33, 139, 195, 255);

		public readonly static Neuron.CRect SC_UI_ORENGE_TEXT_FONT_COLOR =
			Neuron.CGeometry.CRectMake (235, 96, 128, 255);


		/// <summary>
		/// This point shares y 140 with SC_CUSTOMER_SPAWN_POINT, and its x is 50 less (96 minus
		/// 46).
		/// </summary>
		public  static readonly Neuron.CPoint  SC_CUSTOMER_SPAWN_POINT_DIST =
			Neuron.CGeometry.CPointMake (46f, 140);

		public  static readonly Neuron.CPoint  SC_CUSTOMER_SPAWN_POINT =
			Neuron.CGeometry.CPointMake (96.0f, 140);

		/// <summary>
		/// The tutorial spawn point has the same coordinates as the normal spawn point, yet each
		/// can move on its own.
		/// </summary>
		public  static readonly Neuron.CPoint  SC_CUSTOMER_TUT_SPAWN_POINT =
			Neuron.CGeometry.CPointMake (96.0f, 140);

		/// <summary>
		/// The end point differs from the spawn point only in y, which is 14 lower (140 to 126).
		/// </summary>
		public static readonly Neuron.CPoint SC_CUSTOMER_END_POINT =
			Neuron.CGeometry.CPointMake (96.0f, 126.0f);
			
		public static readonly Neuron.CPoint SC_CUSTOMER_TUT_CLOSE_SPAWN_POINT =
			Neuron.CGeometry.CPointMake (104.0f, 136.0f);
			

		public static readonly Neuron.CPoint SC_GARDEN_CUSTOMER_SPAWN_POINT =
			Neuron.CGeometry.CPointMake (226.0f, 180.0f);


		/// <summary>
		/// The garden spawn and end points are the same coordinates, (226, 180).
		/// </summary>
		public static readonly Neuron.CPoint  SC_GARDEN_CUSTOMER_END_POINT =
			Neuron.CGeometry.CPointMake (226.0f, 180.0f);


		/// <summary>
		/// SC_STORATE_POSITION and SC_DISHES_POSITION both hold (114, 125), and the garden pair
		/// below both hold (161, 130).
		/// </summary>
		public  static readonly Neuron.CPoint  SC_STORATE_POSITION =
			Neuron.CGeometry.CPointMake (114.0f, 125.0f);

		public  static readonly Neuron.CPoint  SC_OR_WHEEL_POSITION =
			Neuron.CGeometry.CPointMake (105.0f, 119.0f);

		public  static readonly Neuron.CPoint  SC_DISHES_POSITION =
			Neuron.CGeometry.CPointMake (114.0f, 125.0f);

		/// <summary>
		/// Most waiter positions share y 130; the tutorial serve (134) and ticket (121) points and
		/// SC_WAITER_GR_DEFAULT_POS (129) are the exceptions.
		/// </summary>
		public  static readonly Neuron.CPoint  SC_WAITER_DEFAULT_POS =
			Neuron.CGeometry.CPointMake (110.0f, 130f);

		public  static readonly Neuron.CPoint  SC_WAITER_DEFAULT_POS_TUT =
			Neuron.CGeometry.CPointMake (112.0f, 130.0f);

		public  static readonly Neuron.CPoint  SC_WAITER_DEFAULT_POS1 =
			Neuron.CGeometry.CPointMake (131.0f, 130.0f);

		public static readonly Neuron.CPoint  SC_WAITER_DEFAULT_TUT_SERVE_POS =
			Neuron.CGeometry.CPointMake (113.0f, 134.0f);

		public static readonly Neuron.CPoint SC_WAITER_DEFAULT_TUT_TICKET_POS =
			Neuron.CGeometry.CPointMake (109.0f, 121.0f);

		public static readonly Neuron.CPoint  SC_WAITER_GR_DEFAULT_POS =
			Neuron.CGeometry.CPointMake (167.0f, 129.0f);


		public static readonly Neuron.CPoint SC_WAITER_3_DEFAULT_POS1 =
			Neuron.CGeometry.CPointMake (151.0f, 130.0f);
		public static  readonly  Neuron.CPoint SC_WAITER_3_DEFAULT_POS2 =
			Neuron.CGeometry.CPointMake (133f, 130);

		public readonly static Neuron.CPoint  SC_GARDENER_DEFAULT_POS =
			Neuron.CGeometry.CPointMake (118.0f, 66.0f);

		public readonly static Neuron.CPoint SC_GARDENER_2_DEFAULT_POS =
			Neuron.CGeometry.CPointMake (182.0f, 66.0f);


		public readonly static Neuron.CPoint SC_GARDEN_STORAGE_POSITION =
			Neuron.CGeometry.CPointMake (161.0f, 130.0f);

		public readonly static Neuron.CPoint SC_GARDEN_DISHES_POSITION =
			Neuron.CGeometry.CPointMake (161.0f, 130.0f);

		/// <summary>
		/// The three delivery positions step from y 35 through 64 to 70 while x narrows from 154 to
		/// 145.
		/// </summary>
		public readonly static Neuron.CPoint SC_DELIVERY_GUY_SOURCE_POSITION =
			Neuron.CGeometry.CPointMake (154.0f, 35.0f);

		public readonly static Neuron.CPoint SC_DELIVERY_GUY_TEMP_SRC_POSITION =
			Neuron.CGeometry.CPointMake (148.0f, 64.0f);

		public readonly static Neuron.CPoint SC_DELIVERY_GUY_DEST_POSITION =
			Neuron.CGeometry.CPointMake (145.0f, 70.0f);

		public readonly static Neuron.CPoint SC_CATERER_SOURCE_POSITION =
			Neuron.CGeometry.CPointMake (175.0f, 85.0f);

		public readonly static Neuron.CPoint SC_DAILY_LOGIN_BOX_POSITION =
			Neuron.CGeometry.CPointMake (73.0f, 149.0f);

		public readonly static Neuron.CPoint SC_VIDEO_AD_OBJECT_POSITION =
			Neuron.CGeometry.CPointMake (84.0f, 117.0f);

		public readonly static Neuron.CPoint SC_STORAGE_REFRIG_POS =
			Neuron.CGeometry.CPointMake (106.0f, 88.0f);

		public readonly static Neuron.CPoint SC_STORAGE_RECIPE_POS =
			Neuron.CGeometry.CPointMake (106.0f, 102.0f);

		public readonly static Neuron.CPoint SC_STORAGE_WODRAK_POS =
			Neuron.CGeometry.CPointMake (115.0f, 89.0f);

		public readonly static Neuron.CPoint SC_CHOPING_TABLE_POS =
			Neuron.CGeometry.CPointMake (113.0f, 96.0f);

		public readonly static Neuron.CPoint SC_DISH_WASHER_POS =
			Neuron.CGeometry.CPointMake (105.0f, 95.0f);

		public readonly static Neuron.CPoint SC_SINGER_STAGE_POS =
			Neuron.CGeometry.CPointMake (105.0f, 146.0f);

		public readonly static Neuron.CPoint SC_MENU_STAND_POS =
			Neuron.CGeometry.CPointMake (115.0f, 130.0f);

		public readonly static Neuron.CPoint SC_WINE_COUNTER_POS =
			Neuron.CGeometry.CPointMake (105.0f, 168.0f);


		public readonly static Neuron.CSize SC_NEW_ICON_SIZE =
			Neuron.CGeometry.CSizeMake (84f, 52.8f);

		/// <summary>
		/// The high customer speed is 25 times the normal one (2500 / 100), and the waiter's 80 is
		/// 0.8 of the normal customer speed.
		/// </summary>
		public static int  SC_CUSTOMER_WALK_SPEED_HIGH = 2500;
		public static int  SC_CUSTOMER_WALK_SPEED = 100;
		public static int  SC_WAITER_WALK_SPEED = 80;

		public static float  SC_BOTTOM_PANEL_ANIM_DURATION = 0.42f;

		public static float  SC_FRIEND_GIFT_REFRESH_DURATION = 5f;

		public readonly static string  SC_UI_ITEM_NAME_FONT_NAME = "MarkerFelt-Wide";


		public readonly static string  SC_UI_ITEM_COST_FONT_NAME = "MarkerFelt-Wide";


		public readonly static string SC_UI_ITEM_DESC_FONT_NAME = "MarkerFelt-Wide";


		/// <summary>
		/// Only the count font uses Futura-Medium; the other item and button fonts in this group
		/// share MarkerFelt-Wide.
		/// </summary>
		public readonly static string  SC_UI_ITEM_COUNT_FONT_NAME = "Futura-Medium";


		public readonly static string  SC_UI_BTN_TEXT_FONT_NAME = "MarkerFelt-Wide";

		public readonly static string  SC_UI_RECIPE_TEXT_FONT_NAME = "MarkerFelt-Wide";

		public readonly static string  SC_UI_INGREDIENT_TEXT_FONT_NAME = "Vardana";

		public readonly static string  SC_UI_HUD_ITEM_FONT_NAME = "MarkerFelt-Wide";

		public readonly static string  SC_IN_APP_PRICE_FONT_NAME = "Helvetica-Bold";


		/// <summary>
		/// The font sizes are readonly static rather than const, so they are read at runtime and
		/// cannot appear where C# needs a constant, such as a switch case or an attribute argument.
		/// </summary>
		public readonly static uint  SC_UI_FONT_SIZE_12 = 12;


		public readonly static uint SC_UI_FONT_SIZE_14 = 14;


		public readonly static uint  SC_UI_FONT_SIZE_16 = 16;


		public readonly static uint SC_UI_FONT_SIZE_18 = 18;

		public readonly static uint SC_UI_FONT_SIZE_20 = 20;


		public readonly static uint SC_UI_FONT_SIZE_22 = 22;


		public readonly static uint SC_UI_FONT_SIZE_24 = 24;

		public readonly static uint SC_UI_FONT_SIZE_26 = 26;

		public readonly static uint SC_UI_FONT_SIZE_28 = 28;

		public readonly static uint SC_UI_FONT_SIZE_30 = 30;


		public static string  kSCImagePath = "assets/images";

		public static string kSCSchemaPath = "assets/schemas";


		public static string kSCAnimationPath = "assets/animations";

		public static string kSCGameCenterIconImage = "play_game_n.png";

		public static string kSCGCFriendsIconImage = "gp_list_icon.png";

		public static float kTileMapTileScale = 1f;

		/// <summary>
		/// Its x is 0 and its y is about 0.069, so the offset it carries is vertical only.
		/// </summary>
		public readonly static  Neuron.CPoint kTopMenuBtnPressedOffsetScale =
				Neuron.CGeometry.CPointMake (0f, 0.06904762f);

		/// <summary>
		/// Unlike the const levels at the top, these are mutable static ints. Several share a
		/// level: bot info and social both use 5, while Game Center login, the gift dialog and
		/// hiding the help dialog all use 6.
		/// </summary>
		public static int SC_STAR_ZERO_GOAL_INTRO = 3;
		public static int SC_GAME_CENTER_LOGIN_LEVEL = 6;
		public static int SC_LEVEL_TO_SHOW_REMOTE_NOTIF = 9;
		public static int SC_LEVEL_TO_SETUP_BOT_INFO = 5;
		public static int SC_LEVEL_TO_UNLOCK_SOCIAL = 5;
		public static int SC_LEVEL_TO_SHOW_GIFT_DIALOG = 6;
		public static int SC_LEVEL_TO_HIDE_HELP_DIALOG = 6;
		/// <summary>
		/// Each tag group counts up by one from its own base: object tags run from 11201 to 11204
		/// and recipe tags from 17201 to 17202.
		/// </summary>
		public static int SC_OBJECT_BASE_ELE_TAG = 11201;
		public static int SC_OBJECT_ITEM_ELE_TAG = 11202;
		public static int SC_OBJECT_ITEM_SUB_TAG = 11203;
		public static int SC_OBJECT_BUILD_ELE_TAG = 11204;
		public static int SC_RECIPE_BASE_ELE_TAG = 17201;
		public static int SC_RECIPE_IMAGE_ELE_TAG = 17202;
		/// <summary>
		/// The three indicator tags are consecutive, from 95455 to 95457.
		/// </summary>
		public static int SC_WATERING_INDICATOR_TAG = 95455;
		public static int SC_HELP_INDICATOR_TAG = 95456;
		public static int SC_HELPER_INDICATOR_TAG = 95457;
		public static int SC_LIKE_TROPHY_TAP_ANIM_TAG = 10000;

		//Extra color tone 
		public readonly static Neuron.CRect  SC_NIGHT_MODE_ACTOR_OBJECT_MIX_COLOR =
				Neuron.CGeometry.CRectMake (0.9f, 0.9f, 0.92f, 1);

		/// <summary>
		/// Each night tone has alpha 1 and equal red and green, with blue equal or slightly higher.
		/// Outside objects are the lowest at 0.39, and actor objects and the parking booth are the
		/// highest at 0.9.
		/// </summary>
		public readonly static Neuron.CRect SC_NIGHT_MODE_APPLIANCE_OBJECT_MIX_COLOR =
				Neuron.CGeometry.CRectMake (0.75f, 0.75f, 0.79f, 1);

		public readonly static Neuron.CRect  SC_NIGHT_MODE_BACKYARD_OBJECT_MIX_COLOR =
				Neuron.CGeometry.CRectMake (0.73f, 0.73f, 0.8f, 1);

		public readonly static Neuron.CRect  SC_NIGHT_MODE_CHAIR_OBJECT_MIX_COLOR =
				Neuron.CGeometry.CRectMake (0.65f, 0.65f, 0.7f, 1);

		public readonly static Neuron.CRect  SC_NIGHT_MODE_DECORATIVE_OBJECT_MIX_COLOR =
				Neuron.CGeometry.CRectMake (0.65f, 0.65f, 0.68f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_DELIVERY_GUY_OBJECT_MIX_COLOR =
				Neuron.CGeometry.CRectMake (0.8f, 0.8f, 0.8f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_FLOOR_DECOR_OBJECT_MIX_COLOR = 
				Neuron.CGeometry.CRectMake (0.67f, 0.67f, 0.7f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_FLOOR_OBJECT_MIX_COLOR =
				Neuron.CGeometry.CRectMake (0.595f, 0.595f, 0.635f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_FOOD_TRUCK_OBJECT_MIX_COLOR = 
				Neuron.CGeometry.CRectMake (0.65f, 0.65f, 0.68f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_INSIDE_OBJECT_MIX_COLOR = 
				Neuron.CGeometry.CRectMake (0.65f, 0.65f, 0.67f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_OUTSIDE_OBJECT_MIX_COLOR = 
				Neuron.CGeometry.CRectMake (0.39f, 0.39f, 0.44f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_OUTSIDE_TRAFFIC_OBJECT_MIX_COLOR = 
				Neuron.CGeometry.CRectMake (0.45f, 0.45f, 0.47f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_PARKING_BOOTH_OBJECT_MIX_COLOR = 
				Neuron.CGeometry.CRectMake (0.9f, 0.9f, 0.95f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_PARKING_LOT_OBJECT_MIX_COLOR = 
				Neuron.CGeometry.CRectMake (0.45f, 0.45f, 0.49f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_PLOT_CONSTRUCTION_OBJECT_MIX_COLOR = 
				Neuron.CGeometry.CRectMake (0.68f, 0.68f, 0.73f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_SPECIAL_OBJECT_MIX_COLOR = 
				Neuron.CGeometry.CRectMake (0.7f, 0.7f, 0.75f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_STORAGE_OBJECT_MIX_COLOR = 
				Neuron.CGeometry.CRectMake (0.7f, 0.7f, 0.74f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_TABLE_OBJECT_MIX_COLOR = 
				Neuron.CGeometry.CRectMake (0.7f, 0.7f, 0.75f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_WALL_OBJECT_MIX_COLOR = 
				Neuron.CGeometry.CRectMake (0.65f, 0.65f, 0.69f, 1);

		public readonly static Neuron.CRect SC_NIGHT_MODE_WALL_DECOR_OBJECT_MIX_COLOR = 
				Neuron.CGeometry.CRectMake (0.68f, 0.68f, 0.72f, 1);

		// Label colors
		public readonly static Neuron.CRect SC_UI_LIGHT_GREEN_TEXT_FONT_COLOR =
				Neuron.CGeometry.CRectMake (27, 193, 27, 255);


		/// <summary>
		/// The calendar fill colors are 0 to 255 values divided by 255 and written out in full; for
		/// example, 0.68235296 × 255 = 174 and 0.7254902 × 255 = 185.
		/// </summary>
		public readonly static Neuron.CRect SC_DAILY_CALENDAR_NORMAL_DISABLE =
				Neuron.CGeometry.CRectMake (0.68235296f, 0.7254902f, 0.7294118f, 1);


		public readonly static Neuron.CRect SC_DAILY_CALENDAR_NORMAL_ACTIVE =
				Neuron.CGeometry.CRectMake (0.36078432f, 1, 1, 1);


		public readonly static Neuron.CRect SC_DAILY_CALENDAR_DATEBLOCK_OULINE =
				Neuron.CGeometry.CRectMake (0.19215687f, 0.40392157f, 0.40392157f, 1);


		public readonly static Neuron.CRect SC_DAILY_CALENDAR_NORMAL_LOCKED =
				Neuron.CGeometry.CRectMake (0.7372549f, 0.9137255f, 0.93333334f, 1);


		public readonly static Neuron.CRect SC_DAILY_CALENDAR_SPECIAL_ACTIVE = 
				Neuron.CGeometry.CRectMake (0.99607843f, 0.85882354f, 0.21568628f, 1);


		public readonly static Neuron.CRect SC_DAILY_CALENDAR_SPECIAL_LOCKED =
				Neuron.CGeometry.CRectMake (0.90588236f, 0.73333335f, 0.31764707f, 1);


		public  static readonly Neuron.CRect SC_DAILY_CALENDAR_NORMAL_HIGHLIGHT =
				Neuron.CGeometry.CRectMake (0.78431374f, 1, 1, 1);


		public readonly static Neuron.CRect SC_DAILY_CALENDAR_NORMAL_PATCH =
				Neuron.CGeometry.CRectMake (0.6784314f, 0.98039216f, 1, 1);

		public readonly static Neuron.CRect SC_DAILY_CALENDAR_SPECIAL_PATCH =
				Neuron.CGeometry.CRectMake (0.8627451f, 0.6f, 0.3529412f, 1);


		/// <summary>
		/// The _TXT calendar colors keep the 0 to 255 form directly, unlike the divided fill colors
		/// above.
		/// </summary>
		public readonly static Neuron.CRect SC_DAILY_CALENDAR_NORMAL_DISABLE_TXT =
				Neuron.CGeometry.CRectMake (209, 220, 221, 255);


		public readonly static Neuron.CRect SC_DAILY_CALENDAR_NORMAL_ACTIVE_TXT =
				Neuron.CGeometry.CRectMake (28, 76, 82, 255);


		public readonly static Neuron.CRect SC_DAILY_CALENDAR_NORMAL_LOCKED_TXT =
				Neuron.CGeometry.CRectMake (55, 104, 110, 255);


		public readonly static Neuron.CRect SC_DAILY_CALENDAR_SPECIAL_ACTIVE_TXT =
				Neuron.CGeometry.CRectMake (117, 92, 17, 255);

		public readonly static Neuron.CRect SC_DAILY_CALENDAR_SPECIAL_LOCKED_TXT =
				Neuron.CGeometry.CRectMake (100, 79, 15, 255);


		// Label Values
		public static float SC_COMUNITY_LOAD_ANIM_STEP = 0.04166666f;//1.0f/24.0f



		public readonly static uint DELAYED_BACK_SWITCH_LIMIT = 60;

		// Tags of elements the tutorial highlights and of the food truck's ground ring.
		public const int FIRST_TIME_USER_EXPERIANCE_HIGHLIGHT_TAG = 96001;
		/// <summary>
		/// The ring tags continue from the highlight tag's 96001. The enums below take their own
		/// hundreds: 961xx for tutorial UI, 962xx for animations and 963xx for dialogs.
		/// </summary>
		public const int SC_EXPANDED_GROUNG_RING_TAG = 96002;
		public const int SC_NON_EXPANDED_GROUNG_RING_TAG = 96003;

		public const int SC_LEVEL_UP_SCENE_MAX_ITEMS_ALLOWED = 6;
		public const int SC_ORDER_NOW_LIST_ITEM_MINIMUM_TOTAL_GENERATED = 4;
		public const int SC_SPARKLE_ANIM_COUNT = 3;
		public const int SC_THREE = 3;
		public const double SC_ZERO_TIME = 0;

		// Special utility sub types (SCSpecialSubTypes), compared with GetEntitySubType.
		public const uint SC_WINE_COUNTER_ID = (uint)SCSpecialSubTypes.eSCSpecialTypeWineCounter;
		/// <summary>
		/// An enum member cast to uint is a constant expression, which lets these be const. If the
		/// enum member's value changes, these change at the next build.
		/// </summary>
		public const uint SC_SINGER_ID = (uint)SCSpecialSubTypes.eSCSpecialTypeStage;
		public const uint SC_PARK_ID = (uint)SCSpecialSubTypes.eSCSpecialTypeParkingLot;
		/// <summary>
		/// This one comes from SCGameEntitySubTypes rather than SCSpecialSubTypes like the three
		/// above, so it belongs to a different numbering.
		/// </summary>
		public const uint SC_SPONGECAKE_RECIPE_ENTITY_SUB_TYPE = (uint)SCGameEntitySubTypes.eSCGameEntitySubTypeDessert;

		// Entity ids: the thousands give the type (7 recipe, 3 decorative, 5 ingredient, 11 special).
		public const uint SC_TIP_RECIPE_ENTITY_ID = 7900;
		/// <summary>
		/// Under the thousands scheme above, 3901 to 3903 fall under 3, decorative, and 7900 falls
		/// under 7, recipe.
		/// </summary>
		public const uint SC_ORNAMENT_CHRISTMAS_ENTITY_ID = 3901;
		public const uint SC_ORNAMENT_CHRISTMAS_TREE_BAL1_ENTITY_ID = 3902;
		public const uint SC_ORNAMENT_CHRISTMAS_TREE_BAL2_ENTITY_ID = 3903;
		/// <summary>
		/// 5050 / 1000 gives 5, which makes this an ingredient id.
		/// </summary>
		public const uint SC_PRAWN_ITEM_ID = 5050;
		/// <summary>
		/// This id is taken from the SCGameEntityId enum, while the offer wall objective next to it
		/// is a literal number.
		/// </summary>
		public const uint SC_VIDEO_AD_OBJECTIVE_ID = (uint)SCGameEntityId.eSCGameEntityIdVideoAd;
		public const uint SC_OFFER_WALL_OBJECTIVE_ID = 10115;

		/// <summary>
		/// The catering areas (terrain groups 33 and 34, and a third), whose trucks drive the
		/// traffic region of the same id.
		/// </summary>
		public enum eSCTerrainRegionChoose
		{
			/// <summary>
			/// The values are the region ids themselves, so casting a member to int gives the id
			/// directly; for example, eSCTerrainRegionChoose2 gives 34.
			/// </summary>
			eSCTerrainRegionChoose1 = 33,
			eSCTerrainRegionChoose2 = 34,
			eSCTerrainRegionChoose3 = 35
		}

		/// <summary>
		/// Results of an order-now round.
		/// </summary>
		public enum OrderNowState
		{
			/// <summary>
			/// Since 1 is the only member, an unset OrderNowState field, which C# initializes to 0,
			/// matches no named state.
			/// </summary>
			ORDER_NOW_STATE_WIN_COMPLETE = 1
		}

		/// <summary>
		/// Tags of the elements the first-time tutorial points at.
		/// </summary>
		public enum SC_FTUE_UI_TAG
		{
			/// <summary>
			/// The tutorial tags are consecutive, from 96101 to 96104.
			/// </summary>
			SC_INSTANT_DELIVERY_TAG = 96101,
			MEGA_INSTANT_DELIVERY_TAG = 96102,
			SC_VENDING_MACHINE_DIALOG_TAG = 96103,
			SC_FTUE_DAILY_REWARD_MESSAGE = 96104
		}

		/// <summary>
		/// Tags of animations looked up again later.
		/// </summary>
		public enum SCAnimationTags
		{
			DLY_CAL_MYS_BOX_TUT_MOVE_TAG = 96201
		}

		/// <summary>
		/// Reasons of cash sink events.
		/// </summary>
		public enum SCCashSinksByLevelEvents
		{
			/// <summary>
			/// Starting at 1 leaves 0, the default of an unset field, without a named reason.
			/// </summary>
			SCCashSinksByLevel_BuyItems = 1
		}

		/// <summary>
		/// Tags of dialog buttons and texts.
		/// </summary>
		public enum SCDialogButtonTag
		{
			/// <summary>
			/// The members count up by one from 96301, in the 963xx hundred that the other tag
			/// groups leave free.
			/// </summary>
			SC_DIALOG_CANCEL_BTN_TAG = 96301,
			SC_DIALOG_OK_BTN_TAG = 96302,
			SC_REC_COOK_SCENE = 96303,
			SC_SERV_UPGRADE_CASH_TXT = 96304,
			SC_SERV_UPGRADE_CTRL_TXT = 96305,
			SC_SERV_UPGRADE_DESC1_TXT = 96306,
			SC_SERV_UPGRADE_DESC_TXT = 96307,
			SC_SERV_UPGRADE_MSG_TXT = 96308,
			SC_SERV_UPGRADE_SERV_TXT = 96309,
			SC_SG_CONG_DLG_BTN = 96310,
			SC_SG_CONG_DLG_DESC_TXT_1 = 96311,
			SC_SG_CONG_DLG_DESC_TXT_2 = 96312,
			SC_SG_CONG_DLG_ELEM_DECOR = 96313,
			SC_SG_CONG_DLG_HDR_TXT = 96314,
			SC_SG_CONG_DLG_TXT = 96315,
			SC_SG_CONG_DLG_TXT_DECOR_NAME = 96316,
			/// <summary>
			/// This member and SC_SG_FAIL_DLG_BTN sit at 12436 and 12490, outside the 963xx run the
			/// rest follow, so no member here takes 96317 or 96334.
			/// </summary>
			SC_SG_CRED_DLG_BTN = 12436,
			SC_SG_CRED_DLG_DESC_TXT_1 = 96318,
			SC_SG_CRED_DLG_DESC_TXT_2 = 96319,
			SC_SG_CRED_DLG_ELEM_COINS_ICON = 96320,
			SC_SG_CRED_DLG_ELEM_DECOR = 96321,
			SC_SG_CRED_DLG_ELEM_MAMA_SITTING = 96322,
			SC_SG_CRED_DLG_ELEM_MAMA_SMILING = 96323,
			SC_SG_CRED_DLG_ELEM_MAMA_SPEAKING = 96324,
			SC_SG_CRED_DLG_ELEM_MAMA_TALKING = 96325,
			SC_SG_CRED_DLG_ELEM_STAR_1 = 96326,
			SC_SG_CRED_DLG_ELEM_STAR_2 = 96327,
			SC_SG_CRED_DLG_ELEM_STAR_3 = 96328,
			SC_SG_CRED_DLG_ELEM_XP_ICON = 96329,
			SC_SG_CRED_DLG_HDR_TXT = 96330,
			SC_SG_CRED_DLG_TXT = 96331,
			SC_SG_CRED_DLG_TXT_COINS_VALUE = 96332,
			SC_SG_CRED_DLG_TXT_XP_VALUE = 96333,
			SC_SG_FAIL_DLG_BTN = 12490,
			SC_SG_FAIL_DLG_DESC_TXT_1 = 96335,
			SC_SG_FAIL_DLG_DESC_TXT_2 = 96336,
			SC_SG_FAIL_DLG_ELEM_DECOR = 96337,
			SC_SG_FAIL_DLG_ELEM_MAMA_HURT = 96338,
			SC_SG_FAIL_DLG_ELEM_MAMA_SITTING = 96339,
			SC_SG_FAIL_DLG_ELEM_MAMA_SMILING = 96340,
			SC_SG_FAIL_DLG_ELEM_MAMA_TALKING = 96341,
			SC_SG_FAIL_DLG_HDR_TXT = 96342,
			SC_SG_FAIL_DLG_TXT = 96343
		}

		/// <summary>
		/// What a wine counter slot takes, as its entry region gives it.
		/// </summary>
		public enum SCPrefetchType
		{
			/// <summary>
			/// With values starting at 1, a zero value is neither fruit nor recipe.
			/// </summary>
			fruit = 1,
			recipe = 2
		}

	}


}
