/*
 * Defines shared integer constants and plain data holders for the StarChef game. Most of the enums
 * map names to scene and dialog element tags. The others list states and kinds for booster packs,
 * catering trucks and crew, chef store slots, chef hats and characters. The structs are value
 * types with public fields and no methods, so assigning one copies every field.
 * SCCateringOrderEvent is the exception in what a copy shares, because its dictionaries are
 * reference types and both copies point to the same ones. The using directive is needed only for
 * the Dictionary and List fields of SCCateringOrderEvent.
 */
using System.Collections.Generic;

namespace StarChef
{
/// <summary>
/// Booster pack type - command reference as well as server protocol
	/// </summary>
	public enum SCBoosterPackType
	{
		/// <summary>
		/// None is 0, which is also the value of default(SCBoosterPackType), so a pack type field
		/// that is never set reads as None rather than as a pack.
		/// </summary>
		eSCBoosterPackTypeNone = 0,
		eSCBoosterPackTypeGoodies = 1,
		eSCBoosterPackTypeCookTime = 2,
		eSCBoosterPackTypeOrderCoins = 3,
		eSCBoosterPackTypeOrderXP = 4,
		eSCBoosterPackTypePlantGrowth = 5,
		eSCBoosterPackTypePlantYield = 6,
		/// <summary>
		/// Count is 7, which equals the number of members before it (0 through 6). A loop that runs
		/// from 0 while below Count therefore visits every pack type, None included. A new pack
		/// type added after 6 leaves Count one short unless Count is raised too.
		/// </summary>
		eSCBoosterPackTypeCount = 7
	};

	/// <summary>
	/// Booster pack currency type - command reference as well as protocol between server
	/// </summary>
	public enum SCBoosterPackCurrency
	{
		/// <summary>
		/// As with the pack type, the unset default is None at 0. Only IAP (1) and Cash (2) are
		/// nonzero. The trailing comma after Cash is legal C# and adds no member.
		/// </summary>
		eSCBoosterPackCurrencyNone  = 0,
		eSCBoosterPackCurrencyIAP   = 1,
		eSCBoosterPackCurrencyCash  = 2,
	};

	/// <summary>
	/// Cash info per level
	/// </summary>
	public struct SCCashInfo
	{
		/// <summary>
		/// SCCashInfo is a struct, so changing a field on an element read out of a
		/// List&lt;SCCashInfo&gt; changes only the local copy. The element must be written back to
		/// keep the change. Nothing here checks level range or uniqueness, and no unit is given for
		/// the time interval.
		/// </summary>
		public int mLevelNumber;
		public int mMaxLimit;
		public int mTimeInterval;
		public int mLevelCashEquivalent;
		
	};
	
	/// <summary>
	/// Coins info per level
	/// </summary>
	public struct SCCoinsInfo
	{
		/// <summary>
		/// All zero by default. A level number of 0 with a cash equivalent of 0 is what an
		/// uninitialized array slot holds, so it cannot be told apart from an explicit zero entry.
		/// </summary>
		public int mLevelNumber;
		public int mCashEquivalent;
		
	};

	/// <summary>
	/// Cash count per level
	/// </summary>
	public struct SCCashLvlMap
	{
		/// <summary>
		/// SCCashLvlMap and SCCoinLvlMap have the same shape, a level and a count. They are still
		/// separate types, so one cannot be assigned or cast to the other; the fields must be
		/// copied one by one.
		/// </summary>
		public int mLevel;
		public int mCashCnt;
		
	};

	
	/// <summary>
	/// Pairs a level with a coin count, laid out like SCCashLvlMap except that the count field is
	/// named mCoinsCnt.
	/// </summary>
	public struct SCCoinLvlMap
	{
		public int mLevel;
		
		public int mCoinsCnt;
	};
	
	/// <summary>
	/// Condition structure for cat cont reward
	/// </summary>
	public struct SCCatContRewardInfo
	{
		/// <summary>
		/// Level, XP and coins are plain ints, so negative or out-of-range values are accepted
		/// without complaint.
		/// </summary>
		public int mLvlNum;
		public int mXp;
		public int mCoins;

        /// <summary>
        /// Held as a bare int id, so the compiler does not check it against any enum of ids.
        /// </summary>
        public int mChefHatsRewardProbabilityId;
	};

	/// <summary>
	/// Condition structure for cat cont max cook time
	/// </summary>
	public struct SCCatContMaxCookTimeInfo
	{
		public int  mLvlNum;
		public int  mMaxCookTime;
	};

	/// <summary>
	/// Condition structure for bot gifts
	/// </summary>
	public struct SCBotGiftInfo
	{
		/// <summary>
		/// mGiftType is an int, not a typed enum, so any integer is accepted. Matching it against
		/// named gift kinds is left to whatever reads the struct.
		/// </summary>
		public int mGiftFrequency;

		public int mGiftAmount;

		public int mGiftType;
	};
	
	/// <summary>
	/// Condition structure for bot request
	/// </summary>
	public struct SCBotRequestInfo
	{
	    /// <summary>
	    /// Mirrors SCBotGiftInfo field for field, with Request in place of Gift, and likewise keeps
	    /// the type as an untyped int.
	    /// </summary>
	    public int mRequestFrequency;
	
	    public int mRequestAmount;

		public int mRequestType;

	};

	/// <summary>
	/// Scene Tags for the CD fill scene
	/// </summary>
	public enum SCCDFillSceneTags
	{
		/// <summary>
		/// Every tag value is written out by hand, so reordering or inserting members does not
		/// renumber the others.
		/// </summary>
		eSCCDFillSceneCDImage1 = 4681,
		eSCCDFillSceneCDImage2 = 4682,
		eSCCDFillSceneCDImage3 = 4683,
		eSCCDFillSceneCDImage4 = 4684,
		eSCCDFillSceneCDBoxSide1 = 4685,
		/// <summary>
		/// At 4680 this member sits numerically below the four image tags (4681 to 4684) even
		/// though it is listed after them. Code that selects tags by numeric range should not
		/// assume declaration order.
		/// </summary>
		eSCCDFillSceneCDBoxSide2 = 4680,
		eSCCDFillSceneCDBoxDisabled = 9148,
		eSCCDFillSceneRibbonBlastAnim = 9147,
		eSCCDFillSceneCompleteTick = 4693,
		eSCCDFillSceneMusicNoteAnim = 4692,
		eSCCDFillSceneBurstAnimPlace1 = 4705,
		eSCCDFillSceneBurstAnimPlace2 = 4706,
		eSCCDFillSceneBurstAnimPlace3 = 4707,
		eSCCDFillSceneBurstAnimPlace4 = 4708,
		eSCCDFillSceneBenefitText = 11146
	};

	/// <summary>
	/// Scene Tags for SCBoosterPackCollectDialog
	/// </summary>
	public enum SCBoosterPackCollectDialogTags
	{
		/// <summary>
		/// Every member except the name text has the same number as its counterpart in
		/// SCBoosterPackStatusDialogTags. Casting a value from one enum to the other therefore
		/// lands on the matching name.
		/// </summary>
		eSCBoosterPackCollectHeaderText  = 11752,
		
		eSCBoosterPackCollectBoosterAnim = 9757,
		
		eSCBoosterPackCollectUnlimitedIcon = 9758,
		
		eSCBoosterPackCollectBoostIcon = 9759,

		eSCBoosterPackCollectTimeText = 11553,

		eSCBoosterPackCollectBoostPercentText = 11554,

		eSCBoosterPackCollectStarGlowAnim = 9761,	
		
		eSCBoosterPackCollectSparkleAnim1 = 9762,
		
		eSCBoosterPackCollectSparkleAnim2 = 9763,
		
		eSCBoosterPackCollectCloseButton = 10752,
		
		eSCBoosterPackCollectUnlimitedText = 11755,

		eSCBoosterPackCollectDescriptionText = 11756,
		
		eSCBoosterPackCollectTimeDescriptionText = 11769,
		
		/// <summary>
		/// 13040 has no counterpart in SCBoosterPackStatusDialogTags. Cast into that enum it is not
		/// a defined member, and Enum.IsDefined returns false.
		/// </summary>
		eSCBoosterPackCollectNameText = 13040
	};

	
	/// <summary>
	/// Scene Tags for SCBoosterPackStatusDialog
	/// </summary>
	public enum SCBoosterPackStatusDialogTags
	{
		/// <summary>
		/// The same numbers also appear in SCCateringOrderSceneTags under unrelated names; for
		/// example, 9757 there is eSCCateringOrderSceneContainerCoinIcon. A bare tag int does not
		/// reveal which enum it came from.
		/// </summary>
		eSCBoosterPackStatusHeaderText   = 11752,
		
		eSCBoosterPackStatusBoosterAnim  = 9757,
		
		eSCBoosterPackStatusUnlimitedIcon = 9758,
		
		eSCBoosterPackStatusBoostIcon = 9759,

		eSCBoosterPackStatusTimeText = 11553,

		eSCBoosterPackStatusBoostPercentText = 11554,

		eSCBoosterPackStatusStarGlowAnim = 9761,	
		
		eSCBoosterPackStatusSparkleAnim1 = 9762,
		
		eSCBoosterPackStatusSparkleAnim2 = 9763,
		
		eSCBoosterPackStatusCloseButton = 10752,
		
		eSCBoosterPackStatusUnlimitedText = 11755,

		eSCBoosterPackStatusDescriptionText = 11756,
		
		eSCBoosterPackStatusTimeDescriptionText = 11769
	};
	
	/// <summary>
	/// Scene Tags for SCBoosterPackDialog
	/// </summary>
	public enum SCBoosterPackDialogTags
	{
		eSCBoosterHeaderText					= 11581,
		
		eSCBoosterOfferIcon						= 9572,
		
		eSCBoosterCashIcon						= 9573,

		eSCBoosterSparkleAnim1					= 9574,
	
		eSCBoosterSparkleAnim2					= 9575,
	
		eSCBoosterSparkleAnim3					= 9576,
	
		eSCBoosterSparkleAnim4					= 9577,

		eSCBoosterTimeIcon						= 9580,

		eSCBoosterBoostIcon						= 9598,

		eSCBoosterUnlimitedBoostIcon			= 9749,
	
		eSCBoosterCloseButton					= 10570,
		
		eSCBoosterBuyButton						= 10571,

		eSCBoosterBuyText						= 11571,
		
		eSCBoosterExpireText					= 11572,

		/// <summary>
		/// Cash and IAP each have their own buy-text tag (11574 and 11575) and amount tag (11579
		/// and 11576). This lines up with the two nonzero SCBoosterPackCurrency values.
		/// </summary>
		eSCBoosterCurrencyCashBuyText			= 11574,
		
		eSCBoosterCurrencyIAPBuyText			= 11575,
		
		eSCBoosterCurrencyIAPAmountText			= 11576,
		
		eSCBoosterBoostPercentText				= 11577,
		
		eSCBoosterDescriptionText				= 11578,
		
		eSCBoosterCurrencyCashAmountText		= 11579,
		
		eSCBoosterActiveTimeText				= 11580,
		
		eSCBoosterActiveText					= 11599,
		
		eSCBoosterUnlimitedBoostText			= 11749
	};

/// <summary>
	/// eSCCateringCancelEventDialogTags
	/// </summary>
	public enum SCCateringCancelEventDialogTags
	{
		eSCCateringCancelEventDialogbg = 9901,
		eSCCateringCancelEventDialogHeaderText = 11904,
		eSCCateringCancelEventDialogInstantControl = 10902,
		eSCCateringCancelEventDialogCashText = 11903,
		eSCCateringCancelEventDialogCashIcon= 9902,
		eSCCateringCancelEventDialogTimeText=11902,
		eSCCateringCancelEventDialogDesc=11905,
		eSCCateringCancelEventDialogClose=10901
	};

	/// <summary>
	/// eSCCateringCollectionSceneTags
	/// </summary>
	public enum SCCateringCollectionSceneTags
	{
		eSCCateringCollectionSceneStarGlow1 = 9886,
		eSCCateringCollectionSceneStarGlow2 = 9887,
		eSCCateringCollectionSceneStarGlow3=11087,

		eSCCateringCollectionSceneCoinIcon = 9868,
		eSCCateringCollectionSceneXpIcon = 9869,
		eSCCateringCollectionSceneChefHatsIcon=11086,

		/// <summary>
		/// 11868 is also eSCCateringHelpAlertDialogNeedText in SCCateringHelpAlertDialogTags,
		/// another case of one number serving two enums.
		/// </summary>
		eSCCateringCollectionSceneCoinText = 11868,
		eSCCateringCollectionSceneXpText=11869,
		eSCCateringCollectionSceneChefHatsText=13087,
		eSCCateringCollectionSceneBonusText=11890,
		eSCCateringCollectionSceneBonStarGlow1=9894,
		eSCCateringCollectionSceneBonCoinIcon=9893,
		eSCCateringCollectionSceneBonXpIcon=9892,
		eSCCateringCollectionSceneTimeBonText=11891,
		eSCCateringCollectionSceneBonCoinText=11893,
		eSCCateringCollectionSceneBonXpText=11892,
		eSCCateringCollectionSceneBonStarGlow2=9895
	};

	/// <summary>
	/// Scene tags for cart cont collection
	/// </summary>
	public enum SCCatContainerCollectSceneTags
	{
		eSCCatContainerCollectSceneStarGlow   = 9929,

		eSCCatContainerCollectSceneStarGlow2  = 9930,

		eSCCatContainerCollectSceneCoinIcon   = 9928,

		eSCCatContainerCollectSceneXpIcon = 9927,

		eSCCatContainerCollectSceneCoinText   = 11928,

		eSCCatContainerCollectSceneXpText    = 11927,

		eSCCatContainerCollectSceneContainer   = 9890,

		eSCCatContainerCollectSceneContTick   = 9891
	};


	/// <summary>
	/// Cater container collection info
	/// </summary>
	public struct SCCateringCollectionInfo
	{
		/// <summary>
		/// mTag is an int, not a typed enum, so it can hold a tag from any of the tag enums. The
		/// struct records nothing about which enum that is.
		/// </summary>
		public int mTag;
		public int mValue;
		}

	/// <summary>
	/// Store container collection info
	/// </summary>
	public struct SCCateringContCollectionInfo
	{
		/// <summary>
		/// Has the same two fields as SCCateringCollectionInfo but is a distinct type. Values of
		/// one cannot be assigned to the other without copying the fields.
		/// </summary>
		public int mTag;
		public int mValue;
		}

	/// <summary>
	/// Catering order event definition
	/// </summary>
	public struct SCCateringOrderEvent
	{
		/// <summary>
		/// default(SCCateringOrderEvent) has null strings and null dictionaries, so reading a
		/// collection from an unfilled event throws. Copying the struct copies only the dictionary
		/// references, so an edit made through one copy is seen through every other copy.
		/// </summary>
		public string mEventName;
		/// <summary>
		/// Despite the name, this is a Dictionary keyed by string. Each category string appears at
		/// most once and carries one int, and adding a duplicate key with Add throws.
		/// </summary>
		public Dictionary<string, int> mEventCategoryList;
		public int mUnlockLevel;
		/// <summary>
		/// Each key maps to its own List&lt;int&gt;. That list may be empty, or null if it was
		/// stored that way, so readers need to handle both before indexing.
		/// </summary>
		public Dictionary<string, List<int>> mEventRecipeList;
		/// <summary>
		/// Stored as a double with no unit given in the code.
		/// </summary>
		public double mEventDuration;
		public string mBannerImageLeft;
		public string mBannerImageRight;
	}

	/// <summary>
	/// eSCCateringCoolDownSceneTags
	/// </summary>
	public enum SCCateringCoolDownSceneTags
	{
		eSCCateringCoolDownSceneBg = 9860,
		eSCCateringCoolDownSceneHeaderBg = 9866,
		eSCCateringCoolDownSceneDescText = 11855,
		eSCCateringCoolDownSceneBannerLeft = 9884,
		eSCCateringCoolDownSceneBannerRight = 9885,
		eSCCateringCoolDownSceneNextEventText = 11856,
		eSCCateringCoolDownSceneRecipeDescText=11857,
		/// <summary>
		/// There are five odd recipe slots (9861 to 9865) and six even ones (9871 to 9876). An
		/// offset above 4 from Odd1, or above 5 from Even1, reaches no named member.
		/// </summary>
		eSCCateringCoolDownSceneRecipeSlotOdd1=9861,
		eSCCateringCoolDownSceneRecipeSlotOdd2=9862,
		eSCCateringCoolDownSceneRecipeSlotOdd3=9863,
		eSCCateringCoolDownSceneRecipeSlotOdd4=9864,
		eSCCateringCoolDownSceneRecipeSlotOdd5=9865,
		eSCCateringCoolDownSceneRecipeSlotEven1=9871,
		eSCCateringCoolDownSceneRecipeSlotEven2=9872,
		eSCCateringCoolDownSceneRecipeSlotEven3=9873,
		eSCCateringCoolDownSceneRecipeSlotEven4=9874,
		eSCCateringCoolDownSceneRecipeSlotEven5=9875,
		eSCCateringCoolDownSceneRecipeSlotEven6=9876,
		eSCCateringCoolDownSceneInstantControl=10859,
		eSCCateringCoolDownSceneInstantCashText=11859,
		eSCCateringCoolDownSceneInstantCashIcon=9859,
		eSCCateringCoolDownSceneTimeText=11858,
		eSCCateringCoolDownSceneWaitBoard=9877,
		eSCCateringCoolDownSceneHeaderText=11888,
		eSCCateringCoolDownSceneCloseControl=10864
	};


	/// <summary>
	/// eSCCateringExtendTimeDialogTags
	/// </summary>
	public enum SCCateringExtendTimeDialogTags
	{
		eSCCateringExtendTimeDialogbg = 9898,
		eSCCateringExtendTimeDialogDescText = 11898,
		eSCCateringExtendTimeDialogHeaderText = 11900,
		eSCCateringExtendTimeDialogExtTimeControl = 10898,
		eSCCateringExtendTimeDialogCashText = 11899,
		eSCCateringExtendTimeDialogCashIcon= 9899,
		eSCCateringExtendTimeDialogExtText=11901,
		eSCCateringExtendTimeDialogClose=10900
	};
	
	/// <summary>
	/// eSCCateringHelpAlertDialogTags
	/// </summary>
	public enum SCCateringHelpAlertDialogTags
	{
		eSCCateringHelpAlertDialogbg = 9852,
		eSCCateringHelpAlertDialogGlowAnim=9853,
		eSCCateringHelpAlertDialogRayGlow=9030,
		eSCCateringHelpAlertDialogOkControl=10852,
		eSCCateringHelpAlertDialogDescText=11853,
		eSCCateringHelpAlertDialogOkControlText=11852,
		eSCCateringHelpAlertDialogRecipeImage=9854,
		eSCCateringHelpAlertDialogSparkleAnim=9855,
		eSCCateringHelpAlertDialogHaveText=11867,
		eSCCateringHelpAlertDialogNeedText=11868
	};
	
	/// <summary>
	/// eSCCateringOrderCompletionDialogTags
	/// </summary>
	public enum SCCateringOrderCompletionDialogTags
	{
		eSCCateringOrderCompletionDialogbg = 9821,
		eSCCateringOrderCompletionDialogCaterText = 11820,
		eSCCateringOrderCompletionDialogCaterTextImage = 9823,
		eSCCateringOrderCompletionDialogDescText = 11823,
		eSCCateringOrderCompletionDialogOkControl=10821,
		eSCCateringOrderCompletionDialogOkControlText=11821,
		eSCCateringOrderCompletionDialogLeftBanner=9824,
		eSCCateringOrderCompletionDialogRightBanner=9825,
		eSCCateringOrderCompletionDialogCharacter = 9822,
		eSCCateringOrderCompletionDialogHeaderText = 11822

	};
	
	/// <summary>
	/// Enum for Catering truck state
	/// </summary>
	public enum SCCateringTruckState
	{
		/// <summary>
		/// None at 0 is the default, so an unset truck state reads as None rather than Home.
		/// </summary>
		eCateringTruckStateNone=0,
		eCateringTruckStateHome=1,
		eCateringTruckStateMoving=2,
		eCateringTruckStatePark=3
	};
	
	/// <summary>
	/// Enum for catering truck regions for zoom
	/// </summary>
	public enum SCCateringTruckRegion
	{
		/// <summary>
		/// No member is 0, yet default(SCCateringTruckRegion) is 0. An unset field of this type
		/// matches no name, and Enum.IsDefined returns false for it.
		/// </summary>
		eCateringTruckOneRegion=21,
		eCateringTruckTwoRegion=22,
		eCateringTruckThreeRegion=23
	};
	
	/// <summary>
	/// Enum for catering truck id
	/// </summary>
	public  enum  SCCateringTruckID
	{
		/// <summary>
		/// Here 0 is a real truck, so an unset truck id is indistinguishable from
		/// eCateringTruckIdOne.
		/// </summary>
		eCateringTruckIdOne=0,
		eCateringTruckIdTwo=1,
		eCateringTruckIdThree=2
	};
	
	/// <summary>
	/// Defines the types/states catering crew can have.
	/// </summary>
	public enum SCCatererStateTypes
	{
		/// <summary>
		/// Walking is 2 here but 1 in SCCleanerStateTypes and SCChefStateTypes. Converting between
		/// these state enums through their int values changes the meaning.
		/// </summary>
		eSCCatererStateIdle = 0,
		eSCCatererStateTakingOrder = 1,		
		eSCCatererStateWalking = 2
			
	};

	/// <summary>
	/// eSCCateringOrderSceneTags
	/// </summary>
	public enum SCCateringOrderSceneTags
	{
		eSCCateringOrderSceneBg = 9750,
		eSCCateringOrderSceneBannerLeft = 9755,
		eSCCateringOrderSceneBannerRight = 9756,
		eSCCateringOrderSceneContainerView = 9759,
		eSCCateringOrderSceneDoorLeft = 9751,
		eSCCateringOrderSceneDoorRight = 9752,
		eSCCateringOrderSceneDoorRightBoard = 9811,
		eSCCateringOrderSceneRecipeList = 9760,
		eSCCateringOrderSceneRewardScene = 9761,
		eSCCateringOrderSceneCateringHelp1 = 10771,
		eSCCateringOrderSceneCateringHelp2 = 10772,
		eSCCateringOrderSceneCateringHelp3 = 10773,
		eSCCateringOrderSceneRecipeName = 11751,
		eSCCateringOrderSceneTimeText = 11754,
		eSCCateringOrderSceneRecipe = 9773,
		eSCCateringOrderSceneCateringText = 9754,
		eSCCateringOrderSceneCloseControl = 10750,
		eSCCateringOrderSceneEventName = 11750,
		eSCCateringOrderSceneTimeDesc=11789,
		eSCCateringOrderSceneDoorCloseRight = 9796,
		eSCCateringOrderSceneDoorCloseLeft = 9797,
		eSCCateringOrderSceneExtControl=10895,
		/// <summary>
		/// 9775 is named twice in this enum, here and as
		/// eSCCateringOrderSceneDoorLeftPanelNormalTick; 9776 is likewise shared by Container2 and
		/// DoorLeftPanelPressedTick. C# allows this, but a switch cannot list both names as
		/// separate cases, and ToString on that value returns one of the names without defining
		/// which.
		/// </summary>
		eSCCateringOrderSceneContainer1 = 9775,
		eSCCateringOrderSceneContainer2 = 9776,
		eSCCateringOrderSceneContainer3 = 9777,
		eSCCateringOrderSceneContainerStarAnim = 1877,
		eSCCateringOrderSceneContainerPackage = 10786,
		eSCCateringOrderSceneContainerHaveText = 11761,
		eSCCateringOrderSceneContainerNeedText = 11762,
		eSCCateringOrderSceneContainerHelperDetail = 10787,
		eSCCateringOrderSceneContainerAddSupply = 10788,
		eSCCateringOrderSceneContainerTick = 9778,
		eSCCateringOrderSceneContainerXpIcon = 9758,
		eSCCateringOrderSceneContainerCoinIcon = 9757,
		eSCCateringOrderSceneContainerXpText = 11752,
		eSCCateringOrderSceneContainerCoinText = 11753,
		eSCCateringOrderSceneContainerHelpCallout = 9812,
		eSCCateringOrderSceneContainerHelpCalloutIcon = 9819,
		eSCCateringOrderSceneDoorLeftPanelNormal = 10753,
		eSCCateringOrderSceneDoorLeftPanelPressed = 10752,
		eSCCateringOrderSceneDoorLeftPanelNormalBg = 9762,
		eSCCateringOrderSceneDoorLeftPanelNormalFillText = 11755,
		eSCCateringOrderSceneDoorLeftPanelNormalRecipe = 9763,
		eSCCateringOrderSceneDoorLeftPanelNormalTick = 9775,
		eSCCateringOrderSceneDoorLeftPanelNormalHelpIcon = 9856,
		eSCCateringOrderSceneDoorLeftPanelPressedBg = 9764,
		eSCCateringOrderSceneDoorLeftPanelPressedFillText = 11756,
		eSCCateringOrderSceneDoorLeftPanelPressedRecipe = 9765,
		eSCCateringOrderSceneDoorLeftPanelPressedTick = 9776,
		eSCCateringOrderSceneDoorLeftPanelPressedHelpIcon = 9857,
		eSCCateringOrderSceneDoorRightBonusText = 11757,
		eSCCateringOrderSceneDoorRightXpStar = 9766,
		eSCCateringOrderSceneDoorRightXpIcon = 9767,
		eSCCateringOrderSceneDoorRightXpText = 11758,
		eSCCateringOrderSceneDoorRightCoinStar = 9788,
		eSCCateringOrderSceneDoorRightCoinText = 11759,
		eSCCateringOrderSceneDoorRightCoinIcon = 9768,
		eSCCateringOrderSceneDoorRightChefHatsStar = 11052,
		eSCCateringOrderSceneDoorRightChefHatsText = 13051,
		eSCCateringOrderSceneDoorRightChefHatsIcon = 11051,
		eSCCateringOrderSceneDoorRightFinishControl = 10754,
		eSCCateringOrderSceneDoorRightFinishText = 11760,
		eSCCateringOrderSceneDoorRightCancelControl = 10894,
		eSCCateringOrderSceneDoorRightCancelText = 11894,
		eSCCateringOrderSceneDoorRightFinishGlow = 11135,
		eSCCateringOrderSceneHelpRequestBtn = 10492,
		eSCCateringOrderSceneHelpRequestChefBtn = 10521,
		eSCCateringOrderSceneHelpRequestCount = 11491,
		eSCCateringOrderSceneHelpRequestHelpIcon = 9493,
		eSCCateringOrderSceneHelpRequestSentIcon = 9507,
		eSCCateringOrderSceneHelpRequestFBIcon = 9502,
		eSCCateringOrderSceneAddSupplyArrow = 9769,
		eSCCateringOrderSceneAddSupplyControl = 10755,
		/// <summary>
		/// 9768 is also eSCCateringOrderSceneDoorRightCoinIcon, so the same duplicate-value rules
		/// for switch and ToString apply.
		/// </summary>
		eSCCateringOrderSceneAddSupplyRecipe = 9768,
		eSCCateringOrderSceneCateringCalloutBg = 9780,
		eSCCateringOrderSceneCateringCalloutPhoto = 9781,
		eSCCateringOrderSceneCateringCalloutName = 11780,
		eSCCateringOrderSceneAttributeConsumedImage =   6026,
		eSCCateringOrderSceneAttributeConsumedText =    8026,
		eSCCateringOrderSceneContSnapElementTag = 43401
		
	};

	/// <summary>
	/// Change restaurant name dialog tags
	/// </summary>
	public enum SCChangeRestaurantNameDialogTags
	{
		eSCChangeNameHeaderText = 6918,
		eSCChangeNameOkBtn = 5919,
		eSCChangeNameOkText = 6919,
		eSCChangeNameMainBkg = 4917,
		eSCChangeNameRestNameText = 6917,
		eSCChangeNameCloseBtn = 5918
	};

	/// <summary>
	/// Chef circle scene object tags
	/// </summary>
	public enum SCChefCircleSceneTags
	{
		/// <summary>
		/// Although this enum groups several sub-scenes, no two of its members share a value. A
		/// switch over all of them compiles, and ToString maps each value to a single name.
		/// </summary>
		eSCChefCircleBottomScene		  =    9037,
		eSCChefCircleBg                   =    9031,
		eSCChefCircleHeaderBg             =    9036,
		
		eSCChefCircleFriendTab            =    10034,
		eSCChefCircleFriendIcon           =    9034,
		
		eSCChefCircleGiftTab              =    10035,
		eSCChefCircleGiftIcon             =    9035,
		
		eSCChefCircleHelpReqTab             = 10483,
		eSCChefCircleHelpReqTabIcon         =   9487,
		
		eSCChefCircleHelperTab    = 10975,
		eSCChefCircleHelperIcon   = 9975,
		eSCChefCircleSendMoreGiftInfoControl  = 10990,
		
		eSCChefCircleCloseControl         =    10033,
		eSCChefCircleHeaderNameText        =   11035,
		eSCChefCircleSendGiftText         =    11031,

		eSCChefCircleFriendListScene      =    9032,
		eSCChefCircleBonusPanelScene      =    9033,
		
		eSCChefCircleGiftTabGiftIcon                =9160,
		
		eSCChefCircleHelpReqTabIndicator = 9488,
		eSCChefCircleHelperTabIndicator =  9999,

		// Bottom scene
		eSCChefCircleBottomSceneBg = 9047,
		eSCChefCircleBottomSceneBonusPanelScene = 9048,
		
		// Invite Frnd 
		eSCChefCircleBottomSceneInviteFriendCtl = 10047,
		eSCChefCircleBottomSceneInviteFriendIcon = 9049,
		eSCChefCircleBottomSceneInviteFriendText = 11047,
		
		// FB COnnect to restaurant
		eSCChefCircleBottomSceneFBConnectCtl = 10048,
		
		eSCChefCircleBottomSceneFBConnectIcon = 9050,
		
		eSCChefCircleBottomSceneFBConnectText = 11048,
		
		// Visit Random 
		eSCChefCircleBottomSceneVisitRandomCtl = 10049,
		
		eSCChefCircleBottomSceneVisitRandomIcon = 9051,
		
		eSCChefCircleBottomSceneVisitRandomText = 11049,
		
		//Bonus panel scene
		eSCChefCircleBottomSceneBonusPanelSceneBg = 9052,
		
		eSCChefCircleBottomSceneBonusPanelSceneCashIcon = 9053,
		
		eSCChefCircleBottomSceneBonusPanelSceneGlowAnim = 9054,
		
		eSCChefCircleBottomSceneBonusPanelSceneBonusText = 11050,
		
		eSCChefCircleBottomSceneBonusPanelSceneCashText = 11051,
		
		eSCChefCircleBottomSceneBonusPanelSceneSparkAnim1 = 9057,
		
		eSCChefCircleBottomSceneBonusPanelSceneSparkAnim2 = 9058,

		// Friend list scene
		eSCChefCircleFriendListSceneBg = 9042,

		eSCChefCircleFriendListSceneGiftBg = 4691,
		
		eSCChefCircleFriendListSceneGiftControl = 10042,
		
		eSCChefCircleFriendListSceneVisitControl = 10043,
		
		eSCChefCircleFriendListSceneCloseControl = 10044,
		
		eSCChefCircleFriendListSceneCashIcon = 9044,
		
		eSCChefCircleFriendListSceneDetailImage = 9043,
		eSCChefCircleFriendListSceneImage = 9045,
		eSCChefCircleFriendListSceneStarImage = 9107,
		
		eSCChefCircleFriendListSceneFBIcon = 9480,
		
		eSCChefCircleFriendListSceneGCIcon = 9481,

		eSCChefCircleFriendListSceneGiftBoxIcon = 9482,
		
		eSCChefCircleFriendListSceneCollectRecipeIcon = 9483,
		
		eSCChefCircleFriendListSceneCollectRibbonIcon = 9484,

		eSCChefCircleFriendListSceneCollectThankIcon = 9997,
		
		eSCChefCircleFriendListSceneCollectCashIcon = 9485,

        eSCChefCircleFriendListSceneCollectGoodiesIcon = 9503,

		eSCChefCircleFriendListSceneFollowerIcon = 9490,

		eSCChefCircleFriendListSceneCollectCoinIcon = 9504,

		eSCChefCircleFriendListSceneCollectIngredientIcon = 9501,

		eSCChefCircleFriendListSceneCollectAmountBG = 9508,

		eSCChefCircleFriendListSceneHelpReqIcon = 9888,

		eSCChefCircleFriendListSceneStarValue = 11042,
		
		eSCChefCircleFriendListSceneLevelText = 11043,
		
		eSCChefCircleFriendListSceneLevelValue = 11044,
		
		eSCChefCircleFriendListScenePlayerNameText = 11045,
		
		eSCChefCircleFriendListScenePlayerDesigText = 11046,
		
		eSCChefCircleFriendListSceneFreeGiftText = 11040,
		
		eSCChefCircleFriendListSceneVisitText = 11041,
		
		eSCChefCircleFriendListSceneCollectAmountText = 11508,
		
		eSCChefCircleFriendListSceneCollectControl = 10108,

        eSCChefCircleFriendListHelperGiftControl = 10976,

        eSCChefCircleFriendListHelperGiftIcon = 9976,

        eSCChefCircleFriendListHelperGiftText = 11978,

		eSCChefCircleFriendListSceneCollectChefHatIcon = 11180,

		// Bonus panel scene
		eSCChefCircleBonusPanelSceneBg = 9039,
		
		eSCChefCircleBonusPanelSceneGlowAnim = 9040,
		
		eSCChefCircleBonusPanelSceneCashIcon = 9041,
		
		eSCChefCircleBonusPanelSceneShareGiftText = 11036,
		
		eSCChefCircleBonusPanelSceneAlertText  = 11037,
		
		eSCChefCircleBonusPanelSceneFBBonusText = 11038,
		
		eSCChefCircleBonusPanelSceneCashValue = 11039,

		// Random chef loading screen
		eSCChefCircleRandomChefLoadingText = 6957,
		eSCChefCircleRandomChefUserName = 13100,
		eSCChefCircleRandomChefMsgText = 6969,
		eSCChefCircleRandomChefTipsText = 6958,
		eSCChefCircleRandomChefProgressBar = 11280,

		// Gift clear dialog
		eSCChefCircleGiftClearBg = 9206,
		eSCChefCircleGiftClearRemove = 10207,
		eSCChefCircleGiftClearText = 11206,
		eSCChefCircleGiftClearRemoveText = 11207,

		/// <summary>
		/// These five run consecutively from 60401 to 60405, well above every other tag in the
		/// enum.
		/// </summary>
		eSCChefCircleGiftClearLayer = 60401,
		eSCChefCircleGiftListScene = 60402,
		eSCChefCircleFadedLayer = 60403,
		eSCChefCircleFriendReqsListScene = 60404,
		eSCChefCircleHelperListScene = 60405
	};

	/// <summary>
	/// Chef circle max sparkle index enums
	/// </summary>
	public enum SCChefCircleMaxSparkleIndexTags
	{
		/// <summary>
		/// The only member is 2. Using it in int arithmetic or comparisons needs an explicit cast,
		/// because C# does not convert enums to int implicitly.
		/// </summary>
		eSCChefCircleMaxSparkleIndex = 2
	};
	
	/// <summary>
	/// Chef circle tab names
	/// </summary>
	public enum SCChefCircleTabNames
	{
		/// <summary>
		/// None at 0 is the default tab. Helper at 4 is the highest value, so the valid tabs run
		/// from 1 to 4.
		/// </summary>
		eChefCircleSceneTabTypeNone = 0,
		eChefCircleSceneTabTypeFriend = 1,
		eChefCircleSceneTabTypeGift = 2,
		eChefCircleSceneTabTypeHelp = 3,
        eChefCircleSceneTabTypeHelper = 4
	};

    /// <summary>
    /// Chef hats panel object tags
    /// </summary>
    public enum SCChefHatsPanelType
    {
        eSCChefHatsPanelPremiumIcon = 11104,

        eSCChefHatsPanelStandardIcon = 11106,

        eSCChefHatsPanelButton      = 11105,

        eSCChefHatsPanelPremiumText = 13104,

        eSCChefHatsPanelStandardText = 13105

    };

    /// <summary>
    /// Chef hats type enums
    /// </summary>
    public enum SCChefHatsType
    {
        /// <summary>
        /// There is no member at 0, so default(SCChefHatsType) is an unnamed value, distinct from
        /// both Standard (1) and Premium (2).
        /// </summary>
        eSCChefHatsStandardId = 1,

        eSCChefHatsPremiumId = 2
    };

    /// <summary>
    /// Chef store scene object tags
    /// </summary>
    public enum SCChefStoreSceneTags
	{
		eSCChefStoreTopSceneBg = 9248,
		eSCChefStoreTopSceneShopFlag = 9250,
		eSCChefStoreTopSceneListBg1 = 9252,
		eSCChefStoreTopSceneListBg2 = 9251,
		eSCChefStoreTopSceneList = 9253,
		eSCChefStoreTopSceneHeader = 9249,
		eSCChefStoreSceneTopScene = 9255,
		eSCChefStoreSceneItemBuyBoard = 9257,
		eSCChefStoreSceneItemTapArea = 10291,
		eSCChefStoreSceneHandAnim = 9282,
		eSCChefStoreTopSceneClose = 10248,
		eSCChefStoreHeaderText = 13280,
		eSCChefStoreAddScenePlate =9261,
		eSCChefStoreAddSceneAddText = 11250,
		eSCChefStoreBuySceneSlot = 9263,
		eSCChefStoreBuySceneCashValue = 11264,
		eSCChefStoreBuySceneCashIcon = 9265,
		eSCChefStoreSaleSceneRecipe = 9259,
		/// <summary>
		/// 9257 is also eSCChefStoreSceneItemBuyBoard, so the two names are interchangeable at run
		/// time. A switch cannot give them separate cases, and ToString may report either name.
		/// </summary>
		eSCChefStoreSaleSceneCountDisplay1 = 9257,
		eSCChefStoreSaleSceneCoinIcon = 9260,
		eSCChefStoreSaleSceneCoinValue = 11248,
		eSCChefStoreSaleSceneCountValue1 = 11249,
		eSCChefStoreSoldSceneRecipe = 9254,
		eSCChefStoreSoldSceneSoldImg = 9267,
		eSCChefStoreSoldSceneSoldText = 11281,
		eSCChefStoreSoldSceneAlreadyPurchasedText = 11319,
		eSCChefStoreSoldSceneCoinValue = 11266,
		eSCChefStoreSoldSceneCoinIcon = 9266,
		eSCChefStoreSoldSceneCountValue = 11391,
		eSCChefStoreSoldSceneVisitAnim = 10267,
		eSCChefStoreSoldSceneMark = 9333,
		eSCChefStoreUnlockSceneRecipe = 9274,
		eSCChefStoreUnlockSceneSoldImg = 9275,
		eSCChefStoreUnlockSceneSoldText = 11280,
		eSCChefStoreUnlockSceneUnlockLevel = 11275,
		eSCChefStoreUnlockSceneVisitAnim = 10274,
		eSCChefStoreBuyerDetail = 1027,
		eSCChefStoreBuyerDetailBoard = 9268,
		eSCChefStoreBuyerDetailName = 11268,
		eSCChefStoreBuyerDetailPhoto = 9280,
		eSCChefStoreRotatingItem = 9303,
		eSCChefStoreDiscountBadge = 9371,
		eSCChefStoreDiscountBadgeText = 11371,
		eSCChefStoreUnlockSceneAnim = 9924,
		eSCChefStoreUnlockSceneText = 11877,
        eSCChefStoreFBNativeAdIcon              =   11156,
        eSCChefStoreFBNativeAdTapArea            =  12157,
        eSCChefStoreFBNativeAdSponsoredText       = 13157,
        eSCChefStoreFBNativeAdConnectionAnim     =  11158
	};

	/// <summary>
	/// Enum for the Chef store slots
	/// </summary>	
	public enum SCChefStoreSceneSlotTags
	{
		/// <summary>
		/// Values 0 to 2 carry the same names and numbers as SCChefStoreSlotStates. At 3 the two
		/// enums diverge, with Buy here and SoldToOthers there, and 4 to 6 exist only in this enum.
		/// </summary>
		eSCChefStoreSceneSlotStateEmpty = 0,
		eSCChefStoreSceneSlotStateKeptForSale = 1,
		eSCChefStoreSceneSlotStateSold = 2,
		eSCChefStoreSceneSlotStateBuy = 3,
        eSCChefStoreSceneSlotStateFBLock = 4,
        eSCChefStoreSceneSlotStateFBUnlock = 5,
        eSCChefStoreSceneSlotStateFBNativeAd = 6
	};

	/// <summary>
	/// Enum for the Chef store slots
	/// </summary>	
	public enum SCChefStoreSlotStates
	{
		eSCChefStoreSlotStateEmpty = 0,
		eSCChefStoreSlotStateKeptForSale = 1,
		eSCChefStoreSlotStateSold = 2,
		/// <summary>
		/// An int cast from SCChefStoreSceneSlotTags.Buy lands on SoldToOthers, and the FB values 4
		/// to 6 land on no defined member.
		/// </summary>
		eSCChefStoreSlotStateSoldToOthers = 3
	};

	/// <summary>
	/// Chef store item remove dialog tags
	/// </summary>
	public enum SCChefStoreItemRemoveDialogTags
	{
		eSCChefStoreItemRemoveDialogBg = 9320,
		eSCChefStoreItemRemoveDialogItemImage = 9322,
		eSCChefStoreItemRemoveDialogCashIcon = 4004,
		eSCChefStoreItemRemoveDialogRemoveBtnTxt = 11320,
		eSCChefStoreItemRemoveDialogCashVal = 11321,
		eSCChefStoreItemRemoveDialogItemCount = 11322,
		eSCChefStoreItemRemoveDialogWarning = 11323,
		eSCChefStoreItemRemoveDialogHeader = 11324,
		eSCChefStoreItemRemoveDialogCloseBtn = 10320,
		eSCChefStoreItemRemoveDialogRemoveBtn = 10321
	};

	/// <summary>
	/// Enum for Cleaner state types.
	/// </summary>
	public enum SCCleanerStateTypes
	{
		eSCCleanerStateIdle = 0,
		eSCCleanerStateWalking = 1,
		eSCCleanerStateCleaning = 2
	};
	
	/// <summary>
	/// Defines the Chef state types.
	/// </summary>
	public enum SCChefStateTypes  
	{
		/// <summary>
		/// Idle (0) and Walking (1) match SCCleanerStateTypes, but 2 is Cutting here and Cleaning
		/// there.
		/// </summary>
		eSCChefStateIdle = 0,
		eSCChefStateWalking = 1,
		eSCChefStateCutting = 2,
		eSCChefStateCooking = 3,
		eSCChefStateInspect = 4
	};

	/// <summary>
	/// SCCharacterCategory
	/// </summary>
	public enum SCCharacterCategory
	{
	    /// <summary>
	    /// None at 0 lets an unset category be told apart from Male and Female.
	    /// </summary>
	    None = 0,
	    Male = 1,
	    Female = 2
	};

	/// <summary>
	/// SCCharacterRole
	/// </summary>
	public enum SCCharacterRole
	{
		/// <summary>
		/// Values run without gaps from 0 to 12, so any int in that range casts to a named role.
		/// </summary>
		None = 0,
		Customer = 1,
		Chef = 2,
		Cleaner = 3,
		Waiter = 4,
		Gardener = 5,
		Kid = 6,
		Outsider = 7,
		LineCook = 8,
		Singer = 9,
		BarTender = 10,
		DeliveryBoy = 11,
        Caterer = 12
	};

	/// <summary>
	/// Like the category enum, None is 0, so an unset fitness can be told apart from Slim and Fat.
	/// </summary>
	public enum SCCharacterFitness
	{
		None = 0,
		Slim = 1,
		Fat = 2
	};

	/// <summary>
	/// SCCharacterParts
	/// </summary>
	public enum SCCharacterParts
	{
        /// <summary>
        /// Member names here are lowercase, unlike the other enums. A case-sensitive Enum.Parse
        /// needs the exact spelling, and values run without gaps from 0 to 17.
        /// </summary>
        None = 0,
		hair = 1,
		dress = 2,
		body = 3,
		hip = 4,
		hand = 5,
		apron = 6,
		cap = 7,
		ear = 8,
		eyebrows = 9,
		face = 10,
		nose = 11,
		leg = 12,
		mouth = 13,
		eyes = 14,
		head = 15,
		shoe = 16,
		misc = 17
	};
}
