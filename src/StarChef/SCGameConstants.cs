/*
 * Gives the game's fixed numbers their names: entity categories and ids, loading and object
 * states, gardener states and tasks, shop and pack kinds, and the integer tags of dialog and
 * shop-scene elements. Every type here is an enum except one callback interface for in-app
 * purchase events and one struct of reminder flags. Several enums give a second name to a number
 * that an earlier member already holds, so two names reach the same value. Enums with similar
 * member names don't line up by value, so a cast from one to the other gives a different member.
 * Nothing here holds behaviour or shared state.
 */
using UnityEngine;

namespace StarChef {
/// <summary>
/// Category of a game entity. The unnamed members count up from 0, so Appliance is 1, Decorative 3,
/// FarmItems 4, Actor 6, Special 11 and PoolPartyGuest 16. The alias names further down (Character,
/// GardenPatch, Item, Object) take those same values, so 6 is both Actor and Character. ToString on
/// such a value may return either name, and a switch can't carry both names as separate case
/// labels.
/// </summary>
public enum SCGameEntityTypes {
    eSCGameEntityTypeNone = 0,
    eSCGameEntityTypeAppliance,
    eSCGameEntityTypeStorage,
    eSCGameEntityTypeDecorative,
    eSCGameEntityTypeFarmItems,
    eSCGameEntityTypeIngredients,
    eSCGameEntityTypeActor,
    eSCGameEntityTypeRecipe,
    eSCGameEntityTypeCustomer,
    eSCGameEntityTypeStore,
    eSCGameEntityTypeTerrain,
    eSCGameEntityTypeSpecial,
    eSCGameEntityTypeCollectible,
    eSCGameEntityTypeOutsideTraffic,
    eSCGameEntityTypeParkingLotPart,
    eSCGameEntityTypeCurrency,
    eSCGameEntityTypePoolPartyGuest,
    /// <summary>
    /// Equals 17, one more than PoolPartyGuest with None included, so it fits as the length of an
    /// array indexed by category. A new category has to go before it: placed after it, the category
    /// would get a value at or above Count and fall outside such an array.
    /// </summary>
    eSCGameEntityTypeCount,
    /// <summary>
    /// Names from 100 up are not categories of the id rule (no id maps to them), so
    /// eSCGameEntityTypeCount still counts the real categories.
    /// </summary>
    eSCGameEntitySubTypeFruit = 100,
    eSCGameEntitySubTypeVegetable = 101,
    eSCGameEntityTypeCAO = 102,
    /// <summary>The characters that a profile's staff places (waiters, chefs): the actors.</summary>
    eSCGameEntityTypeCharacter = eSCGameEntityTypeActor,
    /// <summary>
    /// From here on every value is written out explicitly, so reordering these lines changes no
    /// number. In the implicitly numbered run above Count, inserting a member shifts every later
    /// value by one.
    /// </summary>
    eSCGameEntityTypeChickenFarm = 104,
    eSCGameEntityTypeCookingStation = 105,
    eSCGameEntityTypeCooksMethod = 106,
    eSCGameEntityTypeFarmItemsSubTypeBaySeaSalt = 107,
    eSCGameEntityTypeFarmItemsSubTypeCropsFlowers = 108,
    eSCGameEntityTypeFarmItemsSubTypePlantsHerbsSpices = 109,
    eSCGameEntityTypeFarmItemsSubTypeTreesBushes = 110,
    eSCGameEntityTypeFoodTruckVan = 111,
    /// <summary>The farm's soil plots and crops as the saved game's loader names them.</summary>
    eSCGameEntityTypeGardenPatch = eSCGameEntityTypeFarmItems,
    /// <summary>
    /// The utility items (wine counter, stage, parking lot: SCUtilityItem), under their own
    /// category's number: built fresh, never pooled, and updated each frame for their timers.
    /// </summary>
    eSCGameEntityTypeItem = eSCGameEntityTypeSpecial,
    /// <summary>
    /// The objects a profile places that are neither appliance, storage nor special: the
    /// decoratives (tables, chairs, decorative farm objects), under their own category's number.
    /// </summary>
    eSCGameEntityTypeObject = eSCGameEntityTypeDecorative,
    eSCGameEntityTypePlacard = 115,
    eSCGameEntityTypeTowerFarm = 116,
    eSCGameEntityTypeUpgradingObj = 117
}

/// <summary>
/// Numbered 0 to 8 in declared order, so Done is 8 and compares greater than every other stage.
/// Inserting a stage in the middle moves every later number, which matters wherever a stage is
/// stored or compared as an integer.
/// </summary>
public enum SCGameLoadingStage {
    eSCGameLoadingStageNone = 0,
    eSCGameLoadingStageRequestServerTime,
    eSCGameLoadingStageRequestConfig,
    eSCGameLoadingStageReadConfig,
    eSCGameLoadingStageReadProfile,
    eSCGameLoadingStageLoadTerrain,
    eSCGameLoadingStageLoadProfile,
    eSCGameLoadingStageLoadMisc,
    eSCGameLoadingStageDone,
};

/// <summary>
/// Values run 0 to 9 in declared order: Idle 0, Redesigning 1, up to SelectedForUpgrade 9. An
/// unassigned field reads as Idle, because an enum field defaults to 0.
/// </summary>
public enum SCGameObjectDesignStates {
    eSCGameObjectStateIdle = 0,
    eSCGameObjectStateRedesigning,
    eSCGameObjectStateSelectedForPlacement,
    eSCGameObjectStateOrderedForPlacement,
    eSCGameObjectStateOrderedForHarvest,
    eSCGameObjectStatSelectedForWatering,
    eSCGameObjectStateCollectProduct,
    eSCGameObjectStateTutorialActive,
    eSCGameObjectStateTutorialInactive,
    eSCGameObjectStateSelectedForUpgrade
};

/// <summary>
/// None is 0, which is what an unassigned field holds; then Base 1, Object 2, Special 3.
/// </summary>
public enum SCGameObjectLayer {
    eGameObjectLayerNone = 0,
    eGameObjectLayerBase,
    eGameObjectLayerObject,
    eGameObjectLayerSpecial
}

/// <summary>
/// None 0 is the default of an unset field; Rearrange is 1 and Replace 2.
/// </summary>
public enum SCGameObjectManagerNewObjectType {
    None = 0,
    Rearrange,
    Replace
}

/// <summary>
/// Idle is 0, so a freshly defaulted field reads as Idle; then NewObject 1, ReArrange 2, Continues
/// 3.
/// </summary>
public enum SCGameObjectManagerStates {
    Idle = 0,
    NewObject,
    ReArrange,
    Continues,
}

/// <summary>
/// None 0 is what an unset field holds; Normal 1 and Flipped 2 are the two set choices.
/// </summary>
public enum SCGameObjectRedesignInitialState {
    eSCGameObjectRedesignInitialStateNone = 0,
    eSCGameObjectRedesignInitialStateNormal,
    eSCGameObjectRedesignInitialStateFlipped
}

/// <summary>
/// Each name's number equals the number it spells, Zero 0 through Nine 9, so casting a member to
/// int gives that count. Casting back names a member only for 0 to 9; any other int gives an
/// unnamed value.
/// </summary>
public enum SCGameObjectStates {
    eSCGameObjectStateZero = 0,
    eSCGameObjectStateOne,
    eSCGameObjectStateTwo,
    eSCGameObjectStateThree,
    eSCGameObjectStateFour,
    eSCGameObjectStateFive,
    eSCGameObjectStateSix,
    eSCGameObjectStateSeven,
    eSCGameObjectStateEight,
    eSCGameObjectStateNine
}

/// <summary>
/// Explicit ids grouped in blocks by thousands, from the 1000s up to the 16000s. Declaration order
/// does not follow value: CandyPress 1024 comes after SushiBar 1026, CommunityTruck 10180 before
/// OfferWall 10115, and the 12000s before the 11000s. Enum.GetValues returns the members sorted by
/// value, not in this order. No two names here share a value. An id with no name, such as 1005, is
/// still a legal value after a cast.
/// </summary>
public enum SCGameEntityId {
    eSCGameEntityIdSaladBar = 1001,
    eSCGameEntityIdWoodFireOven = 1002,
    eSCGameEntityIdSoupStation = 1003,
    eSCGameEntityIdBBQGrill = 1004,
    eSCGameEntityIdTortillaPress = 1006,
    eSCGameEntityIdOven = 1007,
    eSCGameEntityIdFoodCutter = 1008,
    eSCGameEntityIdChoppingTable = 1009,
    eSCGameEntityIdBlender = 1010,
    eSCGameEntityIdSpiceGrinder = 1011,
    eSCGameEntityIdSaucer = 1012,
    eSCGameEntityIdDishWasher = 1013,
    eSCGameEntityIdPastaAndNoodleMaker = 1014,
    eSCGameEntityIdBeverageStation = 1015,
    eSCGameEntityIdJuicerAndShaker = 1016,
    eSCGameEntityIdMexicanStation = 1017,
    eSCGameEntityIdFryer = 1018,
    eSCGameEntityIdSauteStation = 1019,
    eSCGameEntityIdDesertCombiStation = 1020,
    eSCGameEntityIdGardenBBq = 1021,
    eSCGameEntityIdDimSumStation = 1023,
    eSCGameEntityIdSushiBar = 1026,
    eSCGameEntityIdCandyPress = 1024,
    eSCGameEntityIdIndianStation = 1027,
    eSCGameEntityIdHawaiiStation = 1028,

    eSCGameEntityIdRefrigerator = 2001,
    eSCGameEntityIdSteamTable = 2002,
    eSCGameEntityIdVegRack = 2003,

    eSCGameEntityIdOutdoorWallLantern = 3241,
    eSCGameEntityIdMacawRed = 3346,
    eSCGameEntityIdMacawBlue = 3347,
    eSCGameEntityIdMacawGreen = 3348,
    eSCGameEntityIdPoolPartySpotLight = 3368,
    eSCGameEntityIdPoolPartyLadder = 3370,

    eSCGameEntityIdTomato = 4003,
    eSCGameEntityIdCream = 5014,

    eSCGameEntityIdDefaultWaiter = 6003,
    eSCGameEntityIdFatWaiter = 6015,
    eSCGameEntityIdBruce = 6018,
    eSCGameEntityIdGardenWaiter = 6020,
    eSCGameEntityIdGardenChef = 6021,
    eSCGameEntityIdThirdWaiter = 6025,
    eSCGameEntityIdPoolPartyWaiter = 6026,

    eSCGameEntityIdRoastedTomatoSoup = 7001,
    eSCGameEntityIdMushroomSoup = 7002,
    eSCGameEntityIdHamburger = 7006,
    eSCGameEntityIdItalianEggSandwich = 7009,
    eSCGameEntityIdPepperoniPizza = 7013,
    eSCGameEntityIdChickenSatay= 7015,
    eSCGameEntityIdHotAndSourSoup = 7016,
    eSCGameEntityIdThaiPizza= 7017,
    eSCGameEntityIdBBQChicken = 7019,
    eSCGameEntityIdCaesarClubSandwich = 7020,
    eSCGameEntityIdPotatoSalad = 7021,
    eSCGameEntityIdItalianSausageStew = 7023,
    eSCGameEntityIdItalianWeddingSoup = 7024,
    eSCGameEntityIdMarinaraPizza = 7025,
    eSCGameEntityIdGrilledTunaWithPesto = 7026,
    eSCGameEntityIdSaladNicoise = 7027,
    eSCGameEntityIdFrenchOnionSoup = 7034,
    eSCGameEntityIdApplePie = 7038,
    eSCGameEntityIdCarrotCake = 7039,
    eSCGameEntityIdTruffleMousseCake = 7040,
    eSCGameEntityIdChinesesNoodleSalad = 7041,
    eSCGameEntityIdGingerChickenNoodleSoup = 7042,
    eSCGameEntityIdPadThaiNoodleSalad = 7043,
    eSCGameEntityIdTacqueriaTacos = 7045,
    eSCGameEntityIdVeggieQuesadillas = 7047,
    eSCGameEntityIdFishAndChips = 7050,
    eSCGameEntityIdFriedChicken = 7051,
    eSCGameEntityIdShrimpEggRolls = 7052,
    eSCGameEntityIdAppleFritterDoughnuts = 7054,
    eSCGameEntityIdChickenChalupas = 7055,
    eSCGameEntityIdMexicanCeviche = 7056,
    eSCGameEntityIdFalafelPita = 7057,
    eSCGameEntityIdSpaghettiAndMeatballs = 7059,
    eSCGameEntityIdHaraBharaKebab = 7060,
    eSCGameEntityIdPumpkinRisotto = 7061,
    eSCGameEntityIdCheloKebab = 7062,
    eSCGameEntityIdVegetableChowmein = 7063,
    eSCGameEntityIdTacoSalad = 7064,

    eSCGameEntityIdChefStatue = 10040,
    eSCGameEntityIDTree3 = 10066,
    eSCGameEntityIdNameBoard = 10086,
    eSCGameEntityIdFoodTruckOne = 10087,
    eSCGameEntityIdFoodTruckTwo = 10088,
    eSCGameEntityIdChefCallBooth = 10095,
    eSCGameEntityIdCaterTruckOne = 10107,
    eSCGameEntityIdCaterTruckTwo = 10113,
    eSCGameEntityIdCaterTruckThree = 10114,
    eSCGameEntityIdCommunityTruck = 10180,
    eSCGameEntityIdOfferWall = 10115,
    eSCGameEntityIdCaterWaitBoard = 10116,
    eSCGameEntityIdCaterBoard = 10108,
    eSCGameEntityIdFortuneHut = 10118,
    eSCGameEntityIdFBNAdBillboard = 10120,
    eSCGameEntityIdFBNAdBuilding = 10121,
    eSCGameEntityIdFBNAdSmallBoard = 10122,
    /// <summary>
    /// By value this id belongs to the 6000s block, between GardenChef 6021 and ThirdWaiter 6025,
    /// even though it is declared among the 10000s.
    /// </summary>
    eSCGameEntityIdDeliveryGuy = 6022,
    eSCGameEntityIdRestaurantLikeTrophy = 10102,
    eSCGameEntityIdDailyLogin = 10103,
    eSCGameEntityIdVideoAd = 10104,
    eSCGameEntityIdNewsBox = 10106,
    eSCGameEntityIdPoolPartyTub = 10119,
    eSCGameEntityIdPoolPartyWater5 = 10133,
    eSCGameEntityIdPoolPartySlider = 10155,
    eSCGameEntityIdPoolPartyShowerRoom = 10156,
    eSCGameEntityIdPoolPartyTable4Top = 10160,
    eSCGameEntityIdPoolPartyStatusBoard = 10162,
    eSCGameEntityIdPoolPartyGuestHappinessBubble = 10170,
    eSCGameEntityIdPoolPartyDirtyBoard = 10171,
    eSCGameEntityIdPoolPartyMaintenanceBoard = 10172,
    eSCGameEntityIdPoolPartyStage = 10173,
    eSCGameEntityIdPoolPartyTrash = 10174,
    eSCGameEntityIdPoolPartyRewardCallout = 10176,
    eSCGameEntityIdPoolPartyMenuCallout = 10177,
    eSCGameEntityIDCharityBox = 10178,
    eSCGameEntityIDCharityBoard = 10179,

    eSCGameEntityIdCollectibleCash= 12007,
    eSCGameEntityIdCollectibleCoins= 12008,
    eSCGameEntityIdCollectibleGoodies = 12009,
    eSCGameEntityIdCollectibleXP = 12010,
    eSCGameEntityIdCollectibleChefHatsStandard= 12011,
    eSCGameEntityIdCollectibleChefHatsPremium= 12012,

    eSCGameEntityIdMenuStand = 11001,
    eSCGameEntityIdSingerStage = 11002,
    eSCGameEntityIdWineCounter = 11003,

    /// <summary>
    /// The two blocks list their kinds in different orders. The collectibles go cash, coins,
    /// goodies, XP, chef hats, while this block goes goodies, coins, cash, chef hats. No fixed
    /// offset turns one into the other: collectible cash is 12007 but cash here is 15003.
    /// </summary>
    eSCGameEntityIdGoodies = 15001,
    eSCGameEntityIdCoins = 15002,
    eSCGameEntityIdCash = 15003,
    eSCGameEntityIdChefHatsStandard = 15004,
    eSCGameEntityIdChefHatsPremium = 15005,
    eSCGameEntityIdWaiterSpeeedyService = 15006,

    /// <summary>
    /// Three consecutive ids from 16001 to 16003.
    /// </summary>
    eSCGameEntityIdPoolPartyGuestWhiteFemaleSlim = 16001,
    eSCGameEntityIdPoolPartyGuestWhiteMaleSlim = 16002,
    eSCGameEntityIdPoolPartyGuestWhiteMaleFat = 16003
};

/// <summary>
/// None is 0, then InstallMoreTables 1 through SpeedupConstructingTerrainPlots 6 in declared order.
/// </summary>
public enum SCGameReminderTypes {
    eSCGameReminderNone = 0,
    eSCGameReminderInstallMoreTables,
    eSCGameReminderUpgradeTables,
    eSCGameReminderInstallMoreSoilPlots,
    eSCGameReminderContructTerrainPlots,
    eSCGameReminderForceContructTerrainPlots,
    eSCGameReminderSpeedupConstructingTerrainPlots
};

/// <summary>
/// None is 0, so a defaulted field means no sync; GameCenter is 1 and Facebook 2.
/// </summary>
public enum SCGameSync {
    eSCGameSyncNone = 0,
    eSCGameSyncGameCenter,
    eSCGameSyncFacebook
};

/// <summary>
/// Default is 0, which is also the zero value of an unset field, so an unassigned theme reads as
/// Default; Christmas is 1, Winter 2, Chinese 3.
/// </summary>
public enum SCGameTheme {
    eSCGameThemeDefault = 0,
    eSCGameThemeChristmas,
    eSCGameThemeWinter,
    eSCGameThemeChinese
}

/// <summary>
/// None 0, then Top 1, Middle 2, Bottom 3, with All 4 and Whole 5 as values of their own. The enum
/// is not a set of flag bits, so OR-ing regions doesn't combine them: Top | Middle gives 3, which
/// is Bottom.
/// </summary>
public enum SCGameObjectRegion {
    eGameObjectRegionNone = 0,
    eGameObjectTopRegion,
    eGameObjectMiddleRegion,
    eGameObjectBottomRegion,
    eGameObjectRegionAll,
    eGameObjectWholeRegion
};

/// <summary>
/// The values 0, 10 and 11 are set explicitly with a gap between them. Casting 1 to 9 gives unnamed
/// values, for which Enum.IsDefined returns false, and Region2 is not Region1 + 1.
/// </summary>
public enum SCGardenerArea {
    eSCGardenerRegion1 =0,
    eSCGardenerRegion2 =10,
    eSCGardenerRegion3 =11,
};

/// <summary>
/// From Seeding on, the states pair an action with its finished form: Seeding/Seeded 2/3,
/// Harvesting/Harvested 4/5, Watering/Watered 6/7. Each finished state is therefore its action plus
/// one.
/// </summary>
public enum SCGardenerStateTypes {
    eSCGardenerStateIdle =0,
    eSCGardenerStateWalking,
    eSCGardenerStateSeeding,
    eSCGardenerStateSeeded,
    eSCGardenerStateHarvesting,
    eSCGardenerStateHarvested,
    eSCGardenerStateWatering,
    eSCGardenerStateWatered,
}

/// <summary>
/// Ordered differently from the gardener states: Seed 0, Harvest 1, Stand 2, Watering 3, while the
/// states put Watering at 6. A task value cast to the state enum gives a different state.
/// </summary>
public enum SCGardenerTasks {
    eScGardenerTaskSeed = 0,
    eScGardenerTaskHarvest,
    eScGardenerTaskStand,
    eScGardenerTaskWatering,
}

/// <summary>
/// Internal, so visible only inside its assembly. The zero member is named
/// eSCDailyCalendarDifficultyNone. VeryEasy 1 up to VeryDifficult 5 rise in declared order, so
/// comparing the values orders them as listed.
/// </summary>
internal enum SCGoalComplexity {
    eSCDailyCalendarDifficultyNone = 0,
    eSCGoalComplexityVeryEasy,
    eSCGoalComplexityEasy,
    eSCGoalComplexityAverage,
    eSCGoalComplexityDifficult,
    eSCGoalComplexityVeryDifficult
}

/// <summary>
/// Explicit element tags, not in value order. Desc 11204, GoalText 11211 and StarText 11209 are in
/// the 11000s, the ribbon, glow, icon and star are in the 9200s, and BgLayer is 60421.
/// </summary>
public enum SCGoalAchievedDialogTags {
    eSCGoalAchievedDialogRibbonAnim =9204,
    eSCGoalAchievedDialogGlowAnim =9205,
    eSCGoalAchievedDialogDesc =11204,
    eSCGoalAchievedDialogIcon =9206,
    eSCGoalAchievedDialogStar =9209,
    eSCGoalAchievedDialogGoalText =11211,
    eSCGoalAchievedDialogStarText =11209,
    eSCGoalAchievedDialogBgLayer =60421
}

/// <summary>
/// Values 0 to 6, and eScenarioCount is 7, the number of scenarios before it, so it fits as an
/// exclusive upper bound or an array length. A new scenario must go before it to be counted.
/// </summary>
public enum SCGroupScenaios {
    eWhiteFamilyScernario = 0,
    eBlackFamilyScenario,
    eCollegeGangScenario,
    eMiddleAgeScenario,
    eOnlyCouplesScenario,
    eLadiesOnlyScenario,
    eMenOnlyScenario,
    eScenarioCount
}

/// <summary>
/// Bg 9176 and Close 10176 differ by 1000. Each help image from OrderWheel 9178 to Server 9182 has
/// its text exactly 2000 higher, at 11178 to 11182. The Desc tags (11176, 11177, 11183 to 11185)
/// follow no such step, so look them up by name rather than compute them.
/// </summary>
public enum SCHelpDialogTags {
    eSCHelpDialogOneBg=9176,
    eSCHelpDialogOneClose=10176,
    eSCHelpDialogOneHelpText=13271,
    eSCHelpDialogOneHelpView=9177,
    eSCHelpDialogOneOrderWheelHelp=9178,
    eSCHelpDialogOneApplianceHelp=9179,
    eSCHelpDialogOneStoreHelp=9180,
    eSCHelpDialogOneCookHelp=9181,
    eSCHelpDialogOneServerHelp=9182,
    eSCHelpDialogOneOrderWheelHelpText=11178,
    eSCHelpDialogOneApplianceHelpText=11179,
    eSCHelpDialogOneStoreHelpText=11180,
    eSCHelpDialogOneCookHelpText=11181,
    eSCHelpDialogOneServerHelpText=11182,
    eSCHelpDialogOneOrderWheelHelpDesc=11176,
    eSCHelpDialogOneApplianceHelpDesc=11177,
    eSCHelpDialogOneStoreHelpDesc=11183,
    eSCHelpDialogOneCookHelpDesc=11184,
    eSCHelpDialogOneServerHelpDesc=11185,
    eSCHelpDialogOneCookText=13252
}

/// <summary>
/// Bg 9186 and Close 10186 again differ by 1000, and every help image from 9188 to 9194 has its
/// text 2000 higher, for example Soil 9190 and 11190. The Desc tags break the step: Soil's desc is
/// 11195.
/// </summary>
public enum SCHelpDialogTwoTags {
    eSCHelpDialogTwoBg=9186,
    eSCHelpDialogTwoClose=10186,
    eSCHelpDialogTwoHelpText=13272,
    eSCHelpDialogTwoOrderWheelHelp=9188,
    eSCHelpDialogTwoApplianceHelp=9189,
    eSCHelpDialogTwoStoreHelp=9192,
    eSCHelpDialogTwoCookHelp=9193,
    eSCHelpDialogTwoServerHelp=9194,
    eSCHelpDialogTwoSoilHelp=9190,
    eSCHelpDialogTwoSeedHelp=9191,
    eSCHelpDialogTwoOrderWheelHelpText=11188,
    eSCHelpDialogTwoApplianceHelpText=11189,
    eSCHelpDialogTwoStoreHelpText=11192,
    eSCHelpDialogTwoCookHelpText=11193,
    eSCHelpDialogTwoServerHelpText=11194,
    eSCHelpDialogTwoSoilHelpText=11190,
    eSCHelpDialogTwoSeedHelpText=11191,
    eSCHelpDialogTwoOrderWheelHelpDesc=11186,
    eSCHelpDialogTwoApplianceHelpDesc=11187,
    eSCHelpDialogTwoStoreHelpDesc=11197,
    eSCHelpDialogTwoCookHelpDesc=11198,
    eSCHelpDialogTwoServerHelpDesc=11199,
    eSCHelpDialogTwoSoilHelpDesc=11195,
    eSCHelpDialogTwoSeedHelpDesc=11196,
    eSCHelpDialogTwoCookText=13253
}

/// <summary>
/// Empty is 0, which is what an unset field holds; then Requested 1, Shared 2, Served 3 in declared
/// order.
/// </summary>
public enum SCHelpRequestState {
    eSCHelpRequestStateEmpty = 0,
    eSCHelpRequestStateRequested,
    eSCHelpRequestStateShared,
    eSCHelpRequestStateServed,
} 

/// <summary>
/// None is 0, then Watering 1, Cooking 2, Catering 3.
/// </summary>
public enum SCHelpRequestType {
    eSCHelpRequestTypeNone = 0,
    eSCHelpRequestTypeWatering,
    eSCHelpRequestTypeCooking,
    eSCHelpRequestTypeCatering,
}

/// <summary>
/// The background 19070 and the help icon 19071 are consecutive; the description tag 21070 is 2000
/// above the background.
/// </summary>
public enum SCHelperInfoPopupSceneTags {
    eSCHelperInfoPopupSceneBG=19070,
    eSCHelperInfoPopupSceneDesc=21070,
    eSCHelperInfoPopupSceneHelpIcon=19071,
}

/// <summary>
/// None is 0, then Cash 1 through ComboOffer 8 in declared order.
/// </summary>
public enum SCIAPPackType {
    eSCIAPPackTypeNone = 0,
    eSCIAPPackTypeCash,
    eSCIAPPackTypeCoins,
    eSCIAPPackTypeOffer,
    eSCIAPPackTypePersonal,
    eSCIAPPackTypeGeneralOff,
    eSCIAPPackTypeStarter,
    eSCIAPPackTypeBooster,
    eSCIAPPackTypeComboOffer
}

/// <summary>
/// Internal. Icons 11226 to 11230, ray glows 11231 to 11235 and values 13226 to 13230 each form
/// five consecutive tags. Each value tag is 2000 above its icon, so entry n (1 to 5) has icon 11225
/// + n and value 13225 + n.
/// </summary>
internal enum SCInAppCollectDialogTags {
    eSCInAppCollectDialogRayGlow1 = 11231,
    eSCInAppCollectDialogRayGlow2 = 11232,
    eSCInAppCollectDialogRayGlow3 = 11233,
    eSCInAppCollectDialogRayGlow4 = 11234,
    eSCInAppCollectDialogRayGlow5 = 11235,
    eSCInAppCollectDialogIcon1 = 11226,
    eSCInAppCollectDialogIcon2 = 11227,
    eSCInAppCollectDialogIcon3 = 11228,
    eSCInAppCollectDialogIcon4 = 11229,
    eSCInAppCollectDialogIcon5 = 11230,
    eSCInAppCollectDialogValue1 = 13226,
    eSCInAppCollectDialogValue2 = 13227,
    eSCInAppCollectDialogValue3 = 13228,
    eSCInAppCollectDialogValue4 = 13229,
    eSCInAppCollectDialogValue5 = 13230,
    eSCInAppCollectDialogHeaderText = 13231,
    eSCInAppCollectDialogDescText = 13232,
    eSCInAppCollectDialogClaimText = 13233,
    eSCInAppCollectDialogClaimButton = 12233,

    /// <summary>
    /// The names SCInAppCollectDialog.cs reads these tags under.
    /// </summary>
    ID_IAP_CLAIM_DLG_BTN = eSCInAppCollectDialogClaimButton,
    ID_IAP_CLAIM_DLG_BTN_TEXT = eSCInAppCollectDialogClaimText,
    /// <summary>
    /// This ID_ name and the other ID_ names written as numbers from 12100100 up equal no
    /// e-prefixed tag above. The remaining ID_ names are aliases and share a tag's value.
    /// </summary>
    ID_IAP_CLAIM_DLG_CASH = 12100100,
    ID_IAP_CLAIM_DLG_CASH1 = 12100201,
    ID_IAP_CLAIM_DLG_CASH_MLT = 12100300,
    ID_IAP_CLAIM_DLG_COIN = 12100400,
    ID_IAP_CLAIM_DLG_COIN1 = 12100501,
    ID_IAP_CLAIM_DLG_COIN_DUL = 12100600,
    ID_IAP_CLAIM_DLG_COIN_DUL1 = 12100701,
    ID_IAP_CLAIM_DLG_COIN_MLT = 12100800,
    ID_IAP_CLAIM_DLG_DESC = eSCInAppCollectDialogDescText,
    ID_IAP_CLAIM_DLG_GOODIES = 12100900,
    ID_IAP_CLAIM_DLG_GOOD_MLT = 12101000,
    ID_IAP_CLAIM_DLG_HDR = eSCInAppCollectDialogHeaderText,
    ID_IAP_CLAIM_DLG_VAL1 = eSCInAppCollectDialogValue1,
    ID_IAP_CLAIM_DLG_VAL2 = eSCInAppCollectDialogValue2,
    ID_IAP_CLAIM_DLG_VAL3 = eSCInAppCollectDialogValue3,
    ID_IAP_CLAIM_DLG_VAL4 = eSCInAppCollectDialogValue4,
    ID_IAP_CLAIM_DLG_VAL5 = eSCInAppCollectDialogValue5
}

/// <summary>
/// A count, not a tag. The general offer scene's five sparkle tags run from 9216 to 9220, so
/// SparkleAnim1 plus 0 to 4 reaches each one.
/// </summary>
public enum SCInAppGeneralOfferSceneIndexTags {
    eGeneralOfferSceneMaxSparkleIndex = 5
}

/// <summary>
/// Tags are declared out of value order; for example ExpiryText 11211 is listed after
/// ActualValueText 11215. The ID_ aliases below share these values, except ACTUAL_COST_LABEL,
/// BUY_COST_LABEL, DISPLAY_TEXT and TITLE, which have numbers of their own from 12200100 to
/// 12200400.
/// </summary>
public enum SCInAppGeneralOfferSceneTags {
    eSCInAppGeneralOfferSceneBGg= 9211,
    eSCInAppGeneralOfferSceneDiscountPanel= 9214,
    eSCInAppGeneralOfferSceneOfferPack= 9213,
    eSCInAppGeneralOfferSceneStarGlowAnim= 9215,
    eSCInAppGeneralOfferSceneActualValueText= 11215,
    eSCInAppGeneralOfferSceneOfferText= 11216,
    eSCInAppGeneralOfferSceneExpiryText= 11211,
    eSCInAppGeneralOfferSceneBuyText= 11212,
    eSCInAppGeneralOfferScenetimeText= 11213,
    eSCInAppGeneralOfferScenePack1Text= 11214,
    eSCInAppGeneralOfferSceneDiscountPer= 11219,
    eSCInAppGeneralOfferSceneOffText= 11220,
    eSCInAppGeneralOfferSceneOriginalValueText= 11217,
    eSCInAppGeneralOfferSceneOfferValueText= 11218,
    eSCInAppGeneralOfferSceneCloseControl= 10211,
    eSCInAppGeneralOfferSceneOfferPackText= 11221,
    eSCInAppGeneralOfferSceneBuyControl= 10212,
    eSCInAppGeneralOfferSceneSparkleAnim1 = 9216,
    eSCInAppGeneralOfferSceneSparkleAnim2 = 9217,
    eSCInAppGeneralOfferSceneSparkleAnim3 = 9218,
    eSCInAppGeneralOfferSceneSparkleAnim4 = 9219,
    eSCInAppGeneralOfferSceneSparkleAnim5 = 9220,
    eSCInAppGeneralOfferSceneStrike = 9210,

    /// <summary>
    /// The names SCInAppGeneralOfferScene.cs reads these tags under.
    /// </summary>
    ID_OFFER_DLG_ACTUAL_COST_LABEL = 12200100,
    ID_OFFER_DLG_ACTUAL_COST_TEXT = eSCInAppGeneralOfferSceneActualValueText,
    ID_OFFER_DLG_BUY_BTN = eSCInAppGeneralOfferSceneBuyControl,
    ID_OFFER_DLG_BUY_BTN_TEXT = eSCInAppGeneralOfferSceneBuyText,
    ID_OFFER_DLG_BUY_COST_LABEL = 12200200,
    ID_OFFER_DLG_BUY_COST_TEXT = eSCInAppGeneralOfferSceneOfferValueText,
    ID_OFFER_DLG_CANCEL_BTN = eSCInAppGeneralOfferSceneCloseControl,
    ID_OFFER_DLG_DISCOUNT_TEXT = eSCInAppGeneralOfferSceneDiscountPer,
    ID_OFFER_DLG_DISPLAY_TEXT = 12200300,
    ID_OFFER_DLG_EXPIRY_TEXT = eSCInAppGeneralOfferSceneExpiryText,
    ID_OFFER_DLG_OFF_TEXT = eSCInAppGeneralOfferSceneOffText,
    ID_OFFER_DLG_PACK_IMG = eSCInAppGeneralOfferSceneOfferPack,
    ID_OFFER_DLG_STAR_ID = eSCInAppGeneralOfferSceneStarGlowAnim,
    ID_OFFER_DLG_TIMER_TEXT = eSCInAppGeneralOfferScenetimeText,
    ID_OFFER_DLG_TITLE = 12200400,
    /// <summary>
    /// Only the first sparkle has an alias; the other four are reached from it by adding 1 to 4.
    /// </summary>
    ID_OFFER_IAP_LINE1_SPRKL = eSCInAppGeneralOfferSceneSparkleAnim1
}

/// <summary>
/// A count of five, matching this scene's sparkle tags, which run consecutively from 9004 to 9008;
/// SparkleAnim1 plus 0 to 4 gives each one.
/// </summary>
public enum SCInAppOfferSceneSparkleIndexTag {
    eMaxSparkleIndex = 5
}

/// <summary>
/// Panels and images are in the 6000s, texts in the 8000s, the close and buy controls in the 7000s,
/// and the sparkles at 9004 to 9008. Each STAR_CHEF alias below shares one of these values, except
/// OFF_IMAGE and OFF_PACK_ACTUAL, which have numbers of their own.
/// </summary>
public enum SCInAppOfferSceneTags {
    eSCInAppOfferSceneBGg= 6083,
    eSCInAppOfferSceneStarterPackText= 8095,
    eSCInAppOfferSceneDiscountPanel= 6085,
    eSCInAppOfferSceneCashPack= 6086,
    eSCInAppOfferSceneCoinPack= 6087,
    eSCInAppOfferSceneGoodiesPack= 6088,
    eSCInAppOfferSceneStarGlowAnim= 6089,
    eSCInAppOfferSceneActualValueText= 8083,
    eSCInAppOfferSceneOfferText= 8084,
    eSCInAppOfferSceneExpiryText= 8085,
    eSCInAppOfferSceneBuyText= 8086,
    eSCInAppOfferScenetimeText= 8087,
    eSCInAppOfferScenePack1Text= 8088,
    eSCInAppOfferScenePack2Text= 8089,
    eSCInAppOfferScenePack3Text= 8090,
    eSCInAppOfferSceneDiscountPer= 8091,
    eSCInAppOfferSceneOffText= 8092,
    eSCInAppOfferSceneOriginalValueText= 8093,
    eSCInAppOfferSceneOfferValueText= 8094,
    eSCInAppOfferSceneCloseControl= 7084,
    eSCInAppOfferSceneBuyControl= 7086,
    eSCInAppOfferSceneSparkleAnim1 = 9004,
    eSCInAppOfferSceneSparkleAnim2 = 9005,
    eSCInAppOfferSceneSparkleAnim3 = 9006,
    eSCInAppOfferSceneSparkleAnim4 = 9007,
    eSCInAppOfferSceneSparkleAnim5 = 9008,

    /// <summary>
    /// The names SCInAppOfferScene.cs reads these tags under.
    /// </summary>
    STAR_CHEF_ELEMENT_OFF_ACTUAL_VALUE = eSCInAppOfferSceneActualValueText,
    STAR_CHEF_ELEMENT_OFF_CASH = eSCInAppOfferSceneCashPack,
    STAR_CHEF_ELEMENT_OFF_CLOSE = eSCInAppOfferSceneCloseControl,
    STAR_CHEF_ELEMENT_OFF_COINS = eSCInAppOfferSceneCoinPack,
    STAR_CHEF_ELEMENT_OFF_DISCOUNT = eSCInAppOfferSceneDiscountPer,
    STAR_CHEF_ELEMENT_OFF_GOODIES = eSCInAppOfferSceneGoodiesPack,
    STAR_CHEF_ELEMENT_OFF_HEADER_TEXT = eSCInAppOfferSceneStarterPackText,
    STAR_CHEF_ELEMENT_OFF_IMAGE = 13900100,
    STAR_CHEF_ELEMENT_OFF_OFF = eSCInAppOfferSceneOffText,
    STAR_CHEF_ELEMENT_OFF_OFFER_VALUE = eSCInAppOfferSceneOfferValueText,
    STAR_CHEF_ELEMENT_OFF_PACK_ACTUAL = 13900200,
    STAR_CHEF_ELEMENT_OFF_PACK_EXPIRY = eSCInAppOfferSceneExpiryText,
    STAR_CHEF_ELEMENT_OFF_PACK_GET = eSCInAppOfferSceneBuyText,
    STAR_CHEF_ELEMENT_OFF_PACK_GET_CONTROL = eSCInAppOfferSceneBuyControl,
    STAR_CHEF_ELEMENT_OFF_PACK_OFFER = eSCInAppOfferSceneOfferText,
    STAR_CHEF_ELEMENT_OFF_PACK_TIME = eSCInAppOfferScenetimeText,
    STAR_CHEF_ELEMENT_OFF_SPARKLE1 = eSCInAppOfferSceneSparkleAnim1
}

/// <summary>
/// Mostly tags, but eSCInAppSceneMaxSlots is a count of 6. Six slot tags counted from FirstSlot
/// 5534 would be 5534 to 5539, just under PackBuyBtn 5540. Each tab button's icon tag is 1000 below
/// the button (Cash 5531 and 4531, Starter 5544 and OfferIcon 4544, ComboOffer 12820 and 11820),
/// except ChefHats, whose button is 12087 and icon 11006.
/// </summary>
public enum SCInAppSceneTags {
    eSCInAppSceneFirstSlot = 5534,
    eSCInAppSceneMaxSlots = 6,
    eSCInAppSceneCashTabBtn = 5531,
    eSCInAppSceneCoinTabBtn = 5532,
    eSCInAppSceneGoodieBtn = 5533,
    eSCInAppSceneChefHatsBtn = 12087,
    eSCInAppSceneStarterTabBtn = 5544,
    eSCInAppSceneComboOfferTabBtn = 12820,
    eSCInAppSceneBG= 4530,
    eSCInAppSceneCashIconImg= 4531,
    eSCInAppSceneCoinIconImg= 4532,
    eSCInAppSceneGoodieIconImg= 4533,
    eSCInAppSceneChefHatsIconImg = 11006,
    eSCInAppSceneOfferIconImg= 4544,
    eSCInAppSceneComboOfferIconImg = 11820,
    eSCInAppSceneCloseBtn= 5530,
    eSCInAppScenePackNameText= 6540,
    eSCInAppScenePackImage= 4541,
    eSCInAppScenePackBuyBtn= 5540,
    eSCInAppScenePackPriceText= 6543,
    eSCInAppScenePackCountText= 6541,
    eSCInAppScenePackCashIcon= 4542,
    eSCInAppScenePackCashReqText= 6542,
    eSCInAppSceneHeader= 6570,
    eSCInAppSceneSpeedUpMaxLmt= 6042,
    eSCInAppSceneSpeedUpMaxLmtText= 8042,
    eSCInAppSceneSpeedupCashIcon= 4460,
    eSCInAppSceneSpeedupButton= 5401,
    eSCInAppSceneSpeedupButtonText= 6401,
    eSCInAppSceneSpeedupButtonFreeText= 13149,
    eSCInAppSceneBadge= 9090,
    eSCInAppScenePackBg1= 4540,
    eSCInAppScenePackBg2 = 9105,
    eSCInAppSceneListElement = 60601,
    eSCInAppScenePersonalPackPanel = 11007,
    eSCInAppSceneFBFrdAddText = 11390,
    eSCInAppSceneAlertText = 13018,
    eSCInAppSceneComboOfferPackPanel = 11008,
    eSCInAppSceneComboOfferPackAlertIcon = 11009,
    /// <summary>
    /// The combo offer panel's images are numbered from 11800 to 11816, its buy button is 12800 and
    /// its texts run from 13800 to 13810. Its seven sparkles are consecutive, from 11805 to 11811.
    /// </summary>
    eSCInAppSceneComboOfferPackPanelStrike = 11800,
    eSCInAppSceneComboOfferPackPanelCashIcon = 11801,
    eSCInAppSceneComboOfferPackPanelCoinIcon = 11802,
    eSCInAppSceneComboOfferPackPanelGoodiesIcon = 11803,
    eSCInAppSceneComboOfferPackPanelDiscountPanel = 11804,
    eSCInAppSceneComboOfferPackPanelSparkleAnim1 = 11805,
    eSCInAppSceneComboOfferPackPanelSparkleAnim2 = 11806,
    eSCInAppSceneComboOfferPackPanelSparkleAnim3 = 11807,
    eSCInAppSceneComboOfferPackPanelSparkleAnim4 = 11808,
    eSCInAppSceneComboOfferPackPanelSparkleAnim5 = 11809,
    eSCInAppSceneComboOfferPackPanelSparkleAnim6 = 11810,
    eSCInAppSceneComboOfferPackPanelSparkleAnim7 = 11811,
    eSCInAppSceneComboOfferPackPanelStarGlowAnim = 11812,
    eSCInAppSceneComboOfferPackPanelCrossIcon1 = 11815,
    eSCInAppSceneComboOfferPackPanelCrossIcon2 = 11816,
    eSCInAppSceneComboOfferPackPanelBuyButton = 12800,
    eSCInAppSceneComboOfferPackPanelExpireText = 13800,
    eSCInAppSceneComboOfferPackPanelPack1Text = 13801,
    eSCInAppSceneComboOfferPackPanelPack2Text = 13802,
    eSCInAppSceneComboOfferPackPanelPack3Text = 13803,
    eSCInAppSceneComboOfferPackPanelOriginalText = 13804,
    eSCInAppSceneComboOfferPackPanelOriginalValueText = 13805,
    eSCInAppSceneComboOfferPackPanelOfferText = 13806,
    eSCInAppSceneComboOfferPackPanelOfferValueText = 13807,
    eSCInAppSceneComboOfferPackPanelBuyText = 13808,
    eSCInAppSceneComboOfferPackPanelDiscountPercentText = 13809,
    eSCInAppSceneComboOfferPackPanelOffText = 13810

}

/// <summary>
/// Cash is 0 through ComboOfferPack 5. eSCInAppTabOfferPacks is an alias for StarterPack, so both
/// are 4 and there are six distinct tab values; ToString on 4 may return either name.
/// </summary>
public enum SCInAppTabNames {
    eSCInAppTabCash = 0,
    eSCInAppTabCoins,
    eSCInAppTabTrade,
    eSCInAppTabChefHats,
    eSCInAppTabStarterPack,
    eSCInAppTabComboOfferPack,
    eSCInAppTabOfferPacks = eSCInAppTabStarterPack
}

/// <summary>
/// Six parameterless callbacks: three for a product fetch (started, completed, failed) and three
/// for a transaction's outcome (successful, failed, removed). None of them passes a product or an
/// error, and an implementer must define all six.
/// </summary>
public interface SCInappPurchaseManagerDelegate {
    void ProductsFetchStarted();
    void ProductsFetchCompleted();
    void ProductsFetchFailed();
    void TransactionSuccessful();
    void TransactionFailed();
    void TransactionRemoved();
}

/// <summary>
/// Viewed is 0, the value of an unset field, and Purchased is 1.
/// </summary>
public enum SCInappState {
    eSCInappStateViewed = 0,
    eSCINappStatePurchased
}

/// <summary>
/// Each of the six aliases below reuses one of these eight tags. OK_BUTTON_TEXT maps to the Collect
/// tag 11415, which is 1000 above the Ok button 10415.
/// </summary>
public enum SCIncreasedGoodiesMaxCountTags {
    eSCIncreasedGoodiesMaxCountBg = 9413,
    eSCIncreasedGoodiesMaxCountWelcome = 9412,
    eSCIncreasedGoodiesMaxCountOk = 10415,
    eSCIncreasedGoodiesMaxCountCollect = 11415,
    eSCIncreasedGoodiesMaxCountGlow = 9414,
    eSCIncreasedGoodiesMaxCountGoodiesPack = 9415,
    eSCIncreasedGoodiesMaxCountHeader = 11414,
    eSCIncreasedGoodiesMaxCountDescription = 11412,

    /// <summary>
    /// The names SCIncreasedGoodiesMaxCount.cs reads these tags under.
    /// </summary>
    STAR_CHEF_ELEMENT_INC_GOODIE_MAX_CNT_BACK = eSCIncreasedGoodiesMaxCountBg,
    STAR_CHEF_ELEMENT_INC_GOODIE_MAX_CNT_CHAR = eSCIncreasedGoodiesMaxCountWelcome,
    STAR_CHEF_ELEMENT_INC_GOODIE_MAX_CNT_DESCRIPTION = eSCIncreasedGoodiesMaxCountDescription,
    STAR_CHEF_ELEMENT_INC_GOODIE_MAX_CNT_HEADER = eSCIncreasedGoodiesMaxCountHeader,
    STAR_CHEF_ELEMENT_INC_GOODIE_MAX_CNT_OK_BUTTON = eSCIncreasedGoodiesMaxCountOk,
    STAR_CHEF_ELEMENT_INC_GOODIE_MAX_CNT_OK_BUTTON_TEXT = eSCIncreasedGoodiesMaxCountCollect
}

/// <summary>
/// Description is 0, the default, and CartInfo is 1.
/// </summary>
public enum SCIngredientInfoTab {
    eSCIngredientInfoTabDescription = 0,
    eSCIngredientInfoTabCartInfo
}

/// <summary>
/// None is 0 here, so Fruits is 1 and Meats 4, while in SCIngredientTabNames Fruits is 0 and Meats
/// 3. The two lists also differ in members and order, so a subtype cast to a tab, or a tab cast to
/// a subtype, lands on a different entry.
/// </summary>
public enum SCIngredientSubTypes {
    eSCIngredientTypeNone = 0,
    eSCIngredientTypeFruits,
    eSCIngredientTypeVegies,
    eSCIngredientTypeMilkProducts,
    eSCIngredientTypeMeats,
    eSCIngredientTypeSpices,
    eSCIngredientTypeGrocery,
    eSCIngredientTypeOthers
}

/// <summary>
/// Fruits is 0 through SuperMarket 6 in declared order; these values don't match
/// SCIngredientSubTypes.
/// </summary>
public enum SCIngredientTabNames {
    eSCIngredientTabFruits = 0,
    eSCIngredientTabVegitables,
    eSCIngredientTabPrepared,
    eSCIngredientTabMeats, 
    eSCIngredientTabDairy, 
    eSCIngredientTabSpice,
    eSCIngredientTabSuperMarket
}

/// <summary>
/// Three independent flags; default(SCGameReminderStates), or a new array element, has all three
/// false. Being a struct, it is copied on assignment and when passed by value, so setting a flag on
/// a copy leaves the stored one unchanged.
/// </summary>
public struct SCGameReminderStates {
    public bool mIsTableReminderShown;
    public bool mIsSoilReminderShown;
    public bool mIsPlotReminderShown;
};

/// <summary>
/// Sparkle tags run from 9074 to 9076, and the middle one, 9075, is named only by the alias
/// SCGRDAnimSparkle2, so Start through End inclusive covers three sparkles. SCGRDMsgDesc3Text,
/// SCGRDObjImageBg and SCGRDObjImageOverlay have numbers of their own from 12900103 up and match no
/// e-prefixed tag.
/// </summary>
public enum SCGameReminderDialogTags {
    eSCGameReminderDialogBg = 9066,
    eSCGameReminderDialogMascotImage = 9067,
    eSCGameReminderDialogAttrImage = 9069,
    eSCGameReminderDialogXPIconImage = 9070,
    eSCGameReminderDialogCloseButton = 10066,
    eSCGameReminderDialogSparkleAnimStart = 9074, 
    eSCGameReminderDialogSparkleAnimEnd = 9076,
    eSCGameReminderDialogHeaderText = 11066,
    eSCGameReminderDialogDesc1Text = 11067,
    eSCGameReminderDialogDesc2Text = 11068,
    eSCGameReminderDialogLeftMoreText = 13273,
    eSCGameReminderDialogRightMoreText = 13274,
    eSCGameReminderDialogEqualText = 13275,

    /// <summary>
    /// The names SCGameReminderDialog.cs reads these tags under.
    /// </summary>
    SCGRDAnimSparkle1 = eSCGameReminderDialogSparkleAnimStart,
    SCGRDAnimSparkle2 = 9075,
    SCGRDAnimSparkle3 = eSCGameReminderDialogSparkleAnimEnd,
    SCGRDBGElement = eSCGameReminderDialogBg,
    SCGRDCloseCtlElem = eSCGameReminderDialogCloseButton,
    SCGRDMainChar = eSCGameReminderDialogMascotImage,
    SCGRDMsgDesc1Text = eSCGameReminderDialogDesc1Text,
    SCGRDMsgDesc2Text = eSCGameReminderDialogDesc2Text,
    SCGRDMsgDesc3Text = 12900103,
    SCGRDMsgEqualsText = eSCGameReminderDialogEqualText,
    SCGRDMsgHeadText = eSCGameReminderDialogHeaderText,
    SCGRDObjImageBg = 12900200,
    SCGRDObjImageOverlay = 12900300
}
} // namespace StarChef
