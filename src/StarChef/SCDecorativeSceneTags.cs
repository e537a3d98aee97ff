/*
 * Assigns integer tags to the decorative store scene's tabs, sub-tab buttons, price and discount
 * panels, sale timer and offer tags. Most values are a base plus 3000; for example, 1088 + 3000 =
 * 4088 for the restaurant tab image. The eight new-item icons (1160 to 1167) carry no offset. The
 * second half re-exposes these under eSCDecoratives names. Most of those alias a member above and
 * share its value, others take fresh values from 15800100 upward in steps of 100, and the last
 * borrows its value from UserInterfaceSceneTags.
 */
using UnityEngine;

namespace StarChef
{	
	/// <summary>
	/// Star chef deco ui scene tags.
	/// </summary>
	public enum SCDecorativeSceneTags
	{	
		eSCDecorativeSceneSubTabsPanel = 1201 + 3000,
		
		eSCDecorativeSceneContainer = 1087 + 3000,
		
		/// <summary>
		/// Tag for tab that contains all Restaurant deco items
		/// </summary>
		eSCDecorativeSceneTabRestaurantImage = 1088 + 3000,
		
		/// <summary>
		/// Tag for tab that contains all Kitchen deco items
		/// </summary>
		eSCDecorativeSceneTabKitchenImage = 1089 + 3000,
		
		/// <summary>
		/// Tag for tab that contains all Farm deco items
		/// </summary>
		eSCDecorativeSceneTabBackyardImage = 1090 + 3000,
		
		/// <summary>
		/// Tag for tab that contains all Garden deco items
		/// </summary>
		eSCDecorativeSceneTabGardenImage = 1091 + 3000,
		
		/// <summary>
		/// New-item icons for the four tabs are 1160 to 1163 in tab order. They have no 3000
		/// offset, so they stay below every offset tag, the lowest of which is 1083 + 3000 = 4083.
		/// </summary>
		eSCDecorativeSceneTabNewRestaurantIcon = 1160,
		
		eSCDecorativeSceneTabNewKitchenIcon = 1161,
		
		eSCDecorativeSceneTabNewBackyardIcon = 1162,
		
		eSCDecorativeSceneTabNewGardenIcon = 1163,
		
		eSCDecorativeSceneLock = 1405 + 3000,
		
		/// <summary>
		/// Before the offset, several text tags sit 2000 above their background: coin 1083 to 3083,
		/// deco value 1603 to 3603, storage 1604 to 3604, and XP 8230 to 10230.
		/// </summary>
		eSCDecorativeSceneCoinsBg = 1083 + 3000,
		
		eSCDecorativeSceneLockBg = 1084 + 3000,
		
		eSCDecorativeSceneDecoBg = 1603 + 3000,
		
		eSCDecorativeSceneStorageBg = 1604 + 3000,

        eSCDecorativeSceneXpBg = 8230 + 3000,
	
		eSCDecorativeSceneTop = 1984 + 3000,
		
		eSCDecorativeSceneBottom = 1985 + 3000,
		
		eSCDecorativeSceneCloseButton = 2086 + 3000,
		
		eSCDecorativeSceneBuyButton = 2085 + 3000,
		
		/// <summary>
		/// Tab buttons 2088 to 2091 (before the offset) follow the same restaurant, kitchen,
		/// backyard, garden order as the tab images 1088 to 1091, 1000 higher.
		/// </summary>
		eSCDecorativeSceneTabRestaurantButton = 2088 + 3000,
		
		eSCDecorativeSceneTabKitchenButton = 2089 + 3000,
		
		eSCDecorativeSceneTabBackyardButton = 2090 + 3000,
		
		eSCDecorativeSceneTabGardenButton = 2091 + 3000,
		
		/// <summary>
		/// The wall, floor, wall decor and floor decor sub-tab buttons are consecutive, 2201 to
		/// 2204 plus 3000.
		/// </summary>
		eSCDecorativeSceneWallButton = 2201 + 3000,
		
		eSCDecorativeSceneFloorButton = 2202 + 3000,
		
		eSCDecorativeSceneWallDecorButton = 2203 + 3000,
		
		eSCDecorativeSceneFloorDecorButton = 2204 + 3000,
		
		/// <summary>
		/// The wall, wall decor, floor and floor decor new-item icons take 1164 to 1167, continuing
		/// after the tab icons. Their order differs from the buttons' order of wall, floor, wall
		/// decor, floor decor.
		/// </summary>
		eSCDecorativeSceneWallNewIcon = 1164,
		
		eSCDecorativeSceneWallDecorNewIcon = 1165,
		
		eSCDecorativeSceneFloorNewIcon = 1166,
		
		eSCDecorativeSceneFloorDecorNewIcon = 1167,
		
		eSCDecorativeSceneNameText = 3080 + 3000,
		
		eSCDecorativeSceneDescriptionText = 3081 + 3000,
		
		eSCDecorativeSceneCoinText = 3083 + 3000,
		
		eSCDecorativeSceneCountText = 3084 + 3000,
		
		eSCDecorativeSceneBuyButtonText = 3085 + 3000,
		
		eSCDecorativeSceneDecoValText = 3603 + 3000,
		
		eSCDecorativeSceneStorageCountText = 3604 + 3000,

        eSCDecorativeSceneXpCountText = 10230 + 3000,
		
		eSCDecorativeSceneDescriptionPanel = 7307 + 3000,
		
		eSCDecorativeSceneInfoTab = 7306 + 3000,
		
		eSCDecorativeSceneLockedText = 8307 + 3000,
		
		eSCDecorativeSceneTapArea = 7453 + 3000,
						
		eSCDecorativeSceneTopDiscPanl = 8050 + 3000,
		
		eSCDecorativeSceneTopDiscPerc = 10050 + 3000,		 
		
		eSCDecorativeSceneTopDiscOff = 10049 + 3000,
		
		/// <summary>
		/// The sale timer panel (11059) and its background (11036) are image tags. Its title,
		/// remaining and time texts are 10036 to 10038 plus 3000.
		/// </summary>
		eSCDecorativeSceneSaleTimeUI = 8059 + 3000,
		
		eSCDecorativeSceneSaleTimeUIBg = 8036 + 3000,
		
		eSCDecorativeSceneSaleTimeUITitTxt = 10036 + 3000,
		
		eSCDecorativeSceneSaleTimeUIRimTxt = 10037 + 3000,
		
		eSCDecorativeSceneSaleTimeUITimTxt = 10038 + 3000,
		
		eSCDecorativeSceneSaleTimeSparkle1 = 8053 + 3000,
		
		eSCDecorativeSceneSaleTimeSparkle2 = 8054 + 3000,
		
		eSCDecorativeSceneOfferSaleUI = 8045 + 3000,
		
		eSCDecorativeSceneOfferSaleUIBuy = 9040 + 3000,
		
		eSCDecorativeSceneOfferSaleUICash = 8051 + 3000,
		
		eSCDecorativeSceneOfferSaleUICoin = 8052 + 3000,
		
		eSCDecorativeSceneOfferSaleUIOriVal = 10040 + 3000,
		
		/// <summary>
		/// 8041 + 3000 = 11041, the same value as eSCDecorativeSceneOffTagRest below. The two names
		/// are equal at runtime, and either may be returned when the value is turned back into a
		/// name.
		/// </summary>
		eSCDecorativeSceneOfferSaleUIStrike = 8041 + 3000,
		
		eSCDecorativeSceneOfferSaleUIOffVal = 10051 + 3000,
		
		eSCDecorativeSceneOfferSaleUIOffCash = 8040 + 3000,
		
		eSCDecorativeSceneOfferSaleUIOffCoin = 8039 + 3000,
		
		/// <summary>
		/// The offer tags run 8041 to 8049 plus 3000 for restaurant, kitchen, backyard and garden,
		/// then wall, wall decor, floor and floor decor. 8045 between them is
		/// eSCDecorativeSceneOfferSaleUI.
		/// </summary>
		eSCDecorativeSceneOffTagRest = 8041 + 3000,
		
		eSCDecorativeSceneOffTagKitc = 8042 + 3000,
		
		eSCDecorativeSceneOffTagBack = 8043 + 3000,
		
		eSCDecorativeSceneOffTagGard = 8044 + 3000,
		
		eSCDecorativeSceneOffTagWall = 8046 + 3000,
		
		eSCDecorativeSceneOffTagWallDeco = 8047 + 3000,
		
		eSCDecorativeSceneOffTagFlor = 8048 + 3000,
		
		eSCDecorativeSceneOffTagFlorDeco = 8049 + 3000,

		/// <summary>
		/// The names SCDecorativesScene.cs reads these tags under.
		/// </summary>
		eSCDecorativesNewElement = eSCDecorativeSceneWallNewIcon,
		/// <summary>
		/// An alias resolves at compile time to its source member's value, so renumbering a member
		/// above also renumbers every alias of it. The fresh values here run from 15800100 to
		/// 15802700 in steps of 100.
		/// </summary>
		eSCDecorativesSceneBackyardFilterElements = 15800100,
		eSCDecorativesSceneBackyardNewElement = eSCDecorativeSceneTabNewBackyardIcon,
		eSCDecorativesSceneBackyardOfferTag = eSCDecorativeSceneOffTagBack,
		eSCDecorativesSceneBackyardTabButton = eSCDecorativeSceneTabBackyardButton,
		eSCDecorativesSceneBackyardTabButtonOn = 15800200,
		eSCDecorativesSceneBottom = eSCDecorativeSceneBottom,
		eSCDecorativesSceneBuyButton = eSCDecorativeSceneBuyButton,
		eSCDecorativesSceneBuyButtonCashCost = 15800300,
		eSCDecorativesSceneBuyButtonCurrencyIcon = 15800400,
		eSCDecorativesSceneBuyButtonLabel = eSCDecorativeSceneBuyButtonText,
		eSCDecorativesSceneBuyControl = eSCDecorativeSceneOfferSaleUIBuy,
		eSCDecorativesSceneCloseButton = eSCDecorativeSceneCloseButton,
		eSCDecorativesSceneCounts = eSCDecorativeSceneCountText,
		eSCDecorativesSceneCoverFlowPool = 15800500,
		eSCDecorativesSceneDecorationValueLabel = eSCDecorativeSceneDecoValText,
		eSCDecorativesSceneDescriptionBg = 15800600,
		eSCDecorativesSceneDescriptionLabel = eSCDecorativeSceneDescriptionText,
		eSCDecorativesSceneDurationToEarnIcon = 15800700,
		eSCDecorativesSceneEntityNewUnlockText = 15800800,
		eSCDecorativesSceneFloorDecorOfferTag = eSCDecorativeSceneOffTagFlorDeco,
		eSCDecorativesSceneFloorOfferTag = eSCDecorativeSceneOffTagFlor,
		eSCDecorativesSceneGardenFilterElements = 15800900,
		eSCDecorativesSceneGardenNewElement = eSCDecorativeSceneTabNewGardenIcon,
		eSCDecorativesSceneGardenOfferTag = eSCDecorativeSceneOffTagGard,
		eSCDecorativesSceneGardenTabButton = eSCDecorativeSceneTabGardenButton,
		eSCDecorativesSceneGardenTabButtonOn = 15801000,
		eSCDecorativesSceneInfoClickArea = eSCDecorativeSceneInfoTab,
		eSCDecorativesSceneKitchenFilterElements = 15801100,
		eSCDecorativesSceneKitchenNewElement = eSCDecorativeSceneTabNewKitchenIcon,
		eSCDecorativesSceneKitchenOfferTag = eSCDecorativeSceneOffTagKitc,
		eSCDecorativesSceneKitchenTabButton = eSCDecorativeSceneTabKitchenButton,
		eSCDecorativesSceneKitchenTabButtonOn = 15801200,
		eSCDecorativesSceneName = eSCDecorativeSceneNameText,
		eSCDecorativesSceneNewPriceIconLabel = 15801300,
		eSCDecorativesSceneNewPriceIconLabelWhite = 15801400,
		eSCDecorativesSceneNewPriceValue = eSCDecorativeSceneOfferSaleUIOffVal,
		eSCDecorativesSceneOff = eSCDecorativeSceneTopDiscOff,
		eSCDecorativesSceneOffBg = eSCDecorativeSceneTopDiscPanl,
		eSCDecorativesSceneOriginalPriceIconLabel = 15801500,
		eSCDecorativesSceneOriginalPriceIconLabelWhite = 15801600,
		eSCDecorativesSceneOriginalPriceValue = eSCDecorativeSceneOfferSaleUIOriVal,
		eSCDecorativesScenePercent = eSCDecorativeSceneTopDiscPerc,
		eSCDecorativesSceneRestaurantFilterElements = 15801700,
		eSCDecorativesSceneRestaurantNewElement = eSCDecorativeSceneTabNewRestaurantIcon,
		/// <summary>
		/// Aliases eSCDecorativeSceneOffTagRest, so this also equals
		/// eSCDecorativeSceneOfferSaleUIStrike (11041).
		/// </summary>
		eSCDecorativesSceneRestaurantOfferTag = eSCDecorativeSceneOffTagRest,
		eSCDecorativesSceneRestaurantTabButton = eSCDecorativeSceneTabRestaurantButton,
		eSCDecorativesSceneRestaurantTabButtonOn = 15801800,
		eSCDecorativesSceneSaleLabel = 15801900,
		eSCDecorativesSceneStorage = 15802000,
		eSCDecorativesSceneStorageImage = 15802100,
		eSCDecorativesSceneStorageValue = eSCDecorativeSceneStorageCountText,
		eSCDecorativesSceneSubTabs = eSCDecorativeSceneSubTabsPanel,
		eSCDecorativesSceneTabButtonFloor = eSCDecorativeSceneFloorButton,
		eSCDecorativesSceneTabButtonFloorDecor = eSCDecorativeSceneFloorDecorButton,
		eSCDecorativesSceneTabButtonWall = eSCDecorativeSceneWallButton,
		eSCDecorativesSceneTabButtonWallDecor = eSCDecorativeSceneWallDecorButton,
		eSCDecorativesSceneTimePanel = eSCDecorativeSceneSaleTimeUI,
		eSCDecorativesSceneTimePanelRemainingTimeLabel = eSCDecorativeSceneSaleTimeUIRimTxt,
		eSCDecorativesSceneTimePanelTimeLabel = eSCDecorativeSceneSaleTimeUITimTxt,
		eSCDecorativesSceneTimePanelTitleLabel = eSCDecorativeSceneSaleTimeUITitTxt,
		eSCDecorativesSceneTop = eSCDecorativeSceneTop,
		eSCDecorativesSceneVolume = 15802200,
		eSCDecorativesSceneVolumeImage = 15802300,
		eSCDecorativesSceneVolumeValue = 15802400,
		eSCDecorativesSceneWallDecorOfferTag = eSCDecorativeSceneOffTagWallDeco,
		eSCDecorativesSceneWallOfferTag = eSCDecorativeSceneOffTagWall,
		eSCDecorativesSceneWhiteBg = 15802500,
		eSCDecorativesScene_PackSaleTimeElement = 15802600,
		eSCDecorativesScene_PackTimeElement = 15802700,
		eSCDecorativesScene_PackTimeElement_BGSparkleAnimation1 = eSCDecorativeSceneSaleTimeSparkle1,
		/// <summary>
		/// Takes its number from another enum. The (int) cast is needed because a member
		/// initializer cannot use a different enum type directly. The value follows whatever
		/// eStoreUnlockNotifCount holds.
		/// </summary>
		eSCNotificationNewUnlockCountLabel = (int)UserInterfaceSceneTags.eStoreUnlockNotifCount
	}	
}
