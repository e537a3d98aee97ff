/*
 * Declares the game's shared numeric vocabulary. It holds enums for tile map and UI modes, tile
 * regions, terrain sub types, and task and tutorial states, plus many sets of integer tags for
 * menus, store and storage scenes, the table set, terrain and tutorial dialogs. It also has two
 * small data structs and the SCConstants class of const codes. Nothing here holds state or needs a
 * call order, and every value is fixed at compile time. Some enums take members from others, such
 * as the refrigerator aliases built from SCStoreSceneHeaderTags, so renumbering a source member
 * moves every alias. The tile map and UI mode, rearrange and add-new enums come in pairs whose
 * ordinals line up fully or in part, which matters wherever one is cast to the other.
 */
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Members are numbered from 0 in the order written, so eSCPurposeGeneral is 0 and
	/// eSCPurposeOrderNow is 6.
	/// </summary>
	public enum SCTimeLinearType
	{
		eSCPurposeGeneral,
		eSCPurposeApplianceConstruction,
		eSCPurposeTreeHarvest,
		eSCPurposeRecipeCook,
		eSCPurposeCropHarvest,
		eSCPurposeTerrainConstruction,
		eSCPurposeOrderNow,
		/// <summary>
		/// eSCPurposeCount comes out as 7, one past eSCPurposeOrderNow. It stays equal to the
		/// number of real purposes only while new purposes are inserted above it.
		/// </summary>
		eSCPurposeCount
	}
	
	/// <summary>
	/// Top is 1 and Bottom follows as 2. No member is 0, so a default or zeroed value of this type
	/// names no tag.
	/// </summary>
	public enum SCUserInterfaceSceneNotificationTags
	{
		eSCNotificationTop = 1,
		eSCNotificationBottom
	}

	/// <summary>
	/// The explicit values 0, 1 and 2 are what implicit numbering would give anyway, but being
	/// explicit they stay fixed if the lines are reordered.
	/// </summary>
	public enum SCUserInterfaceSceneIncMaxTags
	{
			eIncMaxGoodyLmtForGardRestUnlk = 0,
			eIncMaxGoodyLmtForCaterUnlk = 1,
			eIncMaxGoodyLmtForFBFriendAdd = 2,
	};
	
	// Use this enum to define the UI Scene layering
	public enum SCUISortingOrder
	{
		/// <summary>
		/// Each layer is set explicitly from 1 to 10, so reordering the lines keeps the numbers. No
		/// member is 0, so a zeroed value names no layer.
		/// </summary>
		eSCUISortingOrder01 = 1,
		eSCUISortingOrder02 = 2,
		eSCUISortingOrder03 = 3,
		eSCUISortingOrder04 = 4,
		eSCUISortingOrder05 = 5,	
		eSCUISortingOrder06 = 6,	
		eSCUISortingOrder07 = 7,
		eSCUISortingOrder08 = 8,
		eSCUISortingOrder09 = 9,	
		eSCUISortingOrder10 = 10,	
	}
	
	public enum SCUserInterfaceSceneMaxTags
	{
			/// <summary>
			/// eMaxSalesTagSparkleIndex is fixed at 2, and eMaxStarterPackControlSparkleIndex takes
			/// the next number, 3.
			/// </summary>
			eMaxSalesTagSparkleIndex = 2,
			eMaxStarterPackControlSparkleIndex,
	};


    //Tileset type.
	public enum SCTileRegions
	{
		/// <summary>
		/// Regions are listed out of numeric order and leave gaps (2, 7, 8, 18 to 20, 25 to 33). An
		/// int cast to SCTileRegions can therefore hold a number that names no region, and
		/// Enum.IsDefined tells such values apart.
		/// </summary>
		eSCTileDefault	= -1,
		eSCTileKitchen = 0,	
		eSCTileKitchenReserved = 23,
		eSCTileRestaurant =1 ,	
		eSCTileRestaurantReserved = 22,
		eSCWalkArea = 4 ,
		eSCTileAppliance = 5 ,
		eSCTileCrop = 6 ,
		eSCTileRestaurantDoor =9,
		eSCTileBackyard = 11,
		eSCTileBackyardReserved = 21,
		eSCTileRestaurantWall1 = 12,
		eSCTileRestaurantWall2 = 13 ,
		eSCTileKitchenWall1 = 14,
		eSCTileKitchenWall2 = 15,
		eSCTileRestaurantWallDeco = 16,
		eSCTileKitchenWallDecor = 17,
        /// <summary>
        /// 36 is the highest region value here. Anything that sizes storage from this enum must
        /// cover it and also -1.
        /// </summary>
        eSCTileGardenRestaurantSmallWall = 34,
		/// <summary>
		/// The lamp (10) and garden restaurant (3) fill gaps lower in the range. No two regions
		/// share a value, so each number maps back to exactly one name.
		/// </summary>
		eSCTileGardenRestaurantLamp = 10,
		eSCTileGardenRestaurant = 3,
		eSCTileOthers = 24,
		eSCTileBelGrill = 35,
		eSCTileRanGrill = 36
	}

	/// <summary>
	/// Ordinals 0 to 4 line up by name with the first five SCUserInterfaceMode members, so a cast
	/// between the two keeps the meaning for those five. SCUserInterfaceMode also has 5 and 6,
	/// which have no counterpart here.
	/// </summary>
	public enum SCTileMapMode
	{
		eTMModeNone,
		eTMModeGamePlay,
		eTMModeAddNew,
		eTMModeRearrange,
		eTMModeOtherRestaurent
	}
	/// <summary>
	/// The three states are numbered 0 to 2 and do not line up with SCTileMapMode, where 0 is
	/// eTMModeNone. Here 0 is the gameplay state, which is also what a zeroed field holds.
	/// </summary>
	public enum SCTileMapGameState
	{
		eGameplayState,
		eRedesignState,
		eOtherRestaurantState
	}

    public enum SCTileMapSceneTag
    {
        /// <summary>
        /// The only member is negative, -420, unlike the other tag enums in this file, whose values
        /// are all positive.
        /// </summary>
        eSCTileMapSnow = -420
    }

	public enum SCUserInterfaceManagerTags
	{
		/// <summary>
		/// 114401 is also the value of SCStoreRefrigeratorSceneTags.kTagStorageIncreaseSlotsButton,
		/// so both names read the same number.
		/// </summary>
		eSCTransparentBG = 114401,
	};
	
	public enum SCUserInterfaceMode
	{
		eUIModeNone,
		eUIModeGamePlay,
		eUIModeAddNew,
		eUIModeRearrange,
		eUIModeOtherRestaurent,
		eUIModeUpgradeStart,
		eUIModeUpgrade
	}
	
	/// <summary>
	/// The eleven members run from 0 to 10 and line up by name and ordinal with
	/// SCUIModeRearrangeType, so a cast between the two keeps the meaning. eTMRearrangeStorage is
	/// 10, which makes 11 the count for sizing arrays.
	/// </summary>
	public enum SCTMModeRearrangeType
	{	
		eTMRearrangeNone,
		eTMRearrangeStation,
		eTMRearrangeDecorative,
		eTMRearrangeSpecialWall,
		eTMRearrangeSpecialFloor,
		eTMRearrangeWallDecorative,
		eTMRearrangePillar,
		eTMRearrangeSoil,
		eTMRearrangeSeed,
		eTMRearrangeTree,
		eTMRearrangeStorage			// Must be the last one
	}
	
	/// <summary>
	/// Mirrors SCTMModeRearrangeType member for member. A member added to one must go in at the
	/// same place in the other for casts between them to stay right.
	/// </summary>
	public enum SCUIModeRearrangeType
	{	
		eUIRearrangeNone,
		eUIRearrangeStation,
		eUIRearrangeDecorative,
		eUIRearrangeSpecialWall,
		eUIRearrangeSpecialFloor,
		eUIRearrangeWallDecorative,
		eUIRearrangePillar,
		eUIRearrangeSoil,
		eUIRearrangeSeed,
		eUIRearrangeTree,
		eUIRearrangeStorage			// Must be the last one
	}
	
	/// <summary>
	/// Matches SCUIModeAddNewType by ordinal only from eTMAddNone to eTMAddNewWallDecorative (0 to
	/// 7). The UI type puts eUIAddNewPillar at 8, so after that the same names differ by one:
	/// eTMAddNewSoil is 8 while eUIAddNewSoil is 9. Map between the two by name, not by cast.
	/// </summary>
	public enum SCTMModeAddNewType
	{
		eTMAddNone,
		eTMAddNewStation,
		eTMAddNewDecorative,
		eTMAddNewBaseWall,
		eTMAddNewSpecialWall,
		eTMAddNewBaseFloor,
		eTMAddNewSpecialFloor,
		eTMAddNewWallDecorative,
		eTMAddNewSoil,
		eTMAddNewSeed,
		eTMAddNewTree,
		eTMAddNewChef,
		eTMAddNewWaiter,
		/// <summary>
		/// Door and the kitchen, garden and farm decoratives (13 to 16) have no counterpart in
		/// SCUIModeAddNewType, which ends at eUIAddNewWaiter with 13.
		/// </summary>
		eTMAddNewDoor,
		eTMAddNewKitchenWallDecorative,
        eTMAddNewGardenWallDecorative,
        eTMAddNewFarmFloorDecorative
	}
	
	public enum SCUIModeAddNewType
	{
		eUIAddNone,
		eUIAddNewStation,
		eUIAddNewDecorative,
		eUIAddNewBaseWall,
		eUIAddNewSpecialWall,
		eUIAddNewBaseFloor,
		eUIAddNewSpecialFloor,
		eUIAddNewWallDecorative,
		/// <summary>
		/// Pillar has no member in SCTMModeAddNewType, though both rearrange enums have one.
		/// </summary>
		eUIAddNewPillar,
		eUIAddNewSoil,
		eUIAddNewSeed,
		eUIAddNewTree,
		eUIAddNewChef,
		eUIAddNewWaiter
	}
	
	/// <summary>
	/// Explicit values 0 to 7. eSCStoreTypeNone is 0, so a zeroed store sub type reads as none.
	/// </summary>
	public enum SCStoreSubTypes
	{
		eSCStoreTypeNone = 0,
		eSCStoreTypeDairy = 1,
		eSCStoreTypeMeat = 2,
		eSCStoreTypeSpice = 3,
		eSCStoreTypeSuperMarket = 4,
		eSCStoreTypeChef = 5,
		eSCStoreTypeFruitStore = 6,
		eSCStoreTypeSoupIngredientStore = 7
	}
	
	/// <summary>
	/// Being a struct, it is copied whole when assigned or passed, so changing a copy's level or
	/// goodies bounds leaves the original unchanged.
	/// </summary>
	public struct SCStoreVideoRewardInfo
	{
		public int mRewardLvl;
		public int mRewardMinGoodies;
		public int mRewardMaxGoodies;
	}
	
	/// <summary>
	/// A default instance of this struct has all three strings null. Copying it copies the string
	/// references along with the struct.
	/// </summary>
	public struct SCUserFaceBookInfo
	{
		public string mFaceBookID;
		public string mFaceBookName;
		public string mFaceBookImage;
	}



	/// <summary>
	/// Coin (4003, 5003, 6003) and cash (4004, 5004, 6004) share their last digits across icon,
	/// button and text, but the other groups do not follow that pattern. Look a value up here
	/// rather than deriving it.
	/// </summary>
	public enum SCTopMenuTags
	{
		eSCTopMenuXPIndicator				= 4001,
        /// <summary>
        /// The star indicator is 5002, which places it among the button values (5001, 5003) rather
        /// than with the other indicators in the 4000s.
        /// </summary>
        eSCTopMenuStarIndicator             = 5002,
		eSCTopMenuCoinIconImage				= 4003,
		eSCTopMenuCashIconImage				= 4004,
		eSCTopMenuGoodiesIconImage			= 4580,
		eSCTopMenuGoodiesTimePanel			= 4581,
        eSCTopMenuInitialStarIndi           = 12057,
        eSCTopMenuLevelTextBase             = 19050,

		eSCTopMenuXPIndicatorBtn			= 5001,
		eSCTopMenuCoinsBtn					= 5003,
		eSCTopMenuCashBtn					= 5004,
		eSCTopMenuGoodiesBtn				= 5005,
        eSCTopMenuStarUpGoalBtn             = 5582,
		
		eSCTopMenuLevelText					= 6001,
        eSCTopMenuStarText                  = 6002,
		eSCTopMenuCoinText					= 6003,
		eSCTopMenuCashText					= 6004,
		eSCTopMenuGoodiesText				= 6005,
		eSCTopMenuXPText					= 6006,
		eSCTopMenuGoodiesFillTimeText		= 6580,
        eSCTopMenuDecorPointsText           = 6582,

		eSCTopMenuCoinsCollectionAnim		= 2013,
		eSCTopMenuCashCollectionAnim		= 2024,
		eSCTopMenuGoodiesCollectionAnim		= 4080,
		
		eSCTopMenuAttributeConsumedImage	= 6026,
		eSCTopMenuAttributeConsumedText		= 8026,
		
		eSCTopMenuPurchasedGoodiesBg		= 4634,
		eSCTopMenuPurchasedGoodiesText		= 6634,
		eSCTopMenuPurchasedGoodiesTimeText	= 6633,
		
		eSCTopMenuChefDesigBg				= 9212,
		eSCTopMenuChefDesigNameImage		= 9213,
		eSCTopMenuCoinsPackAnim				= 11013,
		eSCTopMenuCashPackAnim				= 11024,
		eSCTopMenuGoodiesPackAnim			= 11080,
		
		/// <summary>
		/// The pack animation tag is 100, far below every other top menu tag.
		/// </summary>
		eSCTopMenuPackAnimTag				= 100,	
	}
	
	/// <summary>
	/// The storage tabs come in three blocks: farm 9901 to 9902, recipe 9911 to 9915 and store 9921
	/// to 9923. In each block an icon is its tab plus 5, for example 9921 + 5 = 9926.
	/// </summary>
	public enum SCStoreSceneHeaderTags
	{
		eSCStoreSceneCloseControl		= 5300,
		/// <summary>
		/// 5312 is also the upgrade image value in both the refrigerator and wooden cabinet tag
		/// enums.
		/// </summary>
		eSCStoreUpgradeControl			= 5312,
		eSlotUpgradeDown				= 5492,
		eSlotUpgradeUp				    = 5493,
		eSCStoreUpgradeButton			= 10246,
		eSCStoreUpgradeCloseButton		= 5494,
		
		eSCStorageFarmTab1				= 9901,
		eSCStorageFarmTab2				= 9902,
		eSCStorageFarmIcon1				= 9906,
		eSCStorageFarmIcon2				= 9907,
		
		eSCStorageRecipeTab1			= 9911,
		eSCStorageRecipeTab2			= 9912,
		eSCStorageRecipeTab3			= 9913,
		eSCStorageRecipeTab4			= 9914,
		eSCStorageRecipeTab5			= 9915,
		eSCStorageRecipeIcon1			= 9916,
		eSCStorageRecipeIcon2			= 9917,
		eSCStorageRecipeIcon3			= 9918,
		eSCStorageRecipeIcon4			= 9919,
		eSCStorageRecipeIcon5			= 9920,
		
		eSCStorageStoreTab1				= 9921,
		eSCStorageStoreTab2				= 9922,
		eSCStorageStoreTab3				= 9923,
		eSCStorageStoreIcon1			= 9926,
		eSCStorageStoreIcon2			= 9927,
		eSCStorageStoreIcon3			= 9928,
	}
	
	/// <summary>
	/// The e-members carry the numbers, and the k-members that follow repeat them as aliases, which
	/// C# allows. A value with several names gives only one of them from ToString, and a switch
	/// over this type cannot list two names of the same value as separate cases.
	/// </summary>
	public enum SCStoreRefrigeratorSceneTags
	{
		eRefrigeratorSlotUpgradeStatusBg			=    4301,
		eRefrigeratorSlotItemSceneTag				=    4302,
		eRefrigeratorSlotUpgradeStatusTag			=    4303,
		
		eSCStoreRefrigeratorSceneProgressIndicatorFill	= 4305,
		eSCStoreRefrigeratorItemBg						= 4306,
		eSCStoreRefrigeratorItemImage					= 4307,
		eSCCStoreRefrigeratorCollectible1Image			= 4308,
		eSCCStoreRefrigeratorCollectible2Image			= 4309,
		eSCStoreRefrigeratorCollectible1TickElement		= 4310,
		eSCStoreRefrigeratorCollectible2TickElement		= 4311,
		eSCStoreRefrigeratorSceneTop					= 4982,
		eSCStoreRefrigeratorUpgradeImage				= 5312,
		/// <summary>
		/// The arrow is 4313, and the three lists 4314 to 4316 pair through the aliases below with
		/// store tabs 1 to 3 (dairy, meat store, supermarket).
		/// </summary>
		eSCStoreRefrigeratorArrowAnimation				= 4313,
		eSCStoreRefrigeratorDairyList					= 4314,
		eSCStoreRefrigeratorMeatStoreList				= 4315,
		eSCStoreRefrigeratorSuperMarketList				= 4316,
				
		eSCStoreRefrigeratorSceneCapacityText			= 6300,
		eSCStoreRefrigeratorSceneCapacityValue			= 6301,
		/// <summary>
		/// The upgrade text is 11246, outside the 6300 block used by the other texts.
		/// </summary>
		eSCStoreRefrigeratorSceneUpgradeText			= 11246,
		eSCStoreRefrigeratorItemName					= 6302,
		eSCStoreRefrigeratorItemCount					= 6303,
		eSCStoreRefrigeratorCollectible1HaveValue		= 6304,
		eSCStoreRefrigeratorCollectible1NeedValue		= 6305,
		eSCStoreRefrigeratorCollectible2HaveValue		= 6307,
		eSCStoreRefrigeratorCollectible2NeedValue		= 6308,
		eSCStoreRefrigeratorUpgradeCapacity				= 6310,
		eSCStoreRefrigeratorUpgradeCurrentCapacity		= 6311,
		eSCStoreRefrigeratorUpgradeNewCapacity			= 6312,
		eSCStoreRefrigeratorUpgradeText					= 6313,
		eSCStoreRefrigeratorUpgradeCapacityCount		= 6314,
		eSCRefrigeratorStoreUpgradeCollectibleText      = 6544, 
		eSCStoreRefrigeratorDropDownButtonText			= 6492,
	
		eSCStoreRefrigeratorTapArea                     =  10451,

		/// <summary>
		/// The names SCStoreRefrigeratorScene.cs reads these tags under.
		/// </summary>
		kTagProgressElement = eSCStoreRefrigeratorSceneProgressIndicatorFill,
		kTagRefrigeratorDairyList = eSCStoreRefrigeratorDairyList,
		kTagRefrigeratorMeatStoreList = eSCStoreRefrigeratorMeatStoreList,
		kTagRefrigeratorSuperMarketList = eSCStoreRefrigeratorSuperMarketList,
		kTagStorageTopScene = eSCStoreRefrigeratorSceneTop,
		/// <summary>
		/// Members of another enum need an (int) cast here, because C# treats only this enum's own
		/// members as plain integers inside its initializers. That is why the header-tag aliases
		/// carry casts and the local ones do not. For example, the dairy tab becomes 9921 and its
		/// touched text 9926.
		/// </summary>
		kTagStoreTabDairyButton = (int)SCStoreSceneHeaderTags.eSCStorageStoreTab1,
		kTagStoreTabDairyButtonTextTouched = (int)SCStoreSceneHeaderTags.eSCStorageStoreIcon1,
		kTagStoreTabMeatStoreButton = (int)SCStoreSceneHeaderTags.eSCStorageStoreTab2,
		kTagStoreTabMeatStoreButtonTextTouched = (int)SCStoreSceneHeaderTags.eSCStorageStoreIcon2,
		kTagStoreTabSuperMarketButton = (int)SCStoreSceneHeaderTags.eSCStorageStoreTab3,
		kTagStoreTabSuperMarketButtonTextTouched = (int)SCStoreSceneHeaderTags.eSCStorageStoreIcon3,
		kTagWindowSceneCloseButton = (int)SCStoreSceneHeaderTags.eSCStoreSceneCloseControl,

		/// <summary>
		/// The names SCStoreRefrigeratorScene.cs reads these tags under.
		/// </summary>
		kTagRefrigeratorSlotUpgradeArrowDownHand = eSCStoreRefrigeratorArrowAnimation,
		kTagRefrigeratorSlotUpgradeArrowText = eSCStoreRefrigeratorDropDownButtonText,
		/// <summary>
		/// This alias gets eSlotUpgradeDown (5492), while kTagRefrigeratorSlotUpgradeDownArrow
		/// below gets eSlotUpgradeUp (5493). Each alias follows the value it is assigned, whatever
		/// its name suggests.
		/// </summary>
		kTagRefrigeratorSlotUpgradeArrowUpDown = (int)SCStoreSceneHeaderTags.eSlotUpgradeDown,
		kTagRefrigeratorSlotUpgradeAvailableLeftCollectibleCount = eSCStoreRefrigeratorCollectible1HaveValue,
		kTagRefrigeratorSlotUpgradeAvailableRightCollectibleCount = eSCStoreRefrigeratorCollectible2HaveValue,
		kTagRefrigeratorSlotUpgradeButton = eSCStoreRefrigeratorUpgradeImage,
		kTagRefrigeratorSlotUpgradeCheckBoxLeftTick = eSCStoreRefrigeratorCollectible1TickElement,
		kTagRefrigeratorSlotUpgradeCheckBoxRightTick = eSCStoreRefrigeratorCollectible2TickElement,
		kTagRefrigeratorSlotUpgradeCollectibleLeftImage = eSCCStoreRefrigeratorCollectible1Image,
		kTagRefrigeratorSlotUpgradeCollectibleRightImage = eSCCStoreRefrigeratorCollectible2Image,
		kTagRefrigeratorSlotUpgradeCurrentCapacityCount = eSCStoreRefrigeratorUpgradeCurrentCapacity,
		kTagRefrigeratorSlotUpgradeDownArrow = (int)SCStoreSceneHeaderTags.eSlotUpgradeUp,
		kTagRefrigeratorSlotUpgradeNewCapacityCount = eSCStoreRefrigeratorUpgradeNewCapacity,
		kTagRefrigeratorSlotUpgradeNewCapacityText = eSCStoreRefrigeratorUpgradeCapacity,
		kTagRefrigeratorSlotUpgradeStatusListsParent = eRefrigeratorSlotUpgradeStatusBg,
		kTagRefrigeratorSlotUpgradeStatusParent = eRefrigeratorSlotUpgradeStatusTag,
		kTagRefrigeratorSlotUpgradeTotalCollectibleItemText = eSCRefrigeratorStoreUpgradeCollectibleText,
		kTagRefrigeratorSlotUpgradeTotalLeftCollectibleCount = eSCStoreRefrigeratorCollectible1NeedValue,
		kTagRefrigeratorSlotUpgradeTotalRightCollectibleCount = eSCStoreRefrigeratorCollectible2NeedValue,
		kTagRefrigeratorSlotUpgradeUpdateCapacityCount = eSCStoreRefrigeratorUpgradeCapacityCount,
		kTagRefrigeratorSlotUpgradeUpdateToText = eSCStoreRefrigeratorUpgradeText,
		kTagStorageCapacityText = eSCStoreRefrigeratorSceneCapacityText,
		/// <summary>
		/// kTagStorageCapacityUpgradedToText and kTagStorageUpdateButtonText are the same number,
		/// 11246.
		/// </summary>
		kTagStorageCapacityUpgradedToText = eSCStoreRefrigeratorSceneUpgradeText,
		kTagStorageCapacityValueText = eSCStoreRefrigeratorSceneCapacityValue,
		/// <summary>
		/// Written as a literal rather than through eSCTransparentBG, so changing either of these
		/// two values does not change the other.
		/// </summary>
		kTagStorageIncreaseSlotsButton = 114401,
		kTagStorageItemCount = eSCStoreRefrigeratorItemCount,
		kTagStorageItemImage = eSCStoreRefrigeratorItemImage,
		kTagStorageItemName = eSCStoreRefrigeratorItemName,
		kTagStorageItemParent = eRefrigeratorSlotItemSceneTag,
		kTagStorageTopPanel = eSCStoreRefrigeratorTapArea,
		kTagStorageUpdateButton = (int)SCStoreSceneHeaderTags.eSCStoreUpgradeButton,
		kTagStorageUpdateButtonText = eSCStoreRefrigeratorSceneUpgradeText,
		kTagStorageUpdateUpArrow = (int)SCStoreSceneHeaderTags.eSCStoreUpgradeCloseButton,
		/// <summary>
		/// Shares 5493 with kTagRefrigeratorSlotUpgradeDownArrow.
		/// </summary>
		kTagStoreDownArrowCross = (int)SCStoreSceneHeaderTags.eSlotUpgradeUp,
		kTagStoreItemBaseEmptySlot = eSCStoreRefrigeratorItemBg,
		/// <summary>
		/// These literals step by 100 from 12802600 in four blocks: Bev, Chm, Dec and Ing. Each
		/// block runs button, touched button, text and touched text, but Dec has no text pair, so
		/// Ing starts at 12803600.
		/// </summary>
		kTagStoreTabBevButton = 12802600,
		kTagStoreTabBevButtonTouched = 12802700,
		kTagStoreTabBevText = 12802800,
		kTagStoreTabBevTextTouched = 12802900,
		kTagStoreTabChmButton = 12803000,
		kTagStoreTabChmButtonTouched = 12803100,
		kTagStoreTabChmText = 12803200,
		kTagStoreTabChmTextTouched = 12803300,
		kTagStoreTabDecButton = 12803400,
		kTagStoreTabDecButtonTouched = 12803500,
		kTagStoreTabIngButton = 12803600,
		kTagStoreTabIngButtonTouched = 12803700,
		kTagStoreTabIngText = 12803800,
		kTagStoreTabIngTextTouched = 12803900
	}

	/// <summary>
	/// Repeats the refrigerator e-values one for one, except that 4314 and 4315 are crop and tree
	/// lists, and there is no 4316 and no aliases. The numbers are separate literals, so
	/// renumbering one enum does not change the other.
	/// </summary>
	public enum SCStoreWoodenCabinetSceneTags
	{
		eWoodenCabinetSlotUpgradeStatusBg			=    4301,
		eWoodenCabinetSlotItemSceneTag				=    4302,
		eWoodenCabinetSlotUpgradeStatusTag			=    4303,
		
		eSCStoreWoodenCabinetSceneProgressIndicatorFill	= 4305,
		eSCStoreWoodenCabinetItemBg						= 4306,
		eSCStoreWoodenCabinetItemImage					= 4307,
		eSCWoodenCabinetCollectible1Image				= 4308,
		eSCWoodenCabinetCollectible2Image				= 4309,
		eSCStoreWoodenCabinetCollectible1TickElement	= 4310,
		eSCStoreWoodenCabinetCollectible2TickElement	= 4311,
		eSCStoreWoodenCabinetSceneTop					= 4982,
		eSCStoreWoodenCabinetUpgradeImage				= 5312,
		eSCStoreWoodenCabinetArrowAnimation			    = 4313,
		eSCStoreWoodenCabinetListElementCrop			= 4314,
		eSCStoreWoodenCabinetListElementTree			= 4315,
				
		eSCStoreWoodenCabinetSceneCapacityText			= 6300,
		eSCStoreWoodenCabinetSceneCapacityValue			= 6301,
		eSCStoreWoodenCabinetSceneUpgradeText			= 11246,
		eSCStoreWoodenCabinetItemName					= 6302,
		eSCStoreWoodenCabinetItemCount					= 6303,
		eSCStoreWoodenCabinetCollectible1HaveValue		= 6304,
		eSCStoreWoodenCabinetCollectible1NeedValue		= 6305,
		eSCStoreWoodenCabinetCollectible2HaveValue		= 6307,
		eSCStoreWoodenCabinetCollectible2NeedValue		= 6308,
		eSCStoreWoodenCabinetUpgradeCapacity			= 6310,
		eSCStoreWoodenCabinetUpgradeCurrentCapacity		= 6311,
		eSCStoreWoodenCabinetUpgradeNewCapacity			= 6312,
		eSCStoreWoodenCabinetUpgradeText				= 6313,
		eSCStoreWoodenCabinetUpgradeCapacityCount		= 6314,
		eSCStoreWoodenCabinetUpgradeCollectibleText	    = 6544,
		eSCStoreWoodenCabinetDropDownButtonText		    = 6492,
		
		eSCStoreWoodenCabinetTapArea                    =  10451
	}


	
	/// <summary>
	/// Values are listed out of numeric order, and no two members share one.
	/// </summary>
	public enum SCTableSetSceneTags
	{
		eSCTableSetSceneContainer				=	4225,
		eSCTableSetSceneDecoHolder				=	4227,
		eSCTableSetSceneStorageHolder			=	4228,	
		eSCTableSetSceneCloseButton				=	5222,
		eSCTableSetSceneBuyButton 				=	5221,
		
		eSCTableSetSceneLockBg					=	4406,
		eSCTableSetSceneLock					=	4407,
		eSCTableSetSceneCoinBg					=	4226,
		eSCTableSetSceneTop						=	4987,
		eSCTableSetSceneBottom					=	4988,
		eSCTableSetSceneMoreTextImage			=	4622,		
		eSCTableSetSceneMaxText					=	6221,
		eSCTableSetSceneMaxValueText				=	6222,
		eSCTableSetSceneNameText					=	6223,
		eSCTableSetSceneDescriptionText			=	6224,
		eSCTableSetSceneCoinText					=	6225,
		eSCTableSetSceneDecoValText				=	6227,
		eSCTableSetSceneStorageText				=	6228,
		eSCTableSetSceneBuyButtonText			=	6226,
		eSCTableSetSceneInfoControl				=	10205,
		eSCTableSetSceneInfoScene				=	9205,
		eSCTableSetSceneInfoBg					=	9226,
		eSCTableSetSceneInfoText					=	11205,
		eSCTableSetSceneInfoLayer				=	60411,
		eSCTableSetSceneDescriptionPanel			=	10311,
		eSCTableSetSceneInfoTab					=	10310,
		eSCTableSetSceneLockedText				=	11310,
		/// <summary>
		/// The normal and garden table icons (9380, 9382) each have a notif one above them. Their
		/// tabs at 10380 and 10382 are the icon plus 1000.
		/// </summary>
		eSCTableSetSceneNormalTableIcon			=	9380,
		eSCTableSetSceneNormalTableNotif			=	9381,
		eSCTableSetSceneGardenTableIcon			=	9382,
		eSCTableSetSceneGardenTableNotif			=	9383,
		eSCTableSetSceneNormalTableTab			=	10380,
		eSCTableSetSceneGardenTableTab			=	10382,
		eSCTableSetSceneTapArea                  =      10454
		}

	/// <summary>
	/// Normal is 0, so a zeroed tab selection means the normal tab.
	/// </summary>
	public enum SCTableSetTabNames
	{
		eSCTableSetTabNormal,
		eSCTableSetTabGarden
	}


	/// <summary>
	/// eTerrainConstructSceneCoinValue has no value of its own, so it follows
	/// eTerrainConstructSceneTextTag (6284) and is 6285. Moving it to another line would change its
	/// number.
	/// </summary>
	public enum SCTerrainConstructSceneTags
	{
			eTerrainConstructSceneTextTag = 6284,
			eTerrainConstructSceneCoinValue,
			eTerrainConstructSceneBuyTag = 5281,
			eTerrainConstructSceneBuyText = 6283,
			eTerrainConstructSceneCashIcon= 4287,
			
	};


	/// <summary>
	/// Its texts 6280 to 6282 sit just below the construct scene texts (6283 to 6285) and the info
	/// scene texts (6286, 6287), so together the three terrain enums use 6280 to 6287 without
	/// overlap.
	/// </summary>
	public enum SCTerrainConstructingSceneTags
	{
		eSCTerrainConstructingSceneIngredientCashIcon =  4285,
		eSCTerrainConstructingSceneProgressBar = 4282,
		eSCTerrainConstructingSceneInsantConstructButton =  5284,
		eSCTerrainConstructingSceneText = 6280,
		eSCTerrainConstructingSceneTimeRemainingText =  6281 ,
		eSCTerrainConstructingSceneInsantConstructText = 6282,
	};

	public enum SCTerrainItemInfoSceneTags
	{
			eTerrainInfoSceneHeader = 6286,
			eTerrainInfoSceneDesc = 6287,
	};
	

	public enum SCTutorialIngredientStoreDialogTags
	{	
		eSCIngStoreTutHeadingText = 3020,
		eSCIngStoreTutContentWithHeaderText = 3021,
		eSCIngStoreTutContentText = 3022,
		eSCIngStoreTutOkBtnImg = 2020,
		eSCIngStoreTutOkBtnText = 3030,
		eSCIngStoreTutMascotImg = 1032,
	};

	/// <summary>
	/// The text is 6267, the same as SCTutorialBigDialogTags.eSCBigTutGreetingText. 3078 also
	/// appears as the dialog animation image in the top and callout dialog enums.
	/// </summary>
	public enum SCTutorialSmallBottomDialogTags
	{	
		eSCSmallBottomTutBkg = 4268,
		eSCSmallBottomTutText = 6267,
		eSCSmallBottomTutMascotImage = 4398,
		eSCSmallBottomTutDoneBtn = 2005,
		eSCSmallBottomTutPlayAnim = 9826,
		eSCSmallBottomTutDialogAnim = 9829,
		eSCSmallBottomTutDialogAnimImg = 3078,
	};

	public enum SCTutorialSmallTopDialogTags
	{	
		eSCSmallTopTutBkg = 4269,
		eSCSmallTopTutText = 6360,
		eSCSmallTopTutMascotImg = 4397,
		eSCSmallTopTutOkBtn = 5397,
		eSCSmallTopTutDialogAnim = 9828,
		eSCSmallTopTutDialogAnimImg = 3078,
	};

	public enum SCTutorialSmallMiddleDialogTags
	{	
		eSCSmallMiddleTutBkg = 1008,
		eSCSmallMiddleTutMascotImg = 1010,
		eSCSmallMiddleTutHeaderText = 3008,
		eSCSmallMiddleTutContentWithHeaderText = 3009,
		eSCSmallMiddleTutContentText = 3010,
		eSCSmallMiddleTutDoneBtn = 2010,
		eSCSmallMiddleTutPlayAnim = 9843,
		
	};

	public enum SCTutorialCalloutDialogTags
	{
		eSCCalloutTutBkg = 9175,
		eSCCalloutTutText = 11175,
		eSCCalloutTutMascotImage = 9176,
		eSCCalloutTutPlayAnim = 9845,
		eSCCalloutTutDialogAnim = 9846,
		eSCCalloutTutDoneBtn = 10180,
		eSCCalloutTutDialogAnimImg = 3078
	};
	
	public enum SCTutorialBigDialogTags
	{	
		eSCBigTutBkgImage = 4266,
		eSCBigTutGreetingText = 6267,
		eSCBigTutHeadingText = 6268,
		eSCBigTutContentText = 6265,
		eSCBigTutOkBtnImg = 5265,
		eSCBigTutOkBtnText = 6266,
		eSCBigTutMascotImg = 4267,

	};

	public enum SCTutorialNewBigDialogTags
	{	
		eSCBigNewTutBkgImage = 9810,
		eSCBigNewTutGreetingText = 11813,
		eSCBigNewTutHeadingText = 11811,
		eSCBigNewTutContentText = 11812,
		eSCBigNewTutOkBtnImg = 10810,
		eSCBigNewTutOkBtnText = 11810,
		eSCBigNewTutMascotImg = 9811,
	};

	/// <summary>
	/// Images use 6080 to 6086, the OK button image is 7080, and the texts use 8080 to 8085.
	/// </summary>
	public enum SCTutorialGoodieDialogTags
	{	
		eSCGoodieTutBkgImage = 6080,
		eSCGoodieTutHeadingText = 8081,
		eSCGoodieTutContentText = 8082,
		eSCGoodieTutOkBtnImg = 7080,
		eSCGoodieTutOkBtnText = 8080,
		eSCGoodieTutMascotImg = 6081,
		eSCGoodieTutGoodieImg1 = 6082,
		eSCGoodieTutGoodieImg2 = 6083,
		eSCGoodieTutGoodieImg3 = 6084,
		eSCGoodieTutGoodieText = 8085,
		eSCGoodieTutBgAnim = 6086,
	};


	/// <summary>
	/// eSCTutorialChefHatDialogSplItmBg2 and eSCTutorialChefHatDialogWaiterSkatesOne are both
	/// 11186, so the same ToString and switch rule applies to them as to other repeated values.
	/// </summary>
	public enum SCTutorialChefHatDialogTags
	{	
			eSCTutorialChefHatDialogBg = 11190,
			eSCTutorialChefHatDialogHeaderText = 13190,
			eSCTutorialChefHatDialogDescText = 13189,
			eSCTutorialChefHatDialogAwesomeText = 13194,
			eSCTutorialChefHatDialogCollectBtn = 12191,
			eSCTutorialChefHatDialogRayGlow1 = 11194,
			eSCTutorialChefHatDialogGiftIcon1 = 11192,
			eSCTutorialChefHatDialogRayGlow2 = 11197,
			eSCTutorialChefHatDialogGiftIcon2 = 11195,
			eSCTutorialChefHatDialogSparkleAnim1 = 11196,
			eSCTutorialChefHatDialogSparkleAnim2 = 11193,
			eSCTutorialChefHatDialogGiftValue2 = 13193,
			eSCTutorialChefHatDialogGiftValue1 = 13192,
			eSCTutorialChefHatDialogCollectText = 13191,
			eSCTutorialChefHatDialogSplItmBg1 = 11187,
			eSCTutorialChefHatDialogSplItmBg2 = 11186,
			eSCTutorialChefHatDialogSplItmBg3 = 11188,
			/// <summary>
			/// The six special item values (11198, 11199, 11220, 11201, 11250, 11251) are not
			/// consecutive, so read each one from here.
			/// </summary>
			eSCTutorialChefHatDialogSplItm1 = 11198,
			eSCTutorialChefHatDialogSplItm2 = 11199,
			eSCTutorialChefHatDialogSplItm3 = 11220,
			eSCTutorialChefHatDialogSplItm4 = 11201,
			eSCTutorialChefHatDialogSplItm5 = 11250,
			eSCTutorialChefHatDialogSplItm6 = 11251,
			eSCTutorialChefHatDialogShoesIcon = 11166,
			eSCTutorialChefHatDialogWaiterSkatesOne = 11186,
			eSCTutorialChefHatDialogWaiterSkatesTwo = 11185,
			eSCTutorialChefHatDialogWaiterSkatesThree = 11184,
			eSCTutorialChefHatDialogBaloonAnim = 11171,
			eSCTutorialChefHatDialogOrigami1Anim = 11159,
			eSCTutorialChefHatDialogOrigami2Anim = 11160
	};

	
	public enum SCTutorialGoalDialogTags
	{
		eSCTutorialGoalDialogBkgImage = 11060,
		eSCTutorialGoalDialogStarIcon = 11061,
		eSCTutorialGoalDialogNextControl = 12060,
		eSCTutorialGoalDialogHeadingText = 13060,
		eSCTutorialGoalDialogDesc1Text = 13061,
		eSCTutorialGoalDialogDesc2Text = 13062,
		eSCTutorialGoalDialogStationChefIcon = 11062,
		eSCTutorialGoalDialogDisplay1 = 11064,
		eSCTutorialGoalDialogDisplay2 = 11065,
		eSCTutorialGoalDialogDisplay3 = 11066,
		eSCTutorialGoalDialogDisplay4 = 11067,
		eSCTutorialGoalDialogDisplay5 = 11068,
		eSCTutorialGoalDialogDisplay1Gardner = 11069,
		eSCTutorialGoalDialogDisplay1Plant = 11070,
		eSCTutorialGoalDialogDisplay2Recipe = 11071,
		eSCTutorialGoalDialogDisplay2Smoke = 11072,
		eSCTutorialGoalDialogDisplay5Stage = 11073,
		eSCTutorialGoalDialogDisplay5Singer = 11074,
		eSCTutorialGoalDialogSplItmBg1 = 11103,
		eSCTutorialGoalDialogSplItmBg2 = 11104,
		eSCTutorialGoalDialogSplItmBg3 = 11105,
	}

	
	/// <summary>
	/// Five animation tags numbered consecutively from 80000 to 80004.
	/// </summary>
	public enum SCUIAnimTags
	{
		eSCButtonPopupAnim = 80000,
		eSCUISlideAnim = 80001,
		eSCUIFadeAnim  = 80002,
		eSCUIPopAnim  = 80003,
		eSCUIListItemAnim = 80004
	}
	
	/// <summary>
	/// Values rise from 10 to 140. The two Below members sit one under their partner (29 under 30,
	/// 39 under 40), and the gaps leave room for new layers without renumbering.
	/// </summary>
	public enum SCUIZOrderPosition
	{
		eSCUIZOrderMainUILevel				= 10,
		eSCUIZOrderBottomMenu				= 20,
		eSCUIZOrderBelowStoreScenes			= 29,
		eSCUIZOrderStoreScenes				= 30,
		eSCUIZOrderBelowTopMenu				= 39,
		eSCUIZOrderTopMenu					= 40,
		eSCUIZOrderAboveTopMenu				= 50,
		eSCUIZOrderCollectionUI				= 60,
		eSCUIZOrderFBNativeAdDialog          = 70,
		eSCUIZOrderDefaultUIDialog			= 75,
		eSCUIZOrderChildUIDialog			= 77,
		eSCUIZOrderTutorialDialog			= 80,
		eSCUIZOrderInAppScene				= 90,
		eSCUIZOrderAboutScene				= 95,
		eSCUIZOrderInMaskElement			= 100,
		eSCUIZOrderCollectionAnim			= 120,
		eSCUIZOrderCollectionAnimTop		= 130,
		eSCUIZOrderAnimationElement			= 140,
	}
	
	/// <summary>
	/// Values 0 to 26 are consecutive and explicit. After them, 27 to 29 and 39 are unused, and
	/// several members are aliases of earlier values.
	/// </summary>
	public enum SCTerrainSubTypes
	{
		eSCTerrainTypeNone					= 0,
		eSCTerrainTypeGrass					= 1,
		eSCTerrainTypeRoad					= 2,
		eSCTerrainTypeTrack					= 3,
		eSCTerrainTypePatch					= 4,
		eSCTerrainTypeDecor					= 5,
		eSCTerrainTypeBasicBuilding			= 6,
		eSCTerrainTypeActiveBuilding		= 7,
		eSCTerrainTypeSaleBoard				= 8,
		eSCTerrainTypePlotGrass				= 9,
		eSCTerrainTypePlotEdge				= 10,
		eSCTerrainTypePlotRibbonHead		= 11,
		eSCTerrainTypePlotRibbonTail		= 12,
		eSCTerrainTypeRestaurantSeperator	= 13,
		eSCTerrainTypeCollectibleBottle		= 14,
		eSCTerrainTypeRawGrass				= 15,
		eSCTerrainBackyardFence				= 16,
		eSCTerrainTypeCollectibleGiftBox	= 17,
		eSCTerrainTypeTrafficCone			= 18,
		eSCTerrainTypeTileObjects			= 19,
		eSCTerrainTypeGardenDecorative		= 20,
		eSCTerrainTypeCaterDecor			= 21,
		eSCTerrainTypeCaterPlotBase			= 22,
		eSCTerrainTypeCaterPlotMark			= 23,
		eSCTerrainTypePoolWater				= 24,	
		eSCTerrainTypePoolStage				= 25,	
		eSCTerrainTypePoolWaterWave			= 26,
		/// <summary>The one-time collectibles on the map: the bottle (the foreground plot) and the gift box.</summary>
		eSCTerrainAction = eSCTerrainTypeCollectibleBottle,
		/// <summary>The plot for sale that is built and opened (the sale board).</summary>
		eSCTerrainConstruction = eSCTerrainTypeSaleBoard,
		/// <summary>
		/// Another name for 17, alongside the aliases for 14, 8 and 7. A switch over this type can
		/// list only one name for each of those values.
		/// </summary>
		eSCTerrainGift = eSCTerrainTypeCollectibleGiftBox,
		eSCTerrainSubTypeButchers = 30,
		eSCTerrainSubTypeChefstore = 31,
		eSCTerrainSubTypeDairy = 32,
		eSCTerrainSubTypeParkingGrass = 33,
		eSCTerrainSubTypeParkingLotCut = 34,
		eSCTerrainSubTypeParkingLotCutCorner = 35,
		eSCTerrainSubTypeParkingMarking = 36,
		eSCTerrainSubTypeSupermarket = 37,
		eSCTerrainTYpeCommunityTruckPlot = 38,
		/// <summary>
		/// Terrain that takes a tap (the trucks, the login box, the boards) is the active building
		/// type, one of the terrain sub types that the game object manager updates.
		/// </summary>
		eSCTerrainTaskControl = eSCTerrainTypeActiveBuilding,
		eSCTerrainTruck = 40,
		eSCTerrainTypeBase = 41,
		eSCTerrainTypeBeachCabin = 42,
		eSCTerrainTypeBrick = 43,
		eSCTerrainTypeClubhouse = 44,
		eSCTerrainTypeCook = 45,
		eSCTerrainTypeCookPlotSeperator = 46,
		eSCTerrainTypeCrop = 47,
		eSCTerrainTypeFence = 48,
		eSCTerrainTypeGardenKitchen = 49,
		eSCTerrainTypeGardenOffice = 50,
		eSCTerrainTypeGardenRing = 51,
		eSCTerrainTypeGoldCollectible = 52,
		eSCTerrainTypeHedge = 53,
		eSCTerrainTypeHole = 54,
		eSCTerrainTypeHouseGeomertic = 55,
		eSCTerrainTypeHouseProp = 56,
		eSCTerrainTypeParkingLot = 57,
		eSCTerrainTypePath = 58,
		eSCTerrainTypeRange = 59,
		eSCTerrainTypeServor = 60,
		eSCTerrainTypeWall = 61,
		/// <summary>
		/// Its number is not fixed here; it follows SCGameEntityId.eSCGameEntityIdChefStatue.
		/// </summary>
		eSCTerrainTypeXPSign = SCGameEntityId.eSCGameEntityIdChefStatue
	}
	
	/// <summary>
	/// eTaskActive is 0, so a zeroed status reads as active.
	/// </summary>
	public enum SCTaskStatus
    	{
    		eTaskActive,
    		eTaskInactive,	
    		eTaskCompleted,
    		eTaskFailed,
    		eTaskCancelled
    	}
	
	/// <summary>
	/// Steps are set explicitly from 0 to 5, and 0 is the default step, which is what a zeroed
	/// field holds.
	/// </summary>
	public enum SCTutorialStepsEnum
	{
		eSCTutorialStepDefault		    = 0,
		eSCTutorialStepWelcome 			= 1,
		eSCTutorialStepGetOrder 		= 2,
		eSCTutorialStepOrderWheel 		= 3,
		eSCTutorialStepCollectCash 		= 4,
		eSCTutorailStepLevelTwoOrderWheel = 5,
	}

   
	/// <summary>
	/// Types run from 1 to 4. No member is 0, so a zeroed value names no highlight type.
	/// </summary>
	public enum SCTutHighlightTypes
	{
		eSCTutUIElementArrowHighlight = 1,
		eSCTutUIElementGlowHighlight = 2,
		eSCTutUIElementAnimationHighlight = 3,
		eSCTutUIElementAnimationPaper = 4,
		
	};


	
	/// <summary>
	/// The background image is 6001, the same number as SCTopMenuTags.eSCTopMenuLevelText.
	/// </summary>
	public enum SCTutorialIntroSceneTags
	{	
		eSCTutorialIntroSceneBkgImage = 6001,
		eSCTutorialIntroSceneGreetingImage = 4265,
		eSCTutorialIntroSceneHeadingText = 8000,
		eSCTutorialIntroSceneContentText = 8001,
		eSCTutorialIntroSceneContentText1 = 11110,
		eSCTutorialIntroSceneWelcomeText = 11360,
		eSCTutorialIntroSceneOkBtnImg = 7002,
		eSCTutorialIntroSceneOkBtnText = 8002,
		eSCTutorialIntroSceneMascotImg = 6000,
		eSCTutorialIntroSceneBgAnim = 6079,
	};

	/// <summary>
	/// Post and gift codes, bot ids, scene tags and reward kinds.
	/// </summary>
	public class SCConstants
	{
		/// <summary>
		/// The gift codes and chef circle codes both use 1 and 2, so a stored code can only be read
		/// once you know which family it belongs to.
		/// </summary>
		public const int SC_POST_GIFT_SENT = 1;
		public const int SC_POST_GIFT_ACCEPTED = 2;
		public const int SC_POST_CHEFCIRCLE_REQUEST = 1;
		public const int SC_POST_CHEFCIRCLE_CATER_REQUEST = 2;
		// Gift types numbered as SCSocialGiftType.
		public const int SC_POST_GIFT_GODEX_TYPE = (int)SCSocialGiftType.eSCSocialGiftTypeGoodies;
		public const int SC_POST_GIFT_CHEFHAT_TYPE = (int)SCSocialGiftType.eSCSocialGiftTypeChefHat;
		public const string BOT_ID_MATT = "matt";
		/// <summary>
		/// The scene ids 94001 and 94002 share the 94000 range with the UITag literals 94105 to
		/// 94119, and none of these values overlap.
		/// </summary>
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
			/// <summary>
			/// The first four members take their numbers from SCStarFiveStatusDialogTags, so they
			/// change with that type. The rest are literals running from 94105 to 94119 in steps of
			/// one.
			/// </summary>
			TAG_FIVE_STAR_STATUS_OK_BUTTON = SCStarFiveStatusDialogTags.eSCStarFiveStatusDialogCloseBtn,
			TAG_FIVE_STAR_STATUS_TEXT_1 = SCStarFiveStatusDialogTags.eSCStarFiveStatusDialogComngSoonText,
			TAG_FIVE_STAR_STATUS_TEXT_2 = SCStarFiveStatusDialogTags.eSCStarFiveStatusDialogDesc1Text,
			TAG_FIVE_STAR_STATUS_TEXT_3 = SCStarFiveStatusDialogTags.eSCStarFiveStatusDialogDesc2Text,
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
