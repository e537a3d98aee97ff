/*
 * Holds the game's image resource locations as compile-time string constants in one class, so UI
 * and scene code can name a picture by constant instead of repeating its relative path. Most
 * values are file paths under the assets images tree. A few end with a slash and serve as folder
 * prefixes, and one is a web prefix rather than a local file. The class has no state or behaviour,
 * only constants.
 */
namespace StarChef
{
	/// <summary>
	/// Because these are const fields, the compiler copies each value into every place that uses
	/// it. A changed path therefore reaches other assemblies only after they are rebuilt.
	/// </summary>
	public class SCImagePathsHeader
	{
		/// <summary>
		/// Dialog title artwork comes first, then the mascot figures. Each full-figure constant is
		/// followed by its Head counterpart, which points to a different file in the same tutorials
		/// folder.
		/// </summary>
		public const string kSCWelcomeTextImagePath = "assets/images/ui_graphics/dialogs/welcome_text.png";
		public const string kSCAwesomeTextImagePath = "assets/images/ui_graphics/dialogs/awesome_text.png";
		public const string kSCGreetingsChefTextImagePath = "assets/images/ui_graphics/dialogs/greetings_chef.png";
		public const string kSCCateringTextImagePath = "assets/images/ui_graphics/dialogs/catering_text.png";
		public const string kSCFemaleChefMascotImagePath = "assets/images/ui_graphics/tutorials/welcome_chef.png";
		public const string kSCFemaleChefMascotHeadImagePath = "assets/images/ui_graphics/tutorials/f_chef.png";
		public const string kSCGardenerMascotImagePath = "assets/images/ui_graphics/tutorials/gardener.png";
		public const string kSCGardenerMascotHeadImagePath = "assets/images/ui_graphics/tutorials/m_gardener.png";
		public const string kSSalesmanMascotImagePath = "assets/images/ui_graphics/tutorials/salesman.png";
		public const string kSSalesmanMascotHeadImagePath = "assets/images/ui_graphics/tutorials/m_salesman.png";
		public const string kSCNeighbourMascotImagePath = "assets/images/ui_graphics/tutorials/m_mascot.png";
		public const string kSCNeighbourMascotHeadImagePath = "assets/images/ui_graphics/tutorials/m_neighbour.png";
		public const string kSCKathyImagePath = "assets/images/ui_graphics/tutorials/f_kathy.png";
		public const string kSCKathyHeadImagePath = "assets/images/ui_graphics/tutorials/f_kathy_icon.png";
		public const string kSCBuyButtonGlowImagePath = "assets/images/ui_graphics/common/button_glow.png";
		public const string kSCCloseButtonGlowImagePath = "assets/images/ui_graphics/common/close_glow.png";
		public const string kSCOrderTicketGlowImagePath = "assets/images/ui_graphics/order_scene/order_paper_glow.png";

		public const string kDummyWallImage = "assets/images/ui_graphics/decorative_scene/dummy_wall.png";
		public const string kDummyGardenWallImage = "assets/images/ui_graphics/decorative_scene/dummy_garden_wall.png";

		public const string kRightArrowImage = "assets/images/ui_graphics/common/arrow_r_0001.png";
		public const string kLeftArrowImage = "assets/images/ui_graphics/common/arrow_l_0001.png";


		public const string kCoinImage = "assets/images/ui_graphics/gameplay_scene/coin_icon.png";
		public const string kCashImage = "assets/images/ui_graphics/gameplay_scene/cash_icon.png";
		public const string kGoodieImage = "assets/images/ui_graphics/gameplay_scene/goodies_icon.png";

		/// <summary>
		/// Each store in the ingredient scene has a board and a canopy image. The super market pair
		/// does not share one naming pattern: its board is market_store_board while its canopy is
		/// super_market_store_canopy.
		/// </summary>
		public const string kDairyStoreBoard = "assets/images/ui_graphics/ingredient_scene/dairy_store_board.png";
		public const string kDairyStoreCanopy = "assets/images/ui_graphics/ingredient_scene/dairy_store_canopy.png";
		public const string kMeatStoreBoard = "assets/images/ui_graphics/ingredient_scene/meat_store_board.png";
		public const string kMeatStoreCanopy = "assets/images/ui_graphics/ingredient_scene/meat_store_canopy.png";

		public const string kSuperMarketStoreBoard = "assets/images/ui_graphics/ingredient_scene/market_store_board.png";
		public const string kSuperMarketStoreCanopy = "assets/images/ui_graphics/ingredient_scene/super_market_store_canopy.png";

		public const string kChefStoreBoard = "assets/images/ui_graphics/ingredient_scene/chef_store_board.png";
		public const string kChefStoreCanopy = "assets/images/ui_graphics/ingredient_scene/chef_store_canopy.png";

		public const string kChefIcon = "assets/images/ui_graphics/common/chef_icon.png";
		public const string kStationChefIcon = "assets/images/ui_graphics/common/station_chef_icon.png";
		public const string kSousChefIcon = "assets/images/ui_graphics/common/sous_chef_icon.png";
		public const string kHeadChefIcon = "assets/images/ui_graphics/common/head_chef_icon.png";
		public const string kExecChefIcon = "assets/images/ui_graphics/common/executive_chef_icon.png";
		public const string kStarChefIcon = "assets/images/ui_graphics/common/star_chef_icon.png";
		/// <summary>
		/// These three values are folder prefixes ending in a slash, not files, so a file name is
		/// appended to them. For example, the tutorials prefix plus gardener.png gives exactly the
		/// value of kSCGardenerMascotImagePath. Removing the trailing slash would drop the
		/// separator from every joined path.
		/// </summary>
		public const string kChefImagePath = "assets/images/ui_graphics/tutorials/";
		public const string kFoodTypeImagePath = "assets/images/ui_graphics/gameplay_scene/";
		public const string kCuisineTextImagePath = "assets/images/ui_graphics/dialogs/";

		public const string kSCTileHighlightImagePath = "assets/images/ui_graphics/common/floor_outline.png";

		/// <summary>
		/// Three variants of the like icon that differ only in the _n, _p and _d suffix of the file
		/// name.
		/// </summary>
		public const string kSCImagePathLikeIcon_N = "assets/images/ui_graphics/social_scene/like_icon_n.png";
		public const string kSCImagePathLikeIcon_P = "assets/images/ui_graphics/social_scene/like_icon_p.png";
		public const string kSCImagePathLikeIcon_D = "assets/images/ui_graphics/social_scene/like_icon_d.png";

		/// <summary>
		/// The delivery bike carrier has two images in the same character folder.
		/// kSCImagePathDeliGuyBikeCarrierEmty points to bike_carrier.png, the file without a
		/// suffix.
		/// </summary>
		public const string kSCImagePathDeliGuyBikeCarrierFull = "assets/images/character/male/deliveryboy/001/bike_carrier_full.png";
		public const string kSCImagePathDeliGuyBikeCarrierEmty = "assets/images/character/male/deliveryboy/001/bike_carrier.png";
		/// <summary>
		/// The mystery box uses the same _n and _d suffix pair. The coin and XP rewards come from
		/// gameplay_scene, while the goody reward reuses an in_app_scene pack image.
		/// </summary>
		public const string kSCLoginBonusPanelMysteryBox = "assets/images/ui_graphics/social_scene/special_mystery_box_n.png";
		public const string kSCLoginBonusPanelMysteryBoxDisable = "assets/images/ui_graphics/social_scene/special_mystery_box_d.png";
		public const string kSCLoginBonusPanelCoin = "assets/images/ui_graphics/gameplay_scene/coin_gift.png";
		public const string kSCLoginBonusPanelGoody = "assets/images/ui_graphics/in_app_scene/goodies_pack_0003.png";
		public const string kSCLoginBonusPanelXp = "assets/images/ui_graphics/gameplay_scene/xp_gift_icon.png";

		/// <summary>
		/// kSCVideoAdCreditGoodies holds the same path as kSCLoginBonusPanelGoody and
		/// kSCGoodiePack, and kSCVideoAdCreditCoin the same as kSCCoinsPack. Replacing one of those
		/// files therefore changes every screen that uses any of these constants. The cash credit
		/// uses pack 0004, while kSCCashPack uses 0003.
		/// </summary>
		public const string kSCVideoAdCreditCash = "assets/images/ui_graphics/in_app_scene/cash_pack_0004.png";
		public const string kSCVideoAdCreditCoin = "assets/images/ui_graphics/in_app_scene/coin_pack_0003.png";
		public const string kSCVideoAdCreditGoodies = "assets/images/ui_graphics/in_app_scene/goodies_pack_0003.png";

		/// <summary>
		/// Each booster has an icon in in_app_scene and a thumbnail in common. Only the goodies and
		/// cook time boosters also define an active panel image.
		/// </summary>
		public const string kSCBoosterGoodiesActivePanelPath = "assets/images/ui_graphics/common/goodies_booster_pack_active.png";
		public const string kSCBoosterGoodiesIconPath = "assets/images/ui_graphics/in_app_scene/goodies_unlimited.png";
		public const string kSCBoosterGoodiesThumbnailPath = "assets/images/ui_graphics/common/goodies_booster_pack_icon.png";

		public const string kSCBoosterCookTimeActivePanelPath = "assets/images/ui_graphics/common/cook_booster_pack_active.png";
		public const string kSCBoosterCookTimeIconPath = "assets/images/ui_graphics/in_app_scene/cook_half_time.png";
		public const string kSCBoosterCookTimeThumbnailPath = "assets/images/ui_graphics/common/cook_booster_pack_icon.png";

		public const string kSCBoosterOrderCoinsIconPath = "assets/images/ui_graphics/in_app_scene/coin_doubled.png";
		public const string kSCBoosterOrderCoinsThumbnailPath = "assets/images/ui_graphics/common/coin_booster_pack_icon.png";

		public const string kSCBoosterOrderXPIconPath = "assets/images/ui_graphics/in_app_scene/xp_doubled.png";
		public const string kSCBoosterOrderXPThumbnailPath = "assets/images/ui_graphics/common/xp_booster_pack_icon.png";

		public const string kSCBoosterPlantGrowthIconPath = "assets/images/ui_graphics/in_app_scene/crop_half_time.png";
		public const string kSCBoosterPlantGrowthThumbnailPath = "assets/images/ui_graphics/common/crop_booster_pack_icon.png";

		public const string kSCBoosterPlantYieldIconPath = "assets/images/ui_graphics/in_app_scene/yield_doubled.png";
		public const string kSCBoosterPlantYieldThumbnailPath = "assets/images/ui_graphics/common/yield_booster_pack_icon.png";
		public const string kPlayButtonIconPath = "assets/images/ui_graphics/gameplay_scene/play_btn.png";
		
		public const string kStorageRefrigPath = "assets/images/ui_graphics/common/storage_full_refrigerator.png";
		public const string kStorageVegRackPath = "assets/images/ui_graphics/common/storage_full_vegetable_rack.png";     
        public const string kStorageSteamTablePath = "assets/images/ui_graphics/common/storage_full_steam_table.png";

		public const string kCoinHolder = "assets/images/ui_graphics/common/coin_holder.png";
		public const string kCashHolder = "assets/images/ui_graphics/common/cash_holder.png";
		public const string kChefHatHolder = "assets/images/ui_graphics/common/chef_hat_holder.png";		
		/// <summary>
		/// Unlike the other constants, this value is a web prefix ending in a slash rather than a
		/// path under the assets tree.
		/// </summary>
		public const string kLevelUpShareIconPath = "http://www.studio.example/sc/share/";
		
		public const string kSCGoodiePack = "assets/images/ui_graphics/in_app_scene/goodies_pack_0003.png";
		public const string kSCCashPack = "assets/images/ui_graphics/in_app_scene/cash_pack_0003.png";
		public const string kSCCoinsPack = "assets/images/ui_graphics/in_app_scene/coin_pack_0003.png";
		public const string kChefHatStandard = "assets/images/ui_graphics/gameplay_scene/chef_hat_standard_icon.png";
		public const string kChefHatPremium = "assets/images/ui_graphics/gameplay_scene/chef_hat_premium_icon.png";
		public const string kXpImage = "assets/images/ui_graphics/gameplay_scene/xp_icon.png";
	}
}
