/*
 * Holds the fixed strings that the game's tracking code sends as event names, along with payload
 * templates, A/B test key names and a few small enums of numeric codes. Every field is static
 * readonly and holds a string, so the class is a shared lookup table with no state and no required
 * call order. The only runtime step is the static initialization that fills these fields before
 * their first use. The fields fall into three parts: a first block of long dotted keys and payload
 * templates, a second block of shorter keys whose names end in _APSALAR or _APSALR, and the
 * trailing nested types. Some values carry printf-style markers (%d, %s, %f). These markers are
 * literal text here, and nothing in this class fills them in.
 */
using UnityEngine;
namespace StarChef
{
	/// <summary>
	/// The fields are static readonly rather than const, so they are not compile-time constants.
	/// They cannot appear in switch case labels or attribute arguments. A changed value also
	/// reaches other assemblies without rebuilding them.
	/// </summary>
	public class SCEventNames {

		/// <summary>
		/// An instance carries nothing: every field is static, and the nested types are reached
		/// through the class name, so callers never need to construct this.
		/// </summary>
		public SCEventNames ()
		{
		}
		//Tutorial Level 1 EventNames
		public static readonly string T1_CUTSCENE_JOURNEY_OK_PRESSED = "Tutorial1.cutscene.journey_dialog.ok_pressed";
		/// <summary>
		/// Each tutorial key is dot-separated: the tutorial prefix first, then the screen or
		/// element, then what happened. Code that groups events by their leading segments therefore
		/// depends on this exact punctuation.
		/// </summary>
		public static readonly string T1_CUTSCENE_GETTINGSTARTED_OK_PRESSED = "Tutorial1.cutscene.gettingstarted_dialog.ok_pressed";
		public static readonly string T1_CUTSCENE_RESTAURENT_NAME_ENTERED = "Tutorial1.cutscene.restaurent_name.entered";
		/// <summary>
		/// The order of these fields only fixes the order of static initialization. It says nothing
		/// about the order in which the events are sent, so the cutscene keys above may fire before
		/// this start key.
		/// </summary>
		public static readonly string T1_TUTORIAL_STARTED = "Tutorial1.started";
		public static readonly string T1_WELCOME_DIALOG_OK_PRESSED = "Tutorial1.welcome_dialog.ok_pressed";
		public static readonly string T1_ORDERWHEEL_TUTORIAL_STARTED = "Tutorial1.orderwheel_tutorial.started";
		/// <summary>
		/// Keys can nest four or five segments deep. Here "Tutorial1.orderwheel_tutorial." is
		/// shared by seven keys, from this one through the "completed" key, so a prefix test on
		/// that string selects the whole order-wheel sub-flow.
		/// </summary>
		public static readonly string T1_WAITING_ORDER_DIALOG_OK_PRESSED = "Tutorial1.orderwheel_tutorial.waiting_order_dialog.ok_pressed";
		public static readonly string T1_WAITER_REACHED_ORDER_WHEEL = "Tutorial1.orderwheel_tutorial.orderwheel.waiter_reached";
		public static readonly string T1_TAPS_ORDER_WHEEL = "Tutorial1.orderwheel_tutorial.orderwheel.user_tapped";
		/// <summary>
		/// This is one of the few keys that records something shown rather than a user action. Its
		/// last segment is "orderpaper_glow_shown", not "user_tapped" or "ok_pressed".
		/// </summary>
		public static readonly string T1_ORDER_PAPER_GLOW_SHOWN = "Tutorial1.orderwheel_tutorial.orderwheel.orderpaper_glow_shown";
		public static readonly string T1_ORDER_SERVE_BUTTON_TAPPED = "Tutorial1.orderwheel_tutorial.orderwheel.serve_button.user_tapped";
		public static readonly string T1_COMPLETES_ORDER_WHEEL_TUTORIAL = "Tutorial1.orderwheel_tutorial.completed";
		public static readonly string T1_CUSTOMER_FINISHES_MEAL = "Tutorial1.customer.finishes_meal";
		public static readonly string T1_TAP_TO_COLLECT_COINS_DIALOG_OK_PRESSED  = "Tutorial1.tap_to_collect_coins_dialog.ok_pressed";
		public static readonly string T1_TAPPED_ON_TABLE_TO_COLLECT_COINS = "Tutorial1.table_with_coins.user_tapped";
		/// <summary>
		/// This key is the plain "Tutorial1.completed", with no middle segment. A test for the
		/// suffix ".completed" matches it, but also matches
		/// "Tutorial1.orderwheel_tutorial.completed" above.
		/// </summary>
		public static readonly string T1_FIRST_LEVEL_TUTORIAL_COMPLETED = "Tutorial1.completed";

		
		//Tutorial Level 2 EwventNames
		public static readonly string T2_TUTORIAL_STARTED = "Tutorial2.started";
		/// <summary>
		/// The second tutorial repeats the first's pattern with the prefix "Tutorial2.". The prefix
		/// is case-sensitive and carries no separator before the digit.
		/// </summary>
		public static readonly string T2_PLACED_NEW_ORDERS_ON_ORDERWHEEL = "Tutorial2.orderwheel.waiter_palced_neworder";
		public static readonly string T2_TAPPED_ON_ORDER_WHEEL = "Tutorial2.orderwheel.user_tapped";
		public static readonly string T2_TAPPED_ON_CLOSE_BUTTON_IN_ORDER_SCREEN = "Tutorial2.orderscene.close_button.user_tapped";
		/// <summary>
		/// The field name mentions no button, but the string ends in "ok_pressed". What gets sent
		/// is the string, so match on the value, not on the field name.
		/// </summary>
		public static readonly string T2_INTRODUCED_TO_LINECOOK = "Tutorial2.introduced_to_linecook_dialog.ok_pressed";
		public static readonly string T2_NOTIFIED_TO_TAP_SOUP_STATION = "Tutorial2.soup_station_tap_notification_dialog.ok_pressed";
		public static readonly string T2_TAPPED_ON_SOUP_STATION = "Tutorial2.soup_station.user_tapped";
		public static readonly string T2_STARTED_APPLIANCE_INGREDIENT_TUTORIAL = "Tutorial2.appliance_ingrediant_tutorial.started";
		public static readonly string T2_TAPPED_ON_CREAM_CART_BUTTON = "Tutorial2.cream_cart_button.user_tapped";
		public static readonly string T2_TAPPED_ON_CLOSE_BUTTON_RECIPE_SCREEN = "Tutorial2.recipe_screen.close_button.user_tapped";
		public static readonly string T2_TAPPED_ON_COLLECT_BUTTON_GOODIE_DIALOG = "Tutorial2.goodie_dialog.collect_button.user_tapped";
		public static readonly string T2_TAPPED_ON_CREAM_STORE_BUILDING = "Tutorial2.cream_store_building.user_tapped";
		/// <summary>
		/// The last part here is joined with underscores ("welcome_dialog_ok_pressed"), while the
		/// next key uses a dot before "ok_pressed". Splitting these two on '.' gives different
		/// segment counts.
		/// </summary>
		public static readonly string T2_CREAM_STORE_WELCOME_DIALOG_OK_PRESSED = "Tutorial2.cream_store.welcome_dialog_ok_pressed";
		public static readonly string T2_CREAM_STORE_CART_TUTORIAL_DIALOG_OK_PRESSED = "Tutorial2.cream_store.cart_tutorial_dialog.ok_pressed";
		public static readonly string T2_GOODIE_INTRODUCTION_OK_PRESSED = "Tutorial2.cream_store.goodie_intro_dialog_ok_pressed";
		public static readonly string T2_CREAM_STORE_BUY_BUTTON_PRESSED = "Tutorial2.cream_store.buy_button_pressed";
		public static readonly string T2_CREAM_STORE_CLOSE_BUTTON_PRESSED = "Tutorial2.cream_store.close_button_pressed";
		public static readonly string T2_COMPLETED_APPLIANCE_INGREDIENT_TUTORIAL = "Tutorial2.appliance_ingrediant_tutorial.completed";
		/// <summary>
		/// Two later keys start with "Tutorial2.soup_station." and are told apart only by "to_cook"
		/// or "to_collect_recipe". Both differ from the plain "soup_station.user_tapped" key
		/// earlier in this block.
		/// </summary>
		public static readonly string T2_SOUP_STATION_TAPPED_TO_COOK = "Tutorial2.soup_station.to_cook.user_tapped";
		public static readonly string T2_COOK_BUTTON_PRESSED_IN_RECIPE_SCENE = "Tutorial2.recipe_scene.cook_button.user_tapped";
		/// <summary>
		/// Cooking the same recipe can end in either this key or the cook-button key above. Only
		/// the "instant_button" or "cook_button" segment tells which button was pressed.
		/// </summary>
		public static readonly string T2_INSTANT_BUTTON_PRESSED_IN_RECIPE_SCENE = "Tutorial2.recipe_scene.instant_button.user_tapped";
		public static readonly string T2_SOUP_STATION_TAPPED_TO_COLLECT_RECIPE = "Tutorial2.soup_station.to_collect_recipe.user_tapped";
		public static readonly string T2_FIRST_DISH_COOKED_WELCOM_DIALOG_OK_PRESSED = "Tutorial2.first_dish_cooked.welcome_dialog.ok_pressed";
		public static readonly string T2_ORDER_WHEEL_TAPPED_TO_SERVE_FIRST_COOKED_RECIPE = "Tutorial2.orderwheel.to_serve_first_cooked_recipe.user_tapped";
		/// <summary>
		/// This is the end marker for the second tutorial. Like the first tutorial's end key, it is
		/// the bare prefix followed by "completed".
		/// </summary>
		public static readonly string T2_SECOND_LEVEL_TUTORIAL_COMPLETED = "Tutorial2.completed";

		
		// Tutorial Level 3 Event Names
		public static readonly string T3_TUTORIAL_STARTED = "Tutorial3.started";
		/// <summary>
		/// This value has no separator between "goal", "dialog" and "shown", so it is a single
		/// segment after the prefix. Its counterpart in the second block is built the same way.
		/// </summary>
		public static readonly string T3_TUTORIAL_GOALDIALOGSHOWN = "Tutorial3.goaldialogshown";
		public static readonly string T3_OBJECT_PLACEMENT_TUTORIAL_STARTED = "Tutorial3.object_placement_tutorial.started";
		public static readonly string T3_PLACE_NEW_TABLE_DIALOG_OK_PRESSED = "Tutorial3.place_new_table_dialog.ok_pressed";
		public static readonly string T3_TAPPED_HUD_OPEN_BUTTON = "Tutorial3.hud_open_button.user_tapped";
		public static readonly string T3_TAPPED_HUD_TABLE_BUTTON = "Tutorial3.hud_table_button.user_tapped";
		public static readonly string T3_TABLE_SUCCESSFULLY_PALCED = "Tutorial3.table.successfully_placed";
		public static readonly string T3_OBJECT_PLACEMENT_TUTORIAL_COMPLETE = "Tutorial3.object_placement_tutorial.complete";
		/// <summary>
		/// The third tutorial has nine keys, the fewest of the numbered tutorials in this block.
		/// Object placement begins, runs and completes inside it before this end marker.
		/// </summary>
		public static readonly string T3_THIRD_LEVEL_TUTORIAL_COMPLETED = "Tutorial3.completed";


		//Tutorial Level 4 Event Names
		public static readonly string T4_TUTORIAL_STARTED = "Tutorial4.started";
		/// <summary>
		/// The fourth tutorial mixes keys at two depths. Some sit directly under "Tutorial4.",
		/// while the backyard ones sit under a shared middle segment.
		/// </summary>
		public static readonly string T4_TOLD_TO_WAIT_FOR_NEW_ORDER = "Tutorial4.told_to_wait_new_order";
		public static readonly string T4_WAITER_PLACED_WHATSNEW_ORDER = "Tutorial4.whatsnew_order.waiter_placed";
		public static readonly string T4_TAPPED_ON_ORDERWHEEL_TO_CHECK_WHATSNEW = "Tutorial4.whatsnew_order.orderwheel.user_tapped";
		public static readonly string T4_TAPPED_ON_CLOSE_BUTTON_IN_ORDER_SCREEN = "Tutorial4.order_screen.close_button.user_tapped";
		public static readonly string T4_TAPPED_ON_SOUP_STATION_TO_COOK_WHATSNEW = "Tutorial4.soup_station.to_cook_whatsnew.user_tapped";
		public static readonly string T4_TOMATO_SOUP_INFO_DIALOG_OK_PRESSED = "Tutorial4.tomato_soup_info_dialog.ok_pressed";
		public static readonly string T4_TAPPED_CLOSE_BUTTON_IN_RECIPE_SCREEN = "Tutorial4.recipe_screen.close_button.user_tapped";
		/// <summary>
		/// All nine backyard keys begin with the prefix written here, including the completed key.
		/// A filter for this sub-flow must match that prefix exactly as spelled, character for
		/// character.
		/// </summary>
		public static readonly string T4_BACKYARD_TUTORIAL_STARTED = "Tutorial4.backyard_tutorail.started";
		public static readonly string T4_GARDNER_WELCOME_DIALOG_OK_PRESSED = "Tutorial4.backyard_tutorail.welcome_dialog.ok_pressed";
		public static readonly string T4_GARDNER_SECOND_INFO_DIALOG_OK_PRESSED = "Tutorial4.backyard_tutorail.second_info_dialog.ok_pressed";
		public static readonly string T4_TAPPED_ON_SOIL_PLOT_TO_OPEN_UI = "Tutorial4.backyard_tutorail.soil_plots.user_tapped";
		public static readonly string T4_TAPPED_ON_BUY_BUTTON_TO_PURCHASE_SEEDS = "Tutorial4.backyard_tutorail.seeds_buy_button.user_tapped";
		public static readonly string T4_SWIPED_ON_SOIL_PLOTS_TO_SEED = "Tutorial4.backyard_tutorail.soil_plots.user_swiped";
		public static readonly string T4_GARDNER_COMPLETED_SEEDING = "Tutorial4.backyard_tutorail.gardner.seeding_completed";
		/// <summary>
		/// This key and the next end in "shown_to_user", which marks a dialog being displayed
		/// rather than answered. Their second-block counterparts are spelled differently, so the
		/// two blocks are not a mechanical mapping.
		/// </summary>
		public static readonly string T4_INSTANT_COMPLETE_DIALOG_IS_PRESENTED = "Tutorial4.backyard_tutorail.instant_complete_dialog.shown_to_user";
		public static readonly string T4_HARVEST_DIALOG_IS_PRESENTED = "Tutorial4.backyard_tutorail.harvest_dialog.shown_to_user";
		public static readonly string T4_GARDNER_COMPLETED_HARVESTING = "Tutorial4.backyard_tutorail.gardner.completed_harvesting";
		public static readonly string T4_BACKYARD_TUTORIAL_COMPLETED = "Tutorial4.backyard_tutorail.completed";
		public static readonly string T4_MENUCARD_DIALOG_OK_PRESSED = "Tutorial4.menucard.dialog.ok_pressed";
		public static readonly string T4_MENUCARD_CLOSE_BUTTON_TAPPED = "Tutorial4.menucard.close_button.user_tapped";
		public static readonly string T4_MENUTABLE_INFO_DIALOG_OK_PRESSED = "Tutorial4.menutable.info_dialog.ok_pressed";
		public static readonly string T4_SERVE_BUTTON_TAPPED_FOR_TOMATO_SOUP = "Tutorial4.tomato_soup.serve_button.user_tapped";
		public static readonly string T4_GOODLUCK_DIALOG_OK_PRESSED = "Tutorial4.goodluck_dialog.ok_pressed";
		/// <summary>
		/// This is the fourth tutorial's end marker. The backyard sub-flow has its own separate
		/// "completed" key above, so finishing the backyard does not produce this value.
		/// </summary>
		public static readonly string T4_FOURTH_LEVEL_TUTORIAL_COMPLETED = "Tutorial4.completed";


		// Tutorial 5 Event Names
		public static readonly string T5_FIFTH_LEVEL_TUTORIAL_STARTED = "Tutorial5.started";
		/// <summary>
		/// This field's name contains "FIFTH_LEVEL", as does the start key above it, yet both
		/// values use the same "Tutorial5." prefix as the rest of this block. The name and the
		/// value need not match.
		/// </summary>
		public static readonly string T5_NOTIFIED_TO_ADD_FRIENDS_DIALOG_OK_PRESSED = "Tutorial5.add_friend_notification_dialog.ok_pressed";
		public static readonly string T5_TAPPED_ON_SOCIAL_BUTTON = "Tutorial5.social_button.user_tapped";
		public static readonly string T5_ADDFRIEND_DIALOG_OK_BUTTON_PRESSED = "Tutorial5.add_friend_dialog.ok_pressed";
		public static readonly string T5_BOT_RESTAURENT_HIGHLIGHT_ANIM_SHOWN = "Tutorial5.bot_restaurent_icon.highlight_anim_shown";
		public static readonly string T5_BOT_RESTAURENT_ICON_TAPPED = "Tutorial5.bot_restaurent_icon.user_tapped";
		public static readonly string T5_BOT_RESTAURENT_WELCOME_DIALOG_OK_PRESSED = "Tutorial5.bot_restaurent.bot_restaurent_welcome_dialog.ok_pressed";
		public static readonly string T5_NOTIFIED_OF_HOME_BUTTON = "Tutorial5.bot_restaurent.notified_home_button";
		public static readonly string T5_TAPPED_HOME_BUTTON_IN_BOT_RESTAURENT = "Tutorial5.bot_restaurent.home_button.user_tapped";
		public static readonly string T5_FRIEND_NOTIFICATION_DIALOG_OK_PRESSED = "Tutorial5.friend_notification_dialog.ok_pressed";
		/// <summary>
		/// This key shares "Tutorial5.social_button." with the plain social-button tap. The extra
		/// "gift_notification" segment separates a tap made while the gift animation shows.
		/// </summary>
		public static readonly string T5_TAPPED_ON_SOCIAL_BUTTON_WITH_GIFT_ANIMATION = "Tutorial5.social_button.gift_notification.user_tapped";
		public static readonly string T5_NOTIFIED_ABOUT_GIFT_FROM_BOT = "Tutorial5.gift_from_bot_notification_dialog.ok_pressed";
		/// <summary>
		/// Four keys share the prefix "Tutorial5.socialui.": the checkbox, accept and close taps
		/// below, and the add-friend info dialog further down.
		/// </summary>
		public static readonly string T5_TAPPED_ON_CHECKBOX_BOT_ICON = "Tutorial5.socialui.checkbox_bot_icon.user_tapped";
		public static readonly string T5_TAPPED_ON_ACCEPT_BUTTON_IN_SOCIAL_UI = "Tutorial5.socialui.accept_button.user_tapped";
		public static readonly string T5_TAPPED_ON_CLOSE_BUTTON_IN_SOCIAL_UI = "Tutorial5.socialui.close_button.user_tapped";
		public static readonly string T5_TAPPED_ON_ADDFRIEND_TAB_IN_SOCIAL_UI = "Tutorial5.socialui.addfriend_tab.user_tapped";
		public static readonly string T5_ADDFRIEND_INFO_DIALOG_OK_PRESSED = "Tutorial5.socialui.addfriend_info_dialog.ok_pressed";
		public static readonly string T5_GOODIES_PANEL_INFO_DIALOG_OK_PRESSED = "Tutorial5.goodies_panel_info_dialog.ok_pressed";
		public static readonly string T5_FIFTH_LEVEL_TUTORIAL_COMPLETED = "Tutorial5.completed";
		/// <summary>
		/// These three keys use "Tutorial5_Fb" as their first segment, with an underscore. A prefix
		/// test for "Tutorial5." does not match them.
		/// </summary>
		public static readonly string T5_FB_LOGIN_ALERT_SHOWN_TO_USER = "Tutorial5_Fb.loginAlert.shown";
		public static readonly string T5_FB_LOGIN_ALERT_USER_LOGGED_IN_YES = "Tutorial5_Fb.logged_in.yes";
		public static readonly string T5_FB_LOGIN_ALERT_USER_LOGGED_IN_NO = "Tutorial5_Fb.logged_in.no";
		/// <summary>
		/// The sixth tutorial's keys follow the fifth's without a separate heading. Their values
		/// carry the prefix "Tutorial6.".
		/// </summary>
		public static readonly string T6_TUTORIAL_STARTED = "Tutorial6.started";
		public static readonly string T6_STARUP_TUTORIAL_CONGRATS_DIALOG_OK_PRESSED = "Tutorial6.starup_congrats.ok_pressed";
		public static readonly string T6_GETCLASSY_DIALOG_OK_PRESSED = "Tutorial6.get_classy_dialog.ok_pressed";
		public static readonly string T6_SINGER_STAGE_USER_TAPPED = "Tutorial6.singer_stage.user_tapped";
		public static readonly string T6_SINGER_STAGE_INFO_DIALOG_OK_PRESSED = "Tutorial6.singer_stage.info_dialog.ok_pressed";
		public static readonly string T6_SINGER_STAGE_COLLECT_BUTTON_INFO_DIALOG_OK_PRESSED = "Tutorial6.singer_stage.collect_button_dialog.ok_pressed";
		public static readonly string T6_SINGER_STAGE_UPGRADE_INFO_DIALOG_OK_PRESSED = "Tutorial6.singer_stage.upgrade_info_dialog.ok_pressed";

		/// <summary>
		/// This is the sixth tutorial's end marker. Three singer-stage dialog keys sit between its
		/// start and this line.
		/// </summary>
		public static readonly string T6_TUTORIAL_COMPLETED = "Tutorial6.completed";
		// Redesign Tutorial
		public static readonly string T7_REDISIGN_TUTORIAL_STARTED = "Tutorial7.redisign_tutorial.started";
		/// <summary>
		/// The redesign tutorial has only a start key and a completed key, both under
		/// "Tutorial7.redisign_tutorial.".
		/// </summary>
		public static readonly string T7_REDISIGN_TUTORIAL_COMPLETED = "Tutorial7.redisign_tutorial.completed";
		// Cart Tutorial Show Event
		public static readonly string T_CART_TUTORIAL_SHOWN = "Tutorial_cart.cart_button.shown";
		/// <summary>
		/// The cart keys use "Tutorial_cart" with no number. They mark two things being shown, the
		/// cart button and the list view, rather than user actions.
		/// </summary>
		public static readonly string T_CART_LIST_TUTORIAL_SHOWN = "Tutorial_cart.list_view.shown";


		//Event Captions                  
		public static readonly string VIRTUAL_CURRENCY_CASH = "cash";
		/// <summary>
		/// These three are lower-case single words, not dotted event keys. They read as currency
		/// labels, not as event names.
		/// </summary>
		public static readonly string VIRTUAL_CURRENCY_COINS = "coins";
		public static readonly string VIRTUAL_CURRENCY_GOODIES = "goodies";
		/// <summary>
		/// The %s marker stands for an item name. For example, filling it with "Oven" gives
		/// "Appliance.Oven.Purchase.Success". Each purchase family has a success key and a fail key
		/// with the same prefix, so the item sits in the second segment.
		/// </summary>
		public static readonly string APPLIANCE_PURCHASE_SUCCESS = "Appliance.%s.Purchase.Success";
		public static readonly string APPLIANCE_PURCHASE_FAIL = "Appliance.%s.Purchase.Fail";
		public static readonly string BACKYARD_PURCHASE_SUCCESS = "Backyard.%s.Purchase.Success";
		public static readonly string BACKYARD_PURCHASE_FAIL = "Backyard.%s.Purchase.Fail";
		public static readonly string TABLE_PURCHASE_SUCCESS = "Table.%s.Purchase.Success";
		public static readonly string TABLE_PURCHASE_FAIL = "Table.%s.Purchase.Fail";
		/// <summary>
		/// Here the placeholder names a chef, and the verb segment is "Hire" instead of "Purchase".
		/// That keeps hiring separate from buying when keys are grouped.
		/// </summary>
		public static readonly string CHEF_HIRE_SUCCESS = "Chef.%s.Hire.Success";
		public static readonly string CHEF_HIRE_FAIL = "Chef.%s.Hire.Fail";
		/// <summary>
		/// The ingredient keys place the store name before the item, as in
		/// "Ingrediant.DairyStore.%s...". The %s is the third segment here, not the second as in
		/// the appliance keys.
		/// </summary>
		public static readonly string INGREDIANT_DAIRY_PURCHASE_SUCCESS = "Ingrediant.DairyStore.%s.Purchase.Sucess";
		public static readonly string INGREDIANT_DAIRY_PURCHASE_FAIL = "Ingrediant.DairyStore.%s.Purchase.Fail";
		public static readonly string INGREDIANT_MEAT_PURCHASE_SUCCESS = "Ingrediant.MeatStore.%s.Purchase.Sucess";
		public static readonly string INGREDIANT_MEAT_PURCHASE_FAIL = "Ingrediant.MeatStore.%s.Purchase.Fail";
		public static readonly string INGREDIANT_SUPERMARKET_PURCHASE_SUCCESS = "Ingrediant.SuperMarket.%s.Purchase.Sucess";
		public static readonly string INGREDIANT_SUPERMARKET_PURCHASE_FAIL = "Ingrediant.SuperMarket.%s.Purchase.Fail";
		public static readonly string INGREDIANT_CHEFSTORE_PURCHASE_SUCCESS = "Ingrediant.ChefStore.%s.Purchase.Sucess";
		public static readonly string INGREDIANT_CHEFSTORE_PURCHASE_FAIL = "Ingrediant.ChefStore.%s.Purchase.Fail";
		/// <summary>
		/// Decor keys are split by area (Restaurent, Kitchen) and surface (Floor, Wall). That gives
		/// four success keys followed by four fail keys, and the backyard decor pair comes after
		/// them.
		/// </summary>
		public static readonly string DECOR_RESTAURENT_FLOOR_DECOR_PURCHASE_SUCCESS = "Decor.Restaurent.Floor.%s.Purchase.Success";
		public static readonly string DECOR_RESTAURENT_WALL_DECOR_PURCHASE_SUCCESS = "Decor.Restaurent.Wall.%s.Purchase.Success";
		public static readonly string DECOR_KITCHEN_FLOOR_DECOR_PURCHASE_SUCCESS = "Decor.Kitchen.Floor.%s.Purchase.Success";
		public static readonly string DECOR_KITCHEN_WALL_DECOR_PURCHASE_SUCCESS = "Decor.Kitchen.Wall.%s.Purchase.Success";
		public static readonly string DECOR_RESTAURENT_FLOOR_DECOR_PURCHASE_FAIL = "Decor.Restaurent.Floor.%s.Purchase.Fail";
		public static readonly string DECOR_RESTAURENT_WALL_DECOR_PURCHASE_FAIL = "Decor.Restaurent.Wall.%s.Purchase.Fail";
		public static readonly string DECOR_KITCHEN_FLOOR_DECOR_PURCHASE_FAIL = "Decor.Kitchen.Floor.%s.Purchase.Fail";
		public static readonly string DECOR_KITCHEN_WALL_DECOR_PURCHASE_FAIL = "Decor.Kitchen.Wall.%s.Purchase.Fail";
		public static readonly string DECOR_BACKYARD_PURCHASE_SUCCESS = "Decor.Backyard.%s.Purchase.Success";
		public static readonly string DECOR_BACKYARD_PURCHASE_FAIL = "Decor.Backyard.%s.Purchase.Fail";
		/// <summary>
		/// The "Purchased." keys carry no placeholder, so the key alone does not say which item was
		/// bought. Any item detail has to travel in a payload.
		/// </summary>
		public static readonly string APPLIANCE_PURCHASED = "Purchased.Appliance";
		public static readonly string STAFF_HIRED = "Purchased.Staff";
		public static readonly string BACKYARD_SEEDED = "Purchased.Backyard_Seed";
		public static readonly string TABLE_PURCHASED = "Purchased.Table";
		public static readonly string DECOR_RESTAURENT_WALLDECOR_PURCHASED = "Purchased.Restaurent.Wall_Decor";
		public static readonly string DECOR_RESTAURENT_FLOORDECOR_PURCHASED = "Purchased.Restaurent.Floor_Decor";
		public static readonly string DECOR_KITCHEN_WALLDECOR_PURCHASED = "Purchased.Kitchen.Wall_Decor";
		public static readonly string DECOR_KITCHEN_FLOORDECOR_PURCHASED = "Purchased.Kitchen.Floor_Decor";
		public static readonly string DECOR_BACKYARD_PURCHASED = "Purchased.Backyard_Decors";
		public static readonly string TERRAIN_PLOT_PURCHASED = "Purchased.Terrain_Plot";
		/// <summary>
		/// These two appliance keys have no placeholder, unlike the appliance purchase keys above.
		/// The recipe and ingredient details belong in the matching payload templates further down.
		/// </summary>
		public static readonly string APPLIANCE_COOKED_RECIPE = "Appliance.Recipe_Prepared";
		public static readonly string APPLINACE_INGREDIANT_CART_PRESSED = "Appliance.Ingrediant_AddedToCart";
		public static readonly string MENU_STAND_TAPPED = "Menustand.Tapped";
		/// <summary>
		/// These three keys differ only in their last segment. Their second-block counterparts use
		/// the shorter first segment "Util." and add matching "Locked" keys.
		/// </summary>
		public static readonly string UTILITIES_OPENED_SINGER_STAGE = "Utilities.Opened.Singer_Stage";
		public static readonly string UTILITIES_OPENED_WINECOUNTER = "Utilities.Opened.Wine_Counter";
		public static readonly string UTILITIES_OPENED_PARKINGLOT = "Utilities.Opened.Parking_lot";
		public static readonly string STORE_DAIRY_ENTERED = "Store.Dairy_Store.Entered";
		public static readonly string STORE_MEAT_ENTERED = "Store.Meat_Store.Entered";
		public static readonly string STORE_SUPERMARKET_ENTERED = "Store.Supermarket_Store.Entered";
		/// <summary>
		/// These three keys cover the settings screen. The music and sound-effect keys are
		/// separate, and everything else falls under "Setting.Other".
		/// </summary>
		public static readonly string SETTING_MUSIC = "Setting.Music";
		public static readonly string SETTING_SFX = "Setting.Sfx";
		public static readonly string SETTING_OTHER = "Setting.Other";
		/// <summary>
		/// The %d marker stands for an integer level. For example, level 3 gives
		/// "Gameplay.Level3.Start". The marker sits inside the second segment, so the level becomes
		/// part of that word with no dot before it.
		/// </summary>
		public static readonly string GAMEPLAY_LEVEL_STARTED = "Gameplay.Level%d.Start";
		public static readonly string GAMEPLAY_LEVEL_COMPLETED = "Gameplay.Level%d.Complete";
		public static readonly string INAPP_STORE_ENTERED = "InApp.store.entered";
		public static readonly string INAPP_CASH_STORE_PACK_TAPPED = "InApp.cash_store.cash_pack.user_tapped";
		/// <summary>
		/// The cash and coin purchase keys place the pack name in their fourth segment via %s. The
		/// tap keys above carry no placeholder, so which pack was tapped goes in a payload.
		/// </summary>
		public static readonly string INAPP_CASH_STORE_PACK_PURCHASE = "InApp.cash_store.cash_pack.%s.purchase";
		public static readonly string INAPP_STORE_EXIT = "InApp.store.exit";
		public static readonly string INAPP_COIN_STORE_PACK_TAPPED = "InApp.coin_store.coin_pack.user_tapped";
		public static readonly string INAPP_COIN_STORE_PACK_PURCHASE = "InApp.coin_store.coin_pack.%s.purchase";
		public static readonly string INAPP_STORE_PURCHASE_SUCCESS = "InApp.store.purchase_success";
		public static readonly string INAPP_STORE_PURCHASE_CANCELLED = "InApp.store.purchase_cancelled";
		/// <summary>
		/// These goodie-trade keys put the pack in the third segment. They use "InApp_Trade" with
		/// an underscore as the first segment, so prefix tests for "InApp." do not match them.
		/// </summary>
		public static readonly string INAPP_TRADE_GOODIES_PACK_PURCHASE_SUCCESS = "InApp_Trade.GoodiesPack.%s.Puchase.Success";
		public static readonly string INAPP_TRADE_GOODIES_PACK_PURCHASE_FAIL = "InApp_Trade.GoodiesPack.%s.Puchase.Fail";
		/// <summary>
		/// Social keys pair "Friend" with "Bot" in their second segment. Otherwise each pair has
		/// the same remaining segments, so the second segment is the only thing that tells them
		/// apart.
		/// </summary>
		public static readonly string SOCIAL_ADDED_FRIEND = "Social.Friend.Added";
		public static readonly string SOCIAL_GIFTSENT_FRIEND_GOODIE = "Social.Friend.GiftSent.Goodie";
		public static readonly string SOCIAL_GIFTSENT_BOT_GOODIE = "Social.Bot.GiftSent.Goodie";
		public static readonly string SOCIAL_GIFTRECEIVED_FRIEND_GOODIE = "Social.Friend.GiftReceived.Goodie";
		public static readonly string SOCIAL_GIFTRECEIVED_BOT_GOODIE = "Social.Bot.GiftReceived.Goodie";
		public static readonly string SOCIAL_HELPMERECEIVED_FRIEND_GOODIE = "Social.Friend.HelpMeReceived.Goodie";
		public static readonly string SOCIAL_HELPMERCEIVED_BOT_GOODIE = "Social.Bot.HelpMeReceived.Goodie";
		/// <summary>
		/// The asking keys come as Started/Completed pairs for both friends and bots. That makes
		/// four keys, each with five segments.
		/// </summary>
		public static readonly string SOCIAL_ASKED_FRIEND_GOODIE_STARTED = "Social.Friend.Asked.Goodie.Started";
		public static readonly string SOCIAL_ASKED_BOT_GOODIE_STARTED = "Social.Bot.Asked.Goodie.Started";
		public static readonly string SOCIAL_ASKED_FRIEND_GOODIE_COMPLETED = "Social.Friend.Asked.Goodie.Completed";
		public static readonly string SOCIAL_ASKED_BOT_GOODIE_COMPLETED = "Social.Bot.Asked.Goodie.Completed";
		/// <summary>
		/// The storage keys are one per storage object, each ending in "Upgraded". Whether an
		/// upgrade succeeded fits the upgrade_success field of the storage payload template below.
		/// </summary>
		public static readonly string STORAGE_STEAM_STATION_UPGRADED = "Storage.Steam_Station.Upgraded";
		public static readonly string STORAGE_VEGITABLE_RACK_UPGRADED = "Storage.Vegitable_Rack.Upgraded";
		public static readonly string STORAGE_REFRIGERATOT_UPGRADED = "Storage.Refrigerator.Upgraded";
		/// <summary>
		/// The "Instant.Used." keys separate six places where an instant option can be used. The
		/// instant-used payload below has a field for the use as well.
		/// </summary>
		public static readonly string INSTANT_USED_IN_BACKYARD = "Instant.Used.Backyard";
		public static readonly string INSTANT_USED_IN_COOKING = "Instant.Used.Cooking";
		public static readonly string INSTANT_USED_PLOT_CONSTRUCTION = "Instant.Used.Plot_Contruction";
		public static readonly string INSTANT_USED_APPLIANCE_CONSTRUCTION = "Instant.Used.Appliance_Construction";
		public static readonly string INSTANT_USED_STORAGE_UPGRADE = "Instant.Used.Storage_Upgrade";
		public static readonly string INSTANT_USED_APPLIANCE_SLOT_UNLOCK = "Instant.Used.Appliance_Slot_Unlock";
		public static readonly string COLLECTABLE_RECEIVED = "Collectable.Received";
		public static readonly string ORDER_WHEEL_WHATSNEW_RECEIVED = "Orderwheel.whatsnew.received";
		public static readonly string ORDER_WHEEL_WHATSNEW_PREPARED = "Orderwheel.whatsnew.prepared";
		/// <summary>
		/// The core-loop keys split into "customer", "order" and "user" second segments. The order
		/// keys go one level deeper, under "waiter" or "user".
		/// </summary>
		public static readonly string CORELOOP_CUSTOMER_SEATED = "Coreloop.customer.seated";
		public static readonly string CORELOOP_WAITER_RECIEVED_ORDER = "Coreloop.order.waiter.received";
		public static readonly string CORELOOP_WAITER_PALCED_ORDER = "Coreloop.order.waiter.placed";
		public static readonly string CORELOOP_USER_READ_ORDER = "Coreloop.order.user.read";
		public static readonly string CORELOOP_USER_PREAPRED_RECIPE = "Coreloop.order.user.preapred_recipe";
		public static readonly string CORELOOP_USER_TAPPED_SERVE_BUTTON = "Coreloop.order.user.served";
		public static readonly string CORELOOP_CUSTOMER_RECIPE_SERVED = "Coreloop.customer.recipe_served";
		public static readonly string CORELOOP_CUSTOMER_COMPLETED_EATING = "Coreloop.customer.completed_eating";
		public static readonly string CORELOOP_USER_COLLECTS_COINS_XP = "Coreloop.user.collects_coin_xp";
		/// <summary>
		/// This key has a single segment with no dots. Its payload template below has one flag for
		/// whether notifications were allowed.
		/// </summary>
		public static readonly string PUSH_NOTIFICATION = "PushNotification";
		public static readonly string DAILY_LOGIN_BONUS_COLLECTED = "DailyLoginBonus.Collected";
		public static readonly string FACEBOOK_ADDFRIEND_SEND = "Fb.AddFriend.Request.Sent";
		/// <summary>
		/// The starter-pack keys use %s as the pack identifier in the second segment. For example,
		/// "sp1" gives "Starter_Pack.sp1.Purchased".
		/// </summary>
		public static readonly string STARTER_PACK_PURCHASED = "Starter_Pack.%s.Purchased";
		public static readonly string STARTER_PACK_CLOSED = "Starter_Pack.%s.closed";
		public static readonly string RATE_NOW_DIALOG_RATE_TAPPED = "RateNowDailog.user_tapped.ratenow";
		public static readonly string RATE_NOW_DIALOG_REMAINDLATER_TAPPED = "RateNowDailog.user_tapped.remaindlater";
		public static readonly string RATE_NOW_DIALOG_NOTHANKS_TAPPED = "RateNowDailog.user_tapped.nothanks";
		/// <summary>
		/// The %d marker here is the new limit itself. For example, 50 gives
		/// "GoodieLimit.Increased_to.50", so every limit value produces a distinct key.
		/// </summary>
		public static readonly string GOODIE_LIMIT_INCREASED = "GoodieLimit.Increased_to.%d";
		public static readonly string INVITE_FRIND_VIA_FACEBOOK  = "InviteFriend.via.Facebook";
		public static readonly string INVITE_FRIND_VIA_MAIL = "InviteFriend.via.Mail";
		public static readonly string VISIT_RANDOM_CHEF = "Visit.Random_Chef";
		public static readonly string VISIT_FRIEND = "Visit.Friend";
		public static readonly string FB_LOGIN_FROM_CHEFS_CIRCLE = "FacebookLogin.logged.from_chefscircleUI";
		public static readonly string FB_LOGIN_FROM_DIALOG = "FacebookLogin.logged.from_dialog";
		//share_media	
		public static readonly string SHARE_MEDIA_FACEBOOK = "Facebook";
		//post_location
		public static readonly string FB_LIKE_LOC_DIALOG = "FBLikeDialog";
		/// <summary>
		/// This value and FB_LIKE_LOC_DIALOG are plain labels for where a like was posted from, not
		/// dotted event keys. SHARE_MEDIA_FACEBOOK above is a similar label for the share medium.
		/// </summary>
		public static readonly string FB_LIKE_LOC_SETTINGS = "Settings";
		//Star Achieved
		public static readonly string STAR_LEVEL_1_ACHIVED = "Starup.Achieved.Level1";
		/// <summary>
		/// Star levels 1 to 5 each get their own fixed field instead of a %d template. A sixth
		/// level would need a new field here.
		/// </summary>
		public static readonly string STAR_LEVEL_2_ACHIVED = "Starup.Achieved.Level2";
		public static readonly string STAR_LEVEL_3_ACHIVED = "Starup.Achieved.Level3";
		public static readonly string STAR_LEVEL_4_ACHIVED = "Starup.Achieved.Level4";
		public static readonly string STAR_LEVEL_5_ACHIVED = "Starup.Achieved.Level5";
		/// <summary>
		/// Both markers are filled by position, integer first and then string. For example, 2 and
		/// "Tables" give "Starlevel2.Goal_Tables.Achieved". Swapping the arguments would put text
		/// where the integer belongs.
		/// </summary>
		public static readonly string STAR_LEVEL_INDIVIDUAL_GOAL_ACHIEVED = "Starlevel%d.Goal_%s.Achieved";

		//Additonal Swrve Event PlayLoads
		public static readonly string SWRVE_USER_UPDATE_PAYLOAD = @"{{ ""player_level"";: ""%d"", ""star_level"";: ""%d"", ""player_xp"";: ""%d"", ""coins"";: ""%d"", ""cash"";: ""%d"", ""goodies"";: ""%d"", ""decor_points"";: ""%d""; }}";
		/// <summary>
		/// Each template is a JSON-like body with "%d" or "%s" markers. The doubled braces stay
		/// doubled unless the string passes through String.Format, which turns "{{" into "{".
		/// String.Format does not fill the printf-style markers. The \" escapes here and the
		/// doubled quotes in the verbatim @ string above both produce a plain quote character.
		/// </summary>
		public static readonly string PURCHASE_ITEM_PAYLOAD = "{{ \"player_level\";: \"%d\", \"coin_count\";: \"%d\";}}";
		public static readonly string INGREDIANT_PURCHASE_ITEM_PAYLOAD = "{{ \"player_level\";: \"%d\", \"goodies_count\";: \"%d\";}}";
		public static readonly string INGREDINAT_ADDED_TO_CART_COUNT_PAYLOAD = "{{ \"ingrediant_added_to_cart\";: \"%s\", \"amount_added_to_cart\";: \"%d\";}}";
		/// <summary>
		/// This template has four markers in a fixed order: recipe_name (%s), then
		/// cooked_successfully, instant_cooked and servings_cooked (each %d). Arguments must follow
		/// that order.
		/// </summary>
		public static readonly string APPLIANCE_COOKED_RECIPE_PAYLOAD = "{{ \"recipe_name\";: \"%s\", \"cooked_successfully\";: \"%d\", \"instant_cooked\";: \"%d\", \"servings_cooked\";: \"%d\";}}";
		public static readonly string INAPP_PURCHASE_PAYLOAD = "{{ \"player_level\";: \"%d\", \"amount_bought\";: \"%d\";}}";
		/// <summary>
		/// This template is a verbatim @ string, so each "" becomes one quote. Its characters match
		/// RATE_NOW_PAYLOAD and several others below that use \" escapes.
		/// </summary>
		public static readonly string SOCIAL_ASK_FRIEND_EVENT_PAYLOAD = @"{{ ""player_level"";: ""%d"";}}";
		public static readonly string SOCIAL_ADD_FRIEND_PAYLOAD = "{{ \"friend_count\";: \"%d\";}}";
		/// <summary>
		/// Three %d markers go in this order: upgrade_success, player_level, upgraded_value.
		/// Success is an integer flag, not a boolean word.
		/// </summary>
		public static readonly string STORAGE_EVENT_PAYLOAD = "{{ \"upgrade_success\";: \"%d\", \"player_level\";: \"%d\", \"upgraded_value\";: \"%d\";}}";
		/// <summary>
		/// All three ranges are %s, so each range arrives as preformatted text rather than as
		/// numbers.
		/// </summary>
		public static readonly string LEVELUP_PAYLOAD = "{{ \"cash_range\";: \"%s\", \"coin_range\";: \"%s\", \"goodie_range\";: \"%s\";}}";
		public static readonly string INSTANT_USED_PAYLOAD = "{{ \"player_level\";: \"%d\", \"instant_used_for\";: \"%s\";}}";
		public static readonly string COLLECTABLE_RECEIVED_PAYLOAD = "{{ \"player_level\";: \"%d\", \"collectable_type_recived\";: \"%s\", \"location_collected\";: \"%s\";}}";
		public static readonly string ORDER_WHEEL_WHATSNEW_PAYLOAD = "{{ \"player_level\";: \"%d\", \"whats_new_recipe\";: \"%s\";}}";
		public static readonly string SIMPLE_PURCHASE_PAYLOAD = "{{ \"player_level\";: \"%d\", \"purchase_item_name\";: \"%s\";}}";

		/// <summary>
		/// The sound setting template has separate On and Off integer fields. Both markers must be
		/// supplied even though a setting is normally in one state.
		/// </summary>
		public static readonly string SETTING_SOUND_PAYLOAD = "{{ \"On\";: \"%d\", \"Off\";: \"%d\";}}";
		public static readonly string SETTING_OTHER_PAYLOAD = "{{ \"iTunes\";: \"%d\", \"Moregames\";: \"%d\", \"About\";: \"%d\", \"Talk_to_us\";: \"%d\";}}";
		public static readonly string PUSH_NOTIFICATION_PAYLOAD = "{{ \"allowed\";: \"%d\";}}";
		public static readonly string INAPP_CASH_STORE_PACK_TAPPED_PAYLOAD = "{{ \"cash_pack_name\";: \"%s\";}}";
		public static readonly string INAPP_COIN_STORE_PACK_TAPPED_PAYLOAD = "{{ \"coin_pack_name\";: \"%s\";}}";
		/// <summary>
		/// The cash and coin purchase templates have identical text. A received payload alone
		/// cannot say which store produced it; the event key has to.
		/// </summary>
		public static readonly string INAPP_CASH_STORE_PACK_PURCHASE_PAYLOAD = "{{ \"purchase_success\";: \"%d\";}}";
		public static readonly string INAPP_COIN_STORE_PACK_PURCHASE_PAYLOAD = "{{ \"purchase_success\";: \"%d\";}}";
		public static readonly string INAPP_STORE_PURCHASE_PAYLOAD = "{{ \"pack_name\";: \"%s\";}}";
		/// <summary>
		/// The first marker is the field name itself. For example, "coins" and 100 give a body
		/// whose only field is coins with value 100, so the key changes with the bonus type.
		/// </summary>
		public static readonly string DAILY_LOGIN_BONUS_COLLECTED_PAYLOAD = "{{ \"%s\";: \"%d\";}}";
		public static readonly string FACEBOOK_ADDFRIEND_SEND_PAYLOAD = "{{ \"friend_request_sent\";: \"%d\";}}";
		/// <summary>
		/// The duration uses %f, a floating-point marker. It is the only template in this class
		/// that uses %f, so it needs a floating-point argument rather than an integer.
		/// </summary>
		public static readonly string STARTER_PACK_PAYLOAD = "{{ \"player_level\";: \"%d\", \"purchase_duration\";: \"%f\";}}";
		/// <summary>
		/// These six templates have identical text, each with only player_level. Which event they
		/// belong to is carried by the event key sent with them.
		/// </summary>
		public static readonly string RATE_NOW_PAYLOAD = "{{ \"player_level\";: \"%d\";}}";
		public static readonly string GOODIE_LIMIT_INCREASE_PAYLOAD = "{{ \"player_level\";: \"%d\";}}";
		public static readonly string INVITE_FRIEND_PAYLOAD = "{{ \"player_level\";: \"%d\";}}";
		public static readonly string VISIT_RESTAURENT_PAYLOAD = "{{ \"player_level\";: \"%d\";}}";
		public static readonly string FB_LOGIN_PAYLOAD = "{{ \"player_level\";: \"%d\";}}";
		public static readonly string STAR_UP_PAYLOAD = "{{ \"player_level\";: \"%d\";}}";



		//ABTest Unique ID name
		//level Up XP
		public static readonly string LEVEL_AB_TEST_UNIQUE_ID_NAME = "level_unlock_xp";
		/// <summary>
		/// This is an attribute name for the test whose identifier is "level_unlock_xp". The %d
		/// marker is the level, so level 4 gives "level4_xp". The two templates after it follow the
		/// same pattern.
		/// </summary>
		public static readonly string LEVEL_AB_TEST_ATTRIBUTE_NAME_XP = "level%d_xp";
		public static readonly string LEVEL_AB_TEST_ATTRIBUTE_NAME_MIN_ORDER = "level%d_min_order";
		public static readonly string LEVEL_AB_TEST_ATTRIBUTE_NAME_MIN_XP_PER_ORDER = "level%d_min_order_xp";
		//Order Rand AI
		public static readonly string ORDERAI_AB_TEST_UNIQUE_ID_NAME = "order_ai";
		/// <summary>
		/// These four strings name attributes read under the "order_ai" test. They are plain names
		/// with no markers.
		/// </summary>
		public static readonly string ORDERAI_AB_TEST_ATTRIBUTE_MIN_FREE_ORDER = "minimum_number_free_orders";
		public static readonly string ORDERAI_AB_TEST_ATTRIBUTE_RECENT_COOKED_PERCENT = "recent_cooked_recipe_selection_percent";
		public static readonly string ORDERAI_AB_TEST_ATTRIBUTE_RECENT_COOKED_LEVEL_PERCENT = "recent_cooked_recipe_level_selection_percent";
		public static readonly string ORDERAI_FEEDBACK_NOTE_DISPLAY_COUNT = "feedback_note_display_order_count";

		//Start Position & Pricing
		public static readonly string STARTPOSITION_AB_TEST_UNIQUE_ID_NAME = "starting_condition";
		/// <summary>
		/// The starting-condition test supplies three attributes, one each for cash, coins and
		/// goodies.
		/// </summary>
		public static readonly string STARTPOSITION_AB_TEST_ATTRIBUTE_CASH = "cash_value";
		public static readonly string STARTPOSITION_AB_TEST_ATTRIBUTE_COINS = "coin_value";
		public static readonly string STARTPOSITION_AB_TEST_ATTRIBUTE_GOODIES = "goodie_value";
		//StarterPack1
		public static readonly string STARTERPACK1_AB_TEST_UNIQUE_ID_NAME = "starter_pack_1";
		/// <summary>
		/// Every starter-pack attribute starts with "sp1_", which matches the "starter_pack_1" test
		/// identifier above. There are six of them, from cash to unlock duration.
		/// </summary>
		public static readonly string STARTERPACK1_AB_TEST_ATTRIBUTE_CASH = "sp1_cash_value";
		public static readonly string STARTERPACK1_AB_TEST_ATTRIBUTE_COINS = "sp1_coin_value";
		public static readonly string STARTERPACK1_AB_TEST_ATTRIBUTE_GOODIES = "sp1_goodie_value";
		public static readonly string STARTERPACK1_AB_TEST_ATTRIBUTE_DISCOUNT = "sp1_discount_value";
		public static readonly string STARTERPACK1_AB_TEST_ATTRIBUTE_UNLOCK_LEVEL = "sp1_unlock_level_value";
		public static readonly string STARTERPACK1_AB_TEST_ATTRIBUTE_DURATION = "sp1_unlock_duration_value";
		//Trade Pricing
		public static readonly string GOODIE_TRADE_AB_TEST_UNIQUE_ID_NAME = "goodie_trade";
		/// <summary>
		/// The goodie-trade attributes come in count and price pairs, indexed by %d. For example, 2
		/// gives "goodie2_count" and "goodie2_price".
		/// </summary>
		public static readonly string GOODIE_TRADE_AB_TEST_ATTRIBUTE_COUNT = "goodie%d_count";
		public static readonly string GOODIE_TRADE_AB_TEST_ATTRIBUTE_PRICE = "goodie%d_price";
		//Cash InApp Pricing
		public static readonly string CASH_INAPP_AB_TEST_UNIQUE_ID_NAME = "cash_inapp";
		/// <summary>
		/// The cash and coin in-app tests each have a single count template indexed by %d. For
		/// example, 1 gives "cash1_count".
		/// </summary>
		public static readonly string CASH_INAPP_AB_TEST_ATTRIBUTE_COUNT = "cash%d_count";
		//coin InApp Pricing
		public static readonly string COIN_INAPP_AB_TEST_UNIQUE_ID_NAME = "coin_inapp";
		public static readonly string COIN_INAPP_AB_TEST_ATTRIBUTE_COUNT = "coin%d_count";
		//Cash Equivaliaent Payment
		public static readonly string CASH_EQUIVALENT_UNIQUE_ID_NAME = "cash_equivalent";
		/// <summary>
		/// These four attributes all share the "cash_eq_" prefix under the "cash_equivalent" test:
		/// time, coins, goodies and slot unlock.
		/// </summary>
		public static readonly string CASH_EQUI_ATTRIBUTE_TIME = "cash_eq_time";
		public static readonly string CASH_EQUI_ATTRIBUTE_COINS = "cash_eq_coins";
		public static readonly string CASH_EQUI_ATTRIBUTE_GOODIES = "cash_eq_goodies";
		public static readonly string CASH_EQUI_ATTRIBUTE_SLOT_UNLOCK = "cash_eq_slotunlock";

		///******************
		///APSALAR TRACKING///
		///******************

		//Tutorial Level 1 EventNames
		public static readonly string T1_CUTSCENE_JOURNEY_OK_PRESSED_APSALAR = "t1.cutscene.journey.ok";
		/// <summary>
		/// The second block repeats many tutorial steps as shorter lower-case keys beginning "t1."
		/// and so on, under field names ending in _APSALAR. Code sending to both destinations has
		/// to pick the matching field from each block.
		/// </summary>
		public static readonly string T1_CUTSCENE_GETTINGSTARTED_OK_PRESSED_APSALAR = "t1.cutscene.started.ok";
		public static readonly string T1_CUTSCENE_RESTAURENT_NAME_ENTERED_APSALAR = "t1.cutscene.restname";
		public static readonly string T1_TUTORIAL_STARTED_APSALAR = "t1.start";
		public static readonly string T1_WELCOME_DIALOG_OK_PRESSED_APSALAR = "t1.welcome.ok";
		public static readonly string T1_ORDERWHEEL_TUTORIAL_STARTED_APSALAR = "t1.orderwheelt.started";
		public static readonly string T1_WAITING_ORDER_DIALOG_OK_PRESSED_APSALAR = "t1.orderwheelt.dialog.ok";
		public static readonly string T1_WAITER_REACHED_ORDER_WHEEL_APSALAR = "t1.orderwheelt.waiterreach";
		public static readonly string T1_TAPS_ORDER_WHEEL_APSALAR = "t1.orderwheelt.usertap";
		public static readonly string T1_ORDER_PAPER_GLOW_SHOWN_APSALAR = "t1.orderwheelt.orderpaperglow";
		public static readonly string T1_ORDER_SERVE_BUTTON_TAPPED_APSALAR = "t1.orderwheelt.usertapserve";
		public static readonly string T1_COMPLETES_ORDER_WHEEL_TUTORIAL_APSALAR = "t1.orderwheelt.completed";
		public static readonly string T1_CUSTOMER_FINISHES_MEAL_APSALAR = "t1.customer.finishmeal";
		public static readonly string T1_TAP_TO_COLLECT_COINS_DIALOG_OK_PRESSED_APSALAR  = "t1.customer.tapcoincollectdialog.ok";
		public static readonly string T1_TAPPED_ON_TABLE_TO_COLLECT_COINS_APSALAR = "t1.customer.taptablecoins";
		public static readonly string T1_FIRST_LEVEL_TUTORIAL_COMPLETED_APSALAR = "t1.complete";
		
		
		//Tutorial Level 2 EwventNames
		public static readonly string T2_TUTORIAL_STARTED_APSALAR = "t2.start";
		/// <summary>
		/// The second-tutorial keys here are shorter and often drop segments. For example, the
		/// order-wheel tap is just "t2.usertaps", so these values do not map to the first block by
		/// a string rule.
		/// </summary>
		public static readonly string T2_PLACED_NEW_ORDERS_ON_ORDERWHEEL_APSALAR = "t2.orderwheel.waiterplace";
		public static readonly string T2_TAPPED_ON_ORDER_WHEEL_APSALAR = "t2.usertaps";
		public static readonly string T2_TAPPED_ON_CLOSE_BUTTON_IN_ORDER_SCREEN_APSALAR = "t2.tapclosebutton";
		public static readonly string T2_INTRODUCED_TO_LINECOOK_APSALAR = "t2.linecookdialog.ok";
		public static readonly string T2_NOTIFIED_TO_TAP_SOUP_STATION_APSALAR = "t2.soupstationtapdialog.ok";
		public static readonly string T2_TAPPED_ON_SOUP_STATION_APSALAR = "t2.soupstation.usertap";
		public static readonly string T2_STARTED_APPLIANCE_INGREDIENT_TUTORIAL_APSALAR = "t2.appl_ingre.tutorialstart";
		public static readonly string T2_TAPPED_ON_CREAM_CART_BUTTON_APSALAR = "t2.creamcart.usertap";
		public static readonly string T2_TAPPED_ON_CLOSE_BUTTON_RECIPE_SCREEN_APSALAR = "t2.recipeclose.usertap";
		public static readonly string T2_TAPPED_ON_COLLECT_BUTTON_GOODIE_DIALOG_APSALAR = "t2.goodie_collectbutton.usertap";
		public static readonly string T2_TAPPED_ON_CREAM_STORE_BUILDING_APSALAR = "t2.creamstorebuilding.usertap";
		public static readonly string T2_CREAM_STORE_WELCOME_DIALOG_OK_PRESSED_APSALAR = "t2.creamstorewelcomedialog.ok";
		public static readonly string T2_CREAM_STORE_CART_TUTORIAL_DIALOG_OK_PRESSED_APSALAR = "t2.creamstorecarttutdialog.ok";
		public static readonly string T2_GOODIE_INTRODUCTION_OK_PRESSED_APSALAR = "t2.store.goodie_intro.ok";
		public static readonly string T2_CREAM_STORE_BUY_BUTTON_PRESSED_APSALAR = "t2.creamstorebuy.usertap";
		public static readonly string T2_CREAM_STORE_CLOSE_BUTTON_PRESSED_APSALAR = "t2.creamstoreclose.usertap";
		/// <summary>
		/// This field name ends in _APSALR, not _APSALAR, so callers must use that exact spelling
		/// to reach it.
		/// </summary>
		public static readonly string T2_COMPLETED_APPLIANCE_INGREDIENT_TUTORIAL_APSALR = "t2.appl_ingre.tutorialcomplete";
		public static readonly string T2_SOUP_STATION_TAPPED_TO_COOK_APSALAR = "t2.soupstationtocook.usertap";
		public static readonly string T2_COOK_BUTTON_PRESSED_IN_RECIPE_SCENE_APSALAR = "t2.recipecook.usertap";
		public static readonly string T2_INSTANT_BUTTON_PRESSED_IN_RECIPE_SCENE_APSALAR = "t2.recipeinstacook.usertap";
		public static readonly string T2_SOUP_STATION_TAPPED_TO_COLLECT_RECIPE_APSALAR = "t2.soupstationcollect.usertap";
		public static readonly string T2_FIRST_DISH_COOKED_WELCOM_DIALOG_OK_PRESSED_APSALAR = "t2.firstdishdialog.ok";
		public static readonly string T2_ORDER_WHEEL_TAPPED_TO_SERVE_FIRST_COOKED_RECIPE_APSALAR = "t2.orderwheelservefirstdish.ok";
		public static readonly string T2_SECOND_LEVEL_TUTORIAL_COMPLETED_APSALAR = "t2.complete";
		
		
		// Tutorial Level 3 Event Names
		public static readonly string T3_TUTORIAL_STARTED_APSALAR = "t3.start";
		/// <summary>
		/// This value has the same tail as the first block's "Tutorial3.goaldialogshown", with
		/// "t3." as the prefix.
		/// </summary>
		public static readonly string T3_TUTORIAL_GOALDIALOGSHOWN_APSALAR = "t3.goaldialogshown";
		public static readonly string T3_OBJECT_PLACEMENT_TUTORIAL_STARTED_APSALAR = "t3.objectplacetut.start";
		public static readonly string T3_PLACE_NEW_TABLE_DIALOG_OK_PRESSED_APSALAR = "t3.placenewtabledialog.ok";
		public static readonly string T3_TAPPED_HUD_OPEN_BUTTON_APSALAR = "t3.hudopenbutton.usertap";
		public static readonly string T3_TAPPED_HUD_TABLE_BUTTON_APSALAR = "t3.hudtablebutton.usertap";
		public static readonly string T3_TABLE_SUCCESSFULLY_PALCED_APSALAR = "t3.tableplacesuccess";
		public static readonly string T3_OBJECT_PLACEMENT_TUTORIAL_COMPLETE_APSALAR = "t3.objectplacetut.complete";
		public static readonly string T3_THIRD_LEVEL_TUTORIAL_COMPLETED_APSALAR = "t3.complete";
		
		
		//Tutorial Level 4 Event Names
		public static readonly string T4_TUTORIAL_STARTED_APSALAR = "t4.start";
		/// <summary>
		/// This key keeps the long underscored form "told_to_wait_new_order", unlike the compressed
		/// style of the keys around it.
		/// </summary>
		public static readonly string T4_TOLD_TO_WAIT_FOR_NEW_ORDER_APSALAR = "t4.told_to_wait_new_order";
		public static readonly string T4_WAITER_PLACED_WHATSNEW_ORDER_APSALAR = "t4.whatsnewwaiterplace";
		public static readonly string T4_TAPPED_ON_ORDERWHEEL_TO_CHECK_WHATSNEW_APSALAR = "t4.whatsneworderwheel.usertap";
		public static readonly string T4_TAPPED_ON_CLOSE_BUTTON_IN_ORDER_SCREEN_APSALAR = "t4.orderclosebutton.usertap";
		public static readonly string T4_TAPPED_ON_SOUP_STATION_TO_COOK_WHATSNEW_APSALAR = "t4.soupstationtocook.usertap";
		public static readonly string T4_TOMATO_SOUP_INFO_DIALOG_OK_PRESSED_APSALAR = "t4.tomatosoupinfodialog.ok";
		public static readonly string T4_TAPPED_CLOSE_BUTTON_IN_RECIPE_SCREEN_APSALAR = "t4.recipeclosebutton.usertap";
		public static readonly string T4_BACKYARD_TUTORIAL_STARTED_APSALAR = "t4.backyardtut.start";
		public static readonly string T4_GARDNER_WELCOME_DIALOG_OK_PRESSED_APSALAR = "t4.backyardtut.welcome.ok";
		public static readonly string T4_GARDNER_SECOND_INFO_DIALOG_OK_PRESSED_APSALAR = "t4.backyardtut.infodialog.ok";
		public static readonly string T4_TAPPED_ON_SOIL_PLOT_TO_OPEN_UI_APSALAR = "t4.backyardtut.soilplot.usertap";
		public static readonly string T4_TAPPED_ON_BUY_BUTTON_TO_PURCHASE_SEEDS_APSALAR = "t4.backyardtut.seedsbuy.usertap";
		public static readonly string T4_SWIPED_ON_SOIL_PLOTS_TO_SEED_APSALAR = "t4.backyardtut.soilplot.userswipe";
		public static readonly string T4_GARDNER_COMPLETED_SEEDING_APSALAR = "t4.backyardtut.gardnerseed.done";
		public static readonly string T4_INSTANT_COMPLETE_DIALOG_IS_PRESENTED_APSALAR = "t4.backyardtut.instadialog.ok";
		public static readonly string T4_HARVEST_DIALOG_IS_PRESENTED_APSALAR = "t4.backyardtut.harvestdialog";
		public static readonly string T4_GARDNER_COMPLETED_HARVESTING_APSALAR = "t4.backyardtut.harvestcomplete";
		public static readonly string T4_BACKYARD_TUTORIAL_COMPLETED_APSALAR = "t4.backyardtut.complete";
		public static readonly string T4_MENUCARD_DIALOG_OK_PRESSED_APSALAR = "t4.menudialog.ok";
		public static readonly string T4_MENUCARD_CLOSE_BUTTON_TAPPED_APSALAR = "t4.menuclose.ok";
		/// <summary>
		/// These two menu-card keys exist only in this block; the first block has no counterpart
		/// for "addedtomenu" or "menucardshown".
		/// </summary>
		public static readonly string T4_MENUCARD_ADDEDTOMENU_DIALOG_OK_PRESSED_APSALAR = "t4.menudialog.addedtomenu";
		public static readonly string T4_MENUCARD_OPENED_BUTTON_TAPPED_APSALAR = "t4.menudialog.menucardshown";
		public static readonly string T4_MENUTABLE_INFO_DIALOG_OK_PRESSED_APSALAR = "t4.menutable_dialog.ok";
		public static readonly string T4_SERVE_BUTTON_TAPPED_FOR_TOMATO_SOUP_APSALAR = "t4.tomatosoupserve.usertap";
		public static readonly string T4_GOODLUCK_DIALOG_OK_PRESSED_APSALAR = "t4.goodluckdialog.ok";
		public static readonly string T4_FOURTH_LEVEL_TUTORIAL_COMPLETED_APSALAR = "t4.complete";
		
		
		// Tutorial 5 Event Names
		public static readonly string T5_FIFTH_LEVEL_TUTORIAL_STARTED_APSALAR = "t5.start";
		public static readonly string T5_NOTIFIED_TO_ADD_FRIENDS_DIALOG_OK_PRESSED_APSALAR = "t5.addfriendnotifydialog.ok";
		public static readonly string T5_TAPPED_ON_SOCIAL_BUTTON_APSALAR = "t5.socialbutton.usertap";
		public static readonly string T5_ADDFRIEND_DIALOG_OK_BUTTON_PRESSED_APSALAR = "t5.addfrienddialog.ok";
		public static readonly string T5_BOT_RESTAURENT_HIGHLIGHT_ANIM_SHOWN_APSALAR = "t5.botrestohighlight";
		public static readonly string T5_BOT_RESTAURENT_ICON_TAPPED_APSALAR = "t5.botresto.usertap";
		public static readonly string T5_BOT_RESTAURENT_WELCOME_DIALOG_OK_PRESSED_APSALAR = "t5.botrestodialog.ok";
		public static readonly string T5_NOTIFIED_OF_HOME_BUTTON_APSALAR = "t5.botrestohomenotify.ok";
		public static readonly string T5_TAPPED_HOME_BUTTON_IN_BOT_RESTAURENT_APSALAR = "t5.botrestohomebutton.usertap";
		/// <summary>
		/// These three fields sit in the fifth-tutorial group but their values start with "t5.",
		/// "t6." and "t7.". They have no counterpart in the first block.
		/// </summary>
		public static readonly string T5_FIFTH_LEVEL_TUTORIAL_EXPLORE_FRENCH_CUISNE = "t5.reachlevel6explorefrenchcuisinedialog";
		public static readonly string T6_SIXTH_LEVEL_TUTORIAL_COOK_BBQ_SERVING = "t6.cookservingofbbqchicken";
		public static readonly string T7_SEVENTH_LEVEL_TUTORIAL_BBQ_COMPL = "t7.bbqcookingcompleted";
		public static readonly string T5_FRIEND_NOTIFICATION_DIALOG_OK_PRESSED_APSALAR = "t5.friendnotifydialog.ok";
		public static readonly string T5_TAPPED_ON_SOCIAL_BUTTON_WITH_GIFT_ANIMATION_APSALAR = "t5.socialgiftnotify.usertap";
		public static readonly string T5_NOTIFIED_ABOUT_GIFT_FROM_BOT_APSALAR = "t5.botgiftnotifydialog.ok";
		public static readonly string T5_TAPPED_ON_CHECKBOX_BOT_ICON_APSALAR = "t5.socialuicheckbox.usertap";
		public static readonly string T5_TAPPED_ON_ACCEPT_BUTTON_IN_SOCIAL_UI_APSALAR = "t5.socialuiaccept.usertap";
		public static readonly string T5_TAPPED_ON_CLOSE_BUTTON_IN_SOCIAL_UI_APSALAR = "t5.socialuiclose.usertap";
		public static readonly string T5_TAPPED_ON_ADDFRIEND_TAB_IN_SOCIAL_UI_APSALAR = "t5.addfriendtab.usertap";
		public static readonly string T5_ADDFRIEND_INFO_DIALOG_OK_PRESSED_APSALAR = "t5.addfriend_infodialog.ok";
		public static readonly string T5_GOODIES_PANEL_INFO_DIALOG_OK_PRESSED_APSALAR = "t5.goodiesinfodialog.ok";
		public static readonly string T5_FIFTH_LEVEL_TUTORIAL_COMPLETED_APSALAR = "t5.complete";
		/// <summary>
		/// These three keep the "_Fb" form of the first block and only shorten the prefix to "t5".
		/// </summary>
		public static readonly string T5_FB_LOGIN_ALERT_SHOWN_TO_USER_APSALAR = "t5_Fb.loginAlert.shown";
		public static readonly string T5_FB_LOGIN_ALERT_USER_LOGGED_IN_YES_APSALAR = "t5_Fb.logged_in.yes";
		public static readonly string T5_FB_LOGIN_ALERT_USER_LOGGED_IN_NO_APSALAR = "t5_Fb.logged_in.no";
		public static readonly string T6_TUTORIAL_STARTED_APSALAR = "t6.start";
		public static readonly string T6_STARUP_TUTORIAL_CONGRATS_DIALOG_OK_PRESSED_APSALAR = "t6.starupcongrats.ok";
		public static readonly string T6_GETCLASSY_DIALOG_OK_PRESSED_APSALAR = "t6.getclassydialog.ok";
		public static readonly string T6_SINGER_STAGE_USER_TAPPED_APSALAR = "t6.singerstage.usertap";
		public static readonly string T6_SINGER_STAGE_INFO_DIALOG_OK_PRESSED_APSALAR = "t6.singerstagedialog.ok";
		public static readonly string T6_SINGER_STAGE_COLLECT_BUTTON_INFO_DIALOG_OK_PRESSED_APSALAR = "t6.singerstagecollectdialog.ok";
		public static readonly string T6_SINGER_STAGE_UPGRADE_INFO_DIALOG_OK_PRESSED_APSALAR = "t6.singerstageupgradedialog.ok";
		public static readonly string T6_TUTORIAL_COMPLETED_APSALAR = "t6.complete";

		/// <summary>
		/// The redesign and cart keys shorten "tutorial" to "tuto", and the cart prefix is written
		/// "tCart".
		/// </summary>
		public static readonly string T7_REDISIGN_TUTORIAL_STARTED_APSALAR = "t7.redisign_tuto.started";
		public static readonly string T7_REDISIGN_TUTORIAL_COMPLETED_APSALAR = "t7.redisign_tuto.completed";
		public static readonly string T_CART_TUTORIAL_SHOWN_APSALAR = "tCart.cartbutton.shown";
		public static readonly string T_CART_LIST_TUTORIAL_SHOWN_APSALAR = "tCart.list_view.shown";

		// Ingame Events
		public static readonly string INAPP_STORE_ENTERED_APSALAR = "InApp.store.entered";
		/// <summary>
		/// The cash and coin pack keys here drop the "cash_store" or "coin_store" segment, giving
		/// "InApp.cash_pack.user_tapped" against the longer first-block key.
		/// </summary>
		public static readonly string INAPP_CASH_STORE_PACK_TAPPED_APSALAR = "InApp.cash_pack.user_tapped";
		public static readonly string INAPP_CASH_STORE_PACK_PURCHASE_APSALAR = "InApp.cash_pack.%s.purchase";
		public static readonly string INAPP_STORE_EXIT_APSALAR = "InApp.store.exit";
		public static readonly string INAPP_COIN_STORE_PACK_TAPPED_APSALAR = "InApp.coin_pack.user_tapped";
		public static readonly string INAPP_COIN_STORE_PACK_PURCHASE_APSALAR = "InApp.coin_pack.%s.purchase";
		public static readonly string INAPP_STORE_PURCHASE_SUCCESS_APSALAR = "InApp.store.purchase_success";
		public static readonly string INAPP_STORE_PURCHASE_CANCELLED_APSALAR = "InApp.store.purchase_cancelled";
		
		/// <summary>
		/// This block has only a success key for goodie-trade packs, with no %s marker and no fail
		/// key, so the pack is not part of the key.
		/// </summary>
		public static readonly string INAPP_TRADE_GOODIES_PACK_PURCHASE_SUCCESS_APSALAR = "InApp.Trade.purchase_success";

		/// <summary>
		/// These social keys drop the "Goodie" segment used in the first block. The one exception
		/// is SOCIAL_ADDED_FRIEND_APSALAR, which has the same value as its first-block twin.
		/// </summary>
		public static readonly string SOCIAL_ADDED_FRIEND_APSALAR = "Social.Friend.Added";
		public static readonly string SOCIAL_GIFTSENT_FRIEND_GOODIE_APSALAR = "Social.Friend.GiftSent";
		public static readonly string SOCIAL_GIFTSENT_BOT_GOODIE_APSALAR = "Social.Bot.GiftSent";
		public static readonly string SOCIAL_GIFTRECEIVED_FRIEND_GOODIE_APSALAR = "Social.Friend.GiftReceived";
		public static readonly string SOCIAL_GIFTRECEIVED_BOT_GOODIE_APSALAR = "Social.Bot.GiftReceived";
		public static readonly string SOCIAL_HELPMERECEIVED_FRIEND_GOODIE_APSALAR = "Social.Friend.HelpMeReceived";
		public static readonly string SOCIAL_HELPMERCEIVED_BOT_GOODIE_APSALAR = "Social.Bot.HelpMeReceived";
		public static readonly string SOCIAL_ASKED_FRIEND_GOODIE_STARTED_APSALAR = "Social.Friend.AskedStarted";
		public static readonly string SOCIAL_ASKED_BOT_GOODIE_STARTED_APSALAR = "Social.Bot.Asked.Started";
		public static readonly string SOCIAL_ASKED_FRIEND_GOODIE_COMPLETED_APSALAR = "Social.Friend.Asked.Completed";
		public static readonly string SOCIAL_ASKED_BOT_GOODIE_COMPLETED_APSALAR = "Social.Bot.Asked.Completed";


		/// <summary>
		/// The core-loop keys here start with "Corelp." and shorten "customer" to "cust". The order
		/// keys keep their full middle segments.
		/// </summary>
		public static readonly string CORELOOP_CUSTOMER_SEATED_APSALAR = "Corelp.cust.seated";
		public static readonly string CORELOOP_WAITER_RECIEVED_ORDER_APSALAR = "Corelp.order.waiter.received";
		public static readonly string CORELOOP_WAITER_PALCED_ORDER_APSALAR = "Corelp.order.waiter.placed";
		public static readonly string CORELOOP_USER_READ_ORDER_APSALAR = "Corelp.order.user.read";
		public static readonly string CORELOOP_USER_PREAPRED_RECIPE_APSALAR = "Corelp.order.user.prep_recp";
		public static readonly string CORELOOP_USER_TAPPED_SERVE_BUTTON_APSALAR = "Corelp.order.user.served";
		public static readonly string CORELOOP_CUSTOMER_RECIPE_SERVED_APSALAR = "Corelp.cust.recipe_served";
		public static readonly string CORELOOP_CUSTOMER_COMPLETED_EATING_APSALAR = "Corelp.cust.completed_eating";
		public static readonly string CORELOOP_USER_COLLECTS_COINS_XP_APSALAR = "Corelp.user.collects_coin_xp";

		/// <summary>
		/// These four values, along with the menu-stand key, are character-for-character equal to
		/// their first-block twins. Comparing by value cannot tell which block a key came from.
		/// </summary>
		public static readonly string SETTING_MUSIC_APSALAR = "Setting.Music";
		public static readonly string SETTING_SFX_APSALAR = "Setting.Sfx";
		public static readonly string SETTING_OTHER_APSALAR = "Setting.Other";

		public static readonly string MENU_STAND_TAPPED_APSALAR = "Menustand.Tapped";


		public static readonly string UTILITIES_OPENED_SINGER_STAGE_APSALAR = "Util.Opened.Singer_Stage";
		public static readonly string UTILITIES_OPENED_WINECOUNTER_APSALAR = "Util.Opened.Wine_Counter";
		public static readonly string UTILITIES_OPENED_PARKING_LOT_APSALAR = "Util.Opened.Parking_Lot";

		
		/// <summary>
		/// The "Locked" keys exist only in this block. They pair with the "Opened" keys above and
		/// share their last segments.
		/// </summary>
		public static readonly string UTILITIES_LOCKED_SINGER_STAGE_APSALAR = "Util.Locked.Singer_Stage";
		public static readonly string UTILITIES_LOCKED_WINECOUNTER_APSALAR = "Util.Locked.Wine_Counter";
		public static readonly string UTILITIES_LOCKED_PARKING_LOT_APSALAR = "Util.Locked.Parking_Lot";
		

		public static readonly string STORE_DAIRY_ENTERED_APSALAR = "Store.Dairy.Entered";
		public static readonly string STORE_MEAT_ENTERED_APSALAR = "Store.Meat.Entered";
		public static readonly string STORE_SUPERMARKET_ENTERED_APSALAR = "Store.Supermarket.Entered";
		
		
		/// <summary>
		/// The first block's add-friend key ends "Request.Sent", while this one ends "Invite.Sent".
		/// The "Added" key that follows has no counterpart in the first block.
		/// </summary>
		public static readonly string FACEBOOK_ADDFRIEND_SEND_APSALAR = "Fb.AddFriend.Invite.Sent";
		public static readonly string FACEBOOK_ADDFRIEND_ADDED_APSALAR = "Fb.AddFriend.Added";
		
		/// <summary>
		/// The starter-pack keys here have no %s marker and name "pack1" in the first segment. The
		/// two offer-pack keys after them exist only in this block.
		/// </summary>
		public static readonly string STARTER_PACK_PURCHASED_APSALAR = "Starter_pack1.purchased";
		public static readonly string STARTER_PACK_CLOSED_APSALAR = "Starter_pack1.closed";
		public static readonly string OFFER_PACK_PURCHASED_APSALAR = "Offer_pack.purchased";
		public static readonly string OFFER_PACK_SHOWN_APSALAR = "Offer_pack.Shown";

		public static readonly string RATE_NOW_DIALOG_RATE_TAPPED_APSALAR = "Ratenow.rate";
		public static readonly string RATE_NOW_DIALOG_REMAINDLATER_TAPPED_APSALAR = "Ratenow.remaindlater";
		public static readonly string RATE_NOW_DIALOG_NOTHANKS_TAPPED_APSALAR = "Ratenow.nothanks";
		
		/// <summary>
		/// This is the only second-block key with a %d marker other than the star-goal template.
		/// The limit value is appended as the third segment.
		/// </summary>
		public static readonly string GOODIE_LIMIT_INCREASED_APSALR = "GoodieLimit.Incr.%d";
		public static readonly string INVITE_FRIND_VIA_FACEBOOK_APSALR = "Invite.via.Facebook";
		public static readonly string INVITE_FRIND_VIA_MAIL_APSALR = "Invite.via.Mail";
		/// <summary>
		/// The _FB variants use underscores only, with no dots, so they form a single segment
		/// apiece.
		/// </summary>
		public static readonly string INVITE_FRIND_VIA_FACEBOOK_APSALR_FB = "Invite_via_Facebook";
		public static readonly string INVITE_FRIND_VIA_MAIL_APSALR_FB = "Invite_via_Mail";

		public static readonly string VISIT_RANDOM_CHEF_APSALR = "Visit.Random_Chef";
		public static readonly string VISIT_FRIEND_APSALR = "Visit.Friend";
		/// <summary>
		/// This field has no _APSALR suffix, yet it sits with that group and has no counterpart in
		/// the first block.
		/// </summary>
		public static readonly string VISIT_RECENT_HELPER = "Visit.Recent_Helper";

		public static readonly string FB_LOGIN_FROM_CHEFS_CIRCLE_APSALR = "Fb.logged.chefscircleUI";
		public static readonly string FB_LOGIN_FROM_DIALOG_APSALR = "Fb.logged.dialog";
		
		
		/// <summary>
		/// These five values are identical to the first block's star-level keys.
		/// </summary>
		public static readonly string STAR_LEVEL_1_ACHIVED_APSALR = "Starup.Achieved.Level1";
		public static readonly string STAR_LEVEL_2_ACHIVED_APSALR = "Starup.Achieved.Level2";
		public static readonly string STAR_LEVEL_3_ACHIVED_APSALR = "Starup.Achieved.Level3";
		public static readonly string STAR_LEVEL_4_ACHIVED_APSALR = "Starup.Achieved.Level4";
		public static readonly string STAR_LEVEL_5_ACHIVED_APSALR = "Starup.Achieved.Level5";
		/// <summary>
		/// As in the first block, the integer comes before the string. For example, 3 and "Decor"
		/// give "StarL3.Goal_Decor.Achvd".
		/// </summary>
		public static readonly string STAR_LEVEL_INDIVIDUAL_GOAL_ACHIEVED_APSALR = "StarL%d.Goal_%s.Achvd";

		/// <summary>
		/// These four keys use neither the numbered tutorial prefixes nor a block suffix. The three
		/// tutorial ones start with "Tutorial." with no number, and PLAY_IN_LUXURY_ACTIVATE is a
		/// single segment with no dots.
		/// </summary>
		public static readonly string T_FIRST_ORDER_PLACED_AT_TABLE = "Tutorial.first_order.placed_at_table";
		public static readonly string T_FIRST_DISH_SERVED = "Tutorial.first_dish.served";
		public static readonly string T_FIRST_ORDER_FOR_TABLE = "Tutorial.first_order.for_table";
		public static readonly string PLAY_IN_LUXURY_ACTIVATE = "Play_In_Luxury_Activate";

		/// <summary>
		/// Pictures of the characters that greet in tutorial dialogs, from 1.
		/// </summary>
		public enum TutorialGreetingImageID
		{
			/// <summary>
			/// The numbering starts at 1, so the enum's default value 0 matches no named member. A
			/// field of this type left unassigned holds 0.
			/// </summary>
			ePlayerCharacter_Chef_Welcome = 1,
			ePlayerCharacter_Gardener_Good_News = 2,
			ePlayerCharacter_Salesman_Welcome = 3,
			ePlayerCharacter_Neighbor_Welcome = 4,
			ePlayerCharacter_Kathy_Greetings = 5,
			ePlayerCharacter_Caterer_End = 6
		}

		/// <summary>
		/// Reasons of instant purchases (SCEventManager.SetBypassGlobalVariables).
		/// </summary>
		public class BYPASS_ReasonForPurchase
		{
			/// <summary>
			/// As a const, this value is copied into calling code when that code is compiled, so
			/// changing it means rebuilding every caller. Being a plain int, it has no type check
			/// against other integer codes.
			/// </summary>
			public const int ReasonBuyFloor = 1;
		}

		/// <summary>
		/// This enum also starts at 1, so its default 0 is unnamed. Its values share integers with
		/// the enums below; cast to int, a 1 here cannot be told from a 1 there.
		/// </summary>
		public enum CASH_SINK_REASON
		{
			BOUGHT_GOODIES = 1,
			BOUGHT_CHEF_HATS = 2,
			UPGRADE_GOODIES = 3
		}

		public enum CHEF_HAT_SOURCE
		{
			/// <summary>
			/// This enum has a single member, so any other integer cast to this type holds no named
			/// value.
			/// </summary>
			BOUGHT = 1
		}

		public enum IAP_PURCHASE_TYPE
		{
			/// <summary>
			/// The values 1 and 2 here coincide with the first two values of CASH_SINK_REASON. Keep
			/// each value in its own type rather than mixing them as bare integers.
			/// </summary>
			GODIES = 1,
			CHEF_HATS = 2
		}
	}
}
