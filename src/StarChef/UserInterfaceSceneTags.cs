/*
 * Gives fixed integer tags to menus, buttons, icons, dialogs and scenes, and loose number ranges
 * group them by feature. Each member has an explicit value, so reordering lines never changes a
 * number. C# has no octal literals, so a leading zero is plain decimal: 015012 equals 15012 and
 * 030001 equals 30001. No member is 0, so default(UserInterfaceSceneTags) and an unset field hold
 * a value with no name.
 */
namespace StarChef
{
	/// <summary>
	/// Casting any int to this type succeeds, even for numbers not listed here; Enum.IsDefined
	/// tells whether a value has a name. Source order is not numeric order.
	/// </summary>
	public enum UserInterfaceSceneTags
	{
		/// <summary>
		/// The menu containers use 1001 to 1003, and eNeighbourMenuHud at 1003 belongs to this run
		/// although it is listed after 13100.
		/// </summary>
		eTopMenu = 1001,
		eBottomMenu = 1002,
		eCaterTruckButton = 13100,
		eNeighbourMenuHud = 1003,
		eSettingButton = 2004,
		eNewsLetterButton = 2005,
		eSocialRequestIcon = 4717,
		eTopMenuGoodiesIcon = 4580,
		eSocialButton = 5649,
		eBottomMenuItemHolder = 4010,
		/// <summary>
		/// The storage display element, storage text and store element take the consecutive values
		/// 4271, 4272 and 4273.
		/// </summary>
		eStorageDisplayElement = 4271,
		eStorageDisplayText = 4272,
		eStoreElement = 4273,
		eBottomMenuStoreElement = 4339,
		eBottomMenuStoreButton = 5010,
		eBottomMenuCloseButton = 5011,
		eMailToUsNIcon = 9321,
		eMailToUsButton = 10001,
		eHelpButton = 10174,
		eFBShareButton = 10404,
		eReferFriendButton = 17404,
		/// <summary>
		/// The five store categories keep the same order in each of their runs. Staffs, for
		/// example, is button 5015, N icon 1154, off tag 11037 and scene 015015.
		/// </summary>
		eStoreAppliancesButton = 5012,
		eStoreFarmItemButton = 5013,
		eStoreTableSetButton = 5014,
		eStoreStaffsButton = 5015,
		eStoreDecorativesButton = 5016,
		/// <summary>
		/// The store-wide N icon is 1150, one below the five category N icons at 1151 to 1155.
		/// </summary>
		eStoreNIcon = 1150,
		eStoreAppliancesNIcon = 1151,
		eStoreFarmItemNIcon = 1152,
		eStoreTableSetNIcon = 1153,
		eStoreStaffsNIcon = 1154,
		eStoreDecorativesNIcon = 1155,
		eStoreCloseStateOffTag = 11029,
		eStoreOpenStateOffTag = 11033,
		eStoreAppliancesOffTag = 11034,
		eStoreFarmItemOffTag = 11035,
		eStoreTableSetOffTag = 11036,
		eStoreStaffsOffTag = 11037,
		eStoreDecorativesOffTag = 11038,

		eStoreStateOffTagText = 13032,

		/// <summary>
		/// The two spark tags are consecutive, 11055 and 11056.
		/// </summary>
		eStoreStateOffTagSpark1 = 11055,
		eStoreStateOffTagSpark2 = 11056,

		/* Spl Event Goal Scene Tags*/
		eSplEventGoalStarGlow = 6096,
		/// <summary>
		/// The event goal icon is 11450, and its three sparkles follow at 11451 to 11453. The time
		/// text is the icon value plus 2000, which gives 13450.
		/// </summary>
		eSplEventGoalIcon = 11450,
		eSplEventGoalTimeText = 13450,
		eSplEventGoalSparkleAnim1 = 11451,
		eSplEventGoalSparkleAnim2 = 11452,
		eSplEventGoalSparkleAnim3 = 11453,

		/*DailyCalendarTags*/
		eDailyCalendarControl = 13421,
		eSplEventGoalControl = 12450,
		/// <summary>
		/// The calendar repeats the goal icon pattern: icon 12420, sparkles 12421 to 12423, glow
		/// 12424, and time text 12420 + 2000 = 14420.
		/// </summary>
		eDailyCalendarIcon = 12420,
		eDailyCalendarStarGlow = 12424,
		eDailyCalendarTimeText = 14420,
		eDailyCalendarSparkleAnim1 = 12421,
		eDailyCalendarSparkleAnim2 = 12422,
		eDailyCalendarSparkleAnim3 = 12423,
		eDailyCalendarDayText = 14466,
		eDailyCalendarDayNumberText = 14467,
		eDailyCalendarDayGoalDone = 14182,

		/*Daily Calendar ComingSoon Tags*/
		eDailyCalendarComingSoonCntrl = 15197,
		/// <summary>
		/// The coming-soon tags fill 14191 to 14196 (glow, icon, three sparkles, control icon), but
		/// they are listed out of numeric order.
		/// </summary>
		eDailyCalendarCmngSoonStarGlow = 14191,
		eDailyCalCmngSoonSparleAnim1 = 14193,
		eDailyCalCmngSoonSparleAnim2 = 14194,
		eDailyCalCmngSoonSparleAnim3 = 14195,
		eDailyCalCmngSoonIcon = 14192,
		eDilyCalComngSoonCntrlIcon = 14196,
		eDailyCalCmngSoonRemTimetext = 16215,

		/* Store Unlock Notif */
		eStoreUnlockNotifIcon = 1400,
		/// <summary>
		/// The notification count is the icon value plus 2000: 1400 + 2000 = 3400.
		/// </summary>
		eStoreUnlockNotifCount = 3400,
		
		/*Scene Tags */
		eStoreAppliancesScene = 015012,
		/// <summary>
		/// Each store scene is its store button value plus 10000, so 015013 = 15013 = 5013 + 10000.
		/// </summary>
		eStoreFarmItemScene  = 015013,
		eStoreTableSetsScene = 015014,
		eStoreStaffsScene = 015015,
		eStoreDecorativesScene = 015016,
		eStoreIngredientsScene = 015017,
		eApplianceCookScene = 015018,
		eCropStatusScene = 015019,
		eApplianceDeliveryStatusScene = 015020,
		eTerrainConstructingStatusScene = 015021,
		eSocialScene = 015022,
		eAskFriendScene = 015023,
		eGameCenterLoginAlertScene = 015024,
		eStorageFullDialogScene = 015025,
		eAboutScene = 015026,
		/// <summary>
		/// 015190 reads as 15190, which places it with 15189 and 15191 further down rather than
		/// beside 15026.
		/// </summary>
		eAdvancedSettingScene = 015190,
		/// <summary>
		/// From here most dialogs step up by one from 15027. A leading zero such as in 015038 does
		/// not change the number.
		/// </summary>
		eOfferPackScene = 15027,
		eRateNowScene 	= 15028,
		eChefCircleScene	= 15029,
		eInviteFriendScene	= 15030,
		ePlayWithFriendScene = 15031,
		eYouHaveAGiftScene	= 15032,
		ePlacementDefectDialog  = 15033,
		ePushNotificationDialog  = 15034,
		eHelpDialogOne  = 15035,
		eHelpDialogTwo  = 15036,
		eGoalAchievedDialog = 15037,
		eGeneralOfferPackScene = 015038,
		eServerDownCreditDialog = 15039,
		eChefStoreScene = 015040,
		eFoodTruckScene = 015041,
		eStoreItemPickScene = 015042,
		eStoreItemRemoveDialog = 015043,
		eAddWaterScene = 015044,
		eGameCenterSyncAlert = 15045,
		eGameCenterPlayCurrentAlert = 15046,
		eIncreasedMaxGoodiesDialog = 15047,
		eOrderNowScene = 15048,
		eOrderDeliveredScene 	= 15049,
		eOrderDeliveryBreakScene 	= 15050,
		eDailyLoginBonusScene  = 15051,
		eVideoAdBeginDialog	= 15052,
		eVideoAdEndDialog  = 15053,
		eBoosterPackDialog = 15054,
		eBoosterPackStatusDialog = 15055,
		eCateringOrderScene	= 15056,
		eNewsDisplayScene  = 015057,
		eOfferWallRewardDialog = 15058,
		eCateringCoolDownScene	= 15059,
		eCateringOrderCompletionDialog	= 15060,
		eCateringHelpAlertDialog	= 15061,
		eCateringCollectionScene 	= 15062,
		eCateringExtendTimeDialog	= 15063,
		eCateringCancelEventDialog	= 15064,
		eServingsUpgradeDialog  = 15065,
		eFacebookLoginAlertDialog = 15066,
		eCatContCollectionScene	= 15067,
		eBoosterPackCollectDialog = 15068,
		eFBNativeAdDialog  = 015069,
		eInAppCollectDialog	= 15071,
		eSpeedyServiceDialog = 015072,
		eSpecialDecorativeStatusScene = 15073,
		eSpecialDecorativeRenewDialog = 15074,
		ePoolPartyRecipePickDialog = 15075,
		ePoolPartyStatusDialog = 15076,
		ePoolPartyRewardDialog = 15077,
		ePoolPartyInfoDialog = 15078,
		ePoolPartyIntroDialog = 015079,
		eSpecialGoalIntroDialog = 015080,
		eSpecialEventGoalScene = 015081,
		eSpecialEventCompCredScene = 015082,
		eSpecialEventCompCongScene = 015083,
		eSpecialEventFailureScene = 015084,
		ePoolPartyDirtyDialog = 015085,
		ePoolPartyMaintenanceDialog = 015086,
		eSpecialGoalParticipateDialog = 015087,
		eSpecialEventFailureWithRewardScene = 015088,
		eDailyCalendarScene = 015089,
		
		/// <summary>
		/// The daily calendar dialogs continue the run at 15090 to 15096.
		/// </summary>
		eDlyCalRedeemScene = 015090,
		eDlyCalBriefScene = 015091,
		eDailyCalendarEventCompletedDialog = 015092,
		eDlyCalGlCmpltdScene = 015093,
		eDailyCalendarEventFailureDialog = 015094,
		eDailyCalendarEventRedeemCropRewardDialog = 15095,
		eDailyCalendarGoalScene = 15096,
		
		/// <summary>
		/// The community event dialogs use 15097 to 15103, and the truck button is set apart at
		/// 15152.
		/// </summary>
		eCommunityEventIntroDialog = 15097,
		eCommunityEventDialog = 15098,
		eCommunityEventSuccessDialog = 15099,
		eCommunityEventFailureDialog = 15100,
		eCommunityEventTopContributorDialog = 15101,
		eCommunityEventStatusDialog = 15102,
		eCommunityEventInfoDialog = 15103,
		eCommunityEventTruckButton = 15152,

		/// <summary>
		/// The challenge tags run from 15155 to 15172. They step from 15160 to 15162 because 15161
		/// belongs to eCateringBonusCollectionDialog.
		/// </summary>
		eRevChefChallengeScene = 15155,
		eRevChefChallengeGoalScene = 15156,
		eRevChefChallengeRewardInfoScene = 15157,
		eRevChefChallengeRewardCollectDialog = 15158,
		eRevChefChallengeKeyBypassDialog = 15159,
		eRevChefChallengeGoalCompletedScene = 15160,
		eRevChefChallengeCommingSoonDialog = 15162,
		eRevChefChallengeRewardClaimConfirmationDialog = 15163,
		eRevChefChallengeIntroDialog = 15164,
		eRevChefChallengeFailureScene = 15165,
		eRevChefChallengeKeyCollectionDialog = 15166,
		eRevChefChallengeTerminatedDialog = 15167,
		eRevChefChallengeRewardStatusDialog = 15168,
		eRevChefChallengeRewardReloadingDialog = 15169,
		eRevChefChallengeInactiveDialog = 15170,
		eRevChefChallengeRewardPopUpScene = 15171,
		eRevChefChallengeNextDayGoalListDialog = 15172,

		/// <summary>
		/// 015161 is decimal 15161, which falls between the challenge values 15160 and 15162.
		/// </summary>
		eCateringBonusCollectionDialog = 015161,
		eGPGSorFacebookLoginReminderDialog = 15189,
		eThemeIntroDialog = 015191,

		/// <summary>
		/// This run continues after 15191. 15197 is held by eDailyCalendarComingSoonCntrl, so 15196
		/// is followed by 15198.
		/// </summary>
		eVIPSystemIntroDialog = 15192,
		eRemyCrossPromoDialog = 15193,
		eAcademyTrainingCompletedDialog = 15194,
		eAcademyTrainingProgressDialog = 15195,
		eAcademyIntroDialog = 15196,
		eWorkShopIntroDialog = 15198,
		eWorkShopUpgardeCompletedDialog = 15199,
		eWorkshopUpgardeProgressDialog = 15200,
		eSpecialOfferDialog = 15201,
		ePlayInLuxuryIntroDialog = 15202,
		ePlayInLuxuryInAppDialog = 15203,
		ePlayInLuxuryConfirmationDialog = 15204,
		ePlayInLuxuryPurchaseSuccessDialog = 15205,
		ePlayInLuxuryActiveDialog = 15206,
		ePlayInLuxuryTermsAndConditionsDialog = 15207,
		eGDPRDialog = 15208,

		/// <summary>
		/// The daily challenge values are 015180 to 015188 in decimal, and 15185 and 15186 are not
		/// assigned in this enum.
		/// </summary>
		eDailyChallengeIntroDialog = 015180,
		eDailyChallengeGoalScene = 015181,
		eDailyChallengeCompCredScene = 015182,
		eDailyChallengeCompCongScene = 015183,
		eDailyChallengeFailureScene = 015184,
		eDailyChallengeParticipateDialog = 015187,
		eDailyChallengeFailureWithRewardScene = 015188,
		
		/*Offer Pack Scene*/
		eOfferPackPanel = 6095,
		/// <summary>
		/// This value is 6096, the same number as eSplEventGoalStarGlow. The two names are equal
		/// values: a comparison with either matches both, and one switch cannot use both as case
		/// labels.
		/// </summary>
		eOfferPackAnim = 6096,
		eOfferPackTextTime = 8097,
		eSCStarterPackControlSparkleAnim1 = 9002,
		eSCStarterPackControlSparkleAnim2 = 9003,
		eSCStarterPackControlSparkleAnim3 = 9004,
		/// <summary>
		/// The offer pack control and recipe view are consecutive, 7100 and 7101.
		/// </summary>
		eOfferPackControl = 7100,
		eRecipeUIView 	=	7101,
		/*Booster Pack*/
		eBoosterPackPanel = 7200,
		/// <summary>
		/// The booster pack animation tags sit at 9581 to 9587, while the panel itself is 7200 and
		/// its icon is 9791.
		/// </summary>
		eBoosterPackPanelGlowAnim = 9587,
		eBoosterPackPanelBoosterAnim = 9581,
		eBoosterPackPanelActivePanel = 9582,
		eBoosterPackPanelIcon = 9791,
		eBoosterPackPanelTimeText = 11580,
		eBoosterPackPanelSparkleAnim1 = 9584,
		eBoosterPackPanelSparkleAnim2 = 9585,
		eBoosterPackPanelSparkleAnim3 = 9586,

		/*ChefHatButton*/
eSCChefHatsButton = 12053,
		eSCChefHatsPanel = 12057,
		
		/* Catering Scene Tags*/
		eOrderControl = 5201,
		/// <summary>
		/// The order view tags count up from the order control at 5201, through 5202 to 5207.
		/// </summary>
		eOrderView = 5202,
		eOrderViewClose = 5203,
		eOrderViewServe = 5204,
		eOrderViewRecipe = 5205,
		eOrderViewRecipeQty = 5206,
		eOrderViewRecipeAvb = 5207,  

		/*Redeisgn */
		eRedesignControlElement = 13010,
		/// <summary>
		/// The redesign controls follow the redesign element at 13010 and take 13011 to 13015.
		/// </summary>
		eRedesignControlOk = 13011,
		eRedesignControlCancel = 13012,
		eRedesignControlFlip = 13013,
		eRedesignControlStore = 13014,
		eUpgradeCancelControlElement = 13015,
		/// <summary>
		/// The redesign button and done tags, 2003 and 2006, share the 2000s with the setting
		/// button 2004 and the newsletter button 2005.
		/// </summary>
		eRedesignBtn = 2003,
		eRedesignDone = 2006,

		eRedesignCancel = 13105,
		eBasicDecorativeDone = 13108,
		eRedesignDoneGlow = 13109,

		//Redesign New
		eSoilPlotSwipeAnimation =  13110,
		
		/*Text Tag*/
		eLevelUpTextTag = 15000,			
		eGeneralTextTag = 16001,
		eDailyLoginBonusText = 16002	,
		
		/*Menu View*/
		eMenuViewSceneTag = 17000,
		
		/*New Recipe Cooked */
		eNewCookedRecipeSceneTag = 17001,
		
		/// <summary>
		/// The single UI scenes count up from the menu view 17000 and new recipe 17001, taking
		/// 17002 to 17005.
		/// </summary>
		eStarUpSceneTag = 17002,
		
		eSingerStageUISceneTag = 17003,
		
		eWineCounterUISceneTag = 17004,
		
		eParkingLotUISceneTag = 17005,
		
		/*StorageUI Tags*/
		eStorageUISceneTag = 17300,
		
		/// <summary>
		/// The store scene tags here are 17301 to 17305. The matching scene controls are each 10000
		/// higher, so 17305 pairs with 27305.
		/// </summary>
		eRecipeStoreSceneTag = 17301,
		
		eStoreRefrigeratorSceneTag = 17302,
		
		eStoreWoodenCabinetSceneTag = 17303,
		
		eStoreSpiceRackSceneTag = 17304,
		
		eStoreFreezerSceneTag = 17305,
		/*Feed Back*/		
		eFeedbackSceneTag = 17306,
		
		//Reminder Dialog
		eReminderDialogSceneTag = 17307,
		
		/*Star Goal Dialog*/
		eStarGoalDialogSceneTag = 17308,
		
		/*Cuisine Intro Dialog*/
		eCuisineIntroDialogSceneTag = 17309,
		
		/*Star Five Dialog */
		eStarFiveDialogSceneTag = 17310,
		
		/*Terrain Construct Tags*/
		eTerrainLockedSceneTag = 22001,
		
		/*Terrain constr*/		
		eTerrainConstructSceneTag = 22011,
		
		/*Tutorial Tags*/
		eTutuorialBigDialog = 25000,
		
		/// <summary>
		/// The tutorial dialogs step by one from 25000 to 25009.
		/// </summary>
		eTutorialSmallTopDialog = 25001,
		
		eTutorialSmallBottomDialog = 25002,
		
		eTutorialSmallMiddleDialog = 25003,
		
		eTutorialIngStoreDialog = 25004, 
		
		eCutSceneDialog = 25005, 
		
		eTutorialCalloutDialog = 25006,  
		
		eTutuorialBigNewDialog = 25007, 
		
		eTutuorialGoalDialog = 25008, 
		
		eTutuorialChefHatDialog = 25009, 
		
		
		/*Store and Scene tags*/
		eRecipeStoreSceneControl = 27301, 
		
		eStoreRefrigeratorSceneControl = 27302, 
		
		eStoreWoodenCabinetSceneControl = 27303, 
		
		eStoreSpiceRackSceneControl = 27304, 
		
		eStoreFreezerSceneControl = 27305,
		
		/*Reset Profile Tag*/
		eResetProfileSceneControl = 27307, 
		
		eUpgradeControlElement = 27400, 
		
		eUpgradeControlStore = 27401,
		
		/*InApp Scene Tag*/
		eInAppBigUIScene = 28000, 
		
		/// <summary>
		/// The in-app and general dialogs step by one from 28000 to 28018.
		/// </summary>
		eOutOfCurrencyDialog = 28001, 
		
		eInstantDialog = 28002, 
		
		eNotificationDialog = 28003, 
		
		eStorageCollectionDialog = 28004, 
		
		eCollectibleCollectedDialog = 28005, 
		
		eSettingsScene = 28006, 
		
		eChangeRestaurantNameDialog = 28007, 
		
		eGameCenterAchievementUI = 28008, 
		
		eAchievementDialog = 28009, 
		
		eFBLoginErrorDialog = 28010, 
		
		eChangeLanguageDialog = 28011, 
		
		eLocalNotificationDialog = 28012, 
		
		eDailyLoginRewardCollectDialog = 28013, 
		
		eProfileVisitorDialog = 28014, 
		
		eOverlayMessage = 28015,
		
		eStorageDeductionDialog = 28016,
		
		eAndroidGiftDialog = 28017,
		
		eVIPMoneyBackRewardDialog = 28018,
		
		/*Scene Tags*/				
		eFBLoginBonusText = 030000,
		
		/// <summary>
		/// C# reads 030001 as decimal 30001, so this run is 30000 to 30009.
		/// </summary>
		eFBRewardDialog = 030001, 
		
		eFBLikeDialog = 030002, 
		
		eFBLevelUpShareDialog = 030003, 
		
		eFBStarUpShareDialog = 030004, 
		
		eSpecialRewardDialog = 030005, 
		
		eRestaurantLikeDialog = 030006, 
		
		eFortuneHutDialog = 030007,
		 
		eEntityCollectionDialog = 030008,
		
		eSpecialEventRewardDialog = 030009,
		
		/*Tutorial Tag*/
		eTutorialHatCollTag = 41101,
		
		/*Helper enum for Editor design*/ 
		eHelpCalloutHelperNameText = 11500,
		
		/// <summary>
		/// The helper name text is the image value plus 2000: 9500 + 2000 = 11500.
		/// </summary>
		eHelpCalloutHelperImage = 9500,
                /*OfferWall*/
		eOfferWallBallonAnim = 9821,
		eOfferWallShutter = 9824,
		/// <summary>
		/// 1401 sits next to the store unlock icon 1400.
		/// </summary>
		eMailToUsNotifIcon = 1401,
		/*Daily Calendar*/
		eDailyCalenderscene = 30018,
		/// <summary>
		/// This run continues from 30018 up to 30022 and ends with eRemoteNotificationPopup at
		/// 30023.
		/// </summary>
		eDailyCalendarShareYourSuccessDialog  = 30019,
		eDailyCalendarComingSoonDialog  = 30020,
		eHelperPopUp = 30021,
		eMailBoxDialog = 30022,
		/*Ai booths*/
		eParkingLotDirtyDialog = 040001,
		/// <summary>
		/// 040002 is 40002. The refer-friend tags 4006 and 4007 are four-digit values, not 40006
		/// and 40007, and the run goes on at 40008.
		/// </summary>
		eParkingLotMaintenanceDialog = 040002,
		eNextLevelDialog = 040003,
		eOrderDeliverySpecialOfferDialog = 040004,
		eMysteryGiftCollectDialog = 040005,
		eReferFriendShareDialog = 4006,
		eReferFriendRewardDialog = 4007,
		eRestaurantBoardPlacementDialog = 40008,
		eFBRewardErrorDialog = 40009,
		eVIPMoneyBackDialog = 40010,
		eVIPLevelBenefitDialog = 40011,
		/// <summary>
		/// The music tags take 40100 to 40103.
		/// </summary>
		eAppleMusicIntroDialog = 40100,
		eRecommendedMusicDialog = 40101,
		eAppleMusicAccessDialog = 40102,
		eRecommendedMusicPopup = 40103,
		/// <summary>
		/// 030023 reads as 30023, which continues the 30018 to 30022 run rather than the 400xx
		/// values around it.
		/// </summary>
		eRemoteNotificationPopup = 030023,
		/*New VIPSystem enum*/
		eVIPSystemSceneTag = 50001,
		/// <summary>
		/// The VIP, academy, server selection and workshop scene tags use 50001 to 50005.
		/// </summary>
		eVIPOfferInfoDialog = 50002,
		eAcademyUISCeneTag = 50003,
		eServerSelectionSCeneTag = 50004,
		eWorkshopUISceneTag = 50005,
		
		/// <summary>
		/// The settings controls step by one from 50006 to 50019.
		/// </summary>
		eSettingsCloseButton = 50006,
		eSettingsMusicToggle = 50007,
		eSettingsSoundToggle = 50008,
		eSettingsAmbienceButton = 50009,
		eSettingsAppleMusicButton = 50010,
		eSettingsiTunesButton = 50011,
		eSettingsMoreGamesButton = 50012,
		eSettingsAdvancedSettingsButton = 50013,
		eSettingsAboutButton = 50014,
		eSettingsSupportButton = 50015,
		eSettingsChangeNameButton = 50016,
		eSettingsCloudBackupButton = 50017,
		eSettingsLanguageButton = 50018,
		/// <summary>
		/// A member added after this line without an initializer takes the previous value plus one,
		/// which is 50020.
		/// </summary>
		eSettingsLocalNotifButton = 50019
	}
}
