/*
 * One enum gathers the tags a single caller looks up. The first five have fixed numbers spaced a
 * hundred apart. The rest borrow their numbers from TopMenuTags and UserInterfaceSceneTags, so an
 * element found by one of these tags is the same element those enums name.
 */
namespace StarChef
{
	/// <summary>
	/// Tags read by SCUserInterfaceScene.CateringDialogsAndCurrencyAnimations.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum ElementTags
	{
		/// <summary>
		/// These fixed numbers step by 100 in the 2400000 range. A new fixed tag needs a number no
		/// other member here uses, because two members with equal values cannot be told apart when
		/// compared or converted back to a name.
		/// </summary>
		TAG_ATTRIBUTE_COLLECTED_ICON = 2400400,
		TAG_ATTRIBUTE_COLLECTED_TEXT = 2400500,
		TAG_FARM_DIALOG_SCENE = 2401900,
		TAG_FOOD_TRUCK_FLIP_RENDER_ELEMENTS = 2402000,
		TAG_TERRAIN_ITEM_INFO_SCENE = 2403800,
		/// <summary>
		/// The cash tag follows TopMenuTags, but the coin tag beside it is a plain number. If that
		/// enum is renumbered, only the cash value moves.
		/// </summary>
		TAG_TOP_MENU_CASH = (int)TopMenuTags.eSCTopMenuCashIconImage,
		TAG_TOP_MENU_COIN = 4003,
		/// <summary>
		/// From here on each tag is cast from UserInterfaceSceneTags, though names can differ. For
		/// example, TAG_POOL_PARTY_MAIN_DIALOG takes ePoolPartyRecipePickDialog.
		/// </summary>
		TAG_STAR_FIVE_STATUS_DIALOG = (int)UserInterfaceSceneTags.eStarFiveDialogSceneTag,
		TAG_CUISINE_INTRO_DIALOG = (int)UserInterfaceSceneTags.eCuisineIntroDialogSceneTag,
		TAG_NEW_RECIPE_COOK_DIALOG = (int)UserInterfaceSceneTags.eNewCookedRecipeSceneTag,
		TAG_CHEF_STORE_SLOT_DELETE_DIALOG = (int)UserInterfaceSceneTags.eStoreItemRemoveDialog,
		TAG_ORDER_NOW_SCENE = (int)UserInterfaceSceneTags.eOrderNowScene,
		TAG_ORDER_DELIVERED_SCENE = (int)UserInterfaceSceneTags.eOrderDeliveredScene,
		TAG_CATERING_ORDER_SCENE = (int)UserInterfaceSceneTags.eCateringOrderScene,
		TAG_CATERING_ORDER_COMPLETION_DIALOG = (int)UserInterfaceSceneTags.eCateringOrderCompletionDialog,
		TAG_CATERING_HELP_ALERT_DIALOG = (int)UserInterfaceSceneTags.eCateringHelpAlertDialog,
		TAG_CATERING_EXTEND_TIME_DIALOG = (int)UserInterfaceSceneTags.eCateringExtendTimeDialog,
		TAG_CATERING_CANCEl_EVENT_DIALOG = (int)UserInterfaceSceneTags.eCateringCancelEventDialog,
		TAG_CATERING_COLLECTION_DIALOG = (int)UserInterfaceSceneTags.eCateringCollectionScene,
		TAG_CATERING_CONTAINER_COLLECTION_SCENE = (int)UserInterfaceSceneTags.eCatContCollectionScene,
		TAG_CROP_STATUS_SCENE = (int)UserInterfaceSceneTags.eCropStatusScene,
		TAG_APPLIANCE_DELIVERY_STATUS_SCENE = (int)UserInterfaceSceneTags.eApplianceDeliveryStatusScene,
		TAG_TERRAIN_CONSTRUCTING_DIALOG = (int)UserInterfaceSceneTags.eTerrainConstructingStatusScene,
		TAG_SPL_DECORATIVE_STATUS_DIALOG = (int)UserInterfaceSceneTags.eSpecialDecorativeStatusScene,
		TAG_SPL_DECORATIVE_RENEW_DIALOG = (int)UserInterfaceSceneTags.eSpecialDecorativeRenewDialog,
		TAG_ORDER_BREAK_SCENE = (int)UserInterfaceSceneTags.eOrderDeliveryBreakScene,
		TAG_CATERING_COOL_DOWN_SCENE = (int)UserInterfaceSceneTags.eCateringCoolDownScene,
		TAG_ADD_WATER_SCENE = (int)UserInterfaceSceneTags.eAddWaterScene,
		TAG_POOL_PARTY_MAIN_DIALOG = (int)UserInterfaceSceneTags.ePoolPartyRecipePickDialog,
		/// <summary>
		/// The store screens: ingredients, appliances, table sets, decoratives, backyard items
		/// (eStoreFarmItemScene) and staff. The cook scene sits among them.
		/// </summary>
		TAG_INGREDIENTS_SCENE = (int)UserInterfaceSceneTags.eStoreIngredientsScene,
		TAG_RECIPECOOK_SCENE = (int)UserInterfaceSceneTags.eApplianceCookScene,
		TAG_APPLIANCES_SCENE = (int)UserInterfaceSceneTags.eStoreAppliancesScene,
		TAG_TABLESET_SCENE = (int)UserInterfaceSceneTags.eStoreTableSetsScene,
		TAG_DECORATIVES_SCENE = (int)UserInterfaceSceneTags.eStoreDecorativesScene,
		TAG_BACKYARD_ITEMS_SCENE = (int)UserInterfaceSceneTags.eStoreFarmItemScene,
		TAG_STAFFS_SCENE = (int)UserInterfaceSceneTags.eStoreStaffsScene,
		TAG_MENU_VIEW_DIALOG = (int)UserInterfaceSceneTags.eMenuViewSceneTag,
		TAG_STORE_CHEF_RECIPES_DIALOG = (int)UserInterfaceSceneTags.eRecipeStoreSceneTag,
		TAG_STORE_CHEF_REFRIGERATOR_DIALOG = (int)UserInterfaceSceneTags.eStoreRefrigeratorSceneTag,
		TAG_STORE_WOODEN_CABINET_DIALOG = (int)UserInterfaceSceneTags.eStoreWoodenCabinetSceneTag,
		/// <summary>
		/// The top menu bar's tag comes from UserInterfaceSceneTags, not from TopMenuTags as
		/// TAG_TOP_MENU_CASH does.
		/// </summary>
		TAG_TOP_MENU_BAR = (int)UserInterfaceSceneTags.eTopMenu
	}
}
