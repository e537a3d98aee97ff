/*
 * Declares constant tables and small data records for StarChef screens and systems. Tag enums give
 * integer ids for dialog and scene elements. State and type enums number their members up from
 * zero unless a value is given, and two structs hold social timing and limit values. There are no
 * methods, so all behaviour lives in code that reads these values. Several numbers are reused
 * across enums, and alias members reuse them within one enum, so a raw number alone does not
 * identify which member or enum it came from.
 */
using UnityEngine;

namespace StarChef
{
    /// <summary>
    /// Every member has an explicit value, so reordering members leaves every number unchanged.
    /// Editing a number changes the int that each cast of that member yields. No two members in
    /// this enum share a value.
    /// </summary>
    public enum SCServingsUpgradeDialogTags
    {
        eSCServingsUpgradeDialogBg = 9903,
        eSCServingsUpgradeDialogUnitBg = 9905,
        eSCServingsUpgradeDialogCashIcon = 9910,
        eSCServingsUpgradeDialogCloseBtn = 10903,
        eSCServingsUpgradeDialogUpgradeBtn = 10904,
        eSCServingsUpgradeDialogHeaderText = 11906,
        eSCServingsUpgradeDialogUpgradeText = 11907,
        eSCServingsUpgradeDialogCashText = 11908,
        eSCServingsUpgradeDialogServingsText = 11909,
        eSCServingsUpgradeDialogDescText = 11910,
        eSCServingsUpgradeDialogDesc1Text = 11911,
    }

    /// <summary>
    /// Declaration order does not follow the values. About, MoreGames and Support use 4906–4908,
    /// 5906–5908 and 6906–6908, while ChangeName uses 4905, 5905 and 6905 and the close button uses
    /// 5900. Enum.GetValues returns members sorted by value, not in the order listed here.
    /// </summary>
    public enum SCSettingsSceneTags
    {
        eSCSettingsSceneHeaderText = 6900,
        eSCSettingsSceneGameCenterText = 6909,
        eSCSettingsSceneAboutIcon = 4906,
        eSCSettingsSceneAboutBtn = 5906,
        eSCSettingsSceneAboutText = 6906,
        eSCSettingsSceneMoreGamesIcon = 4907,
        eSCSettingsSceneMoreGamesBtn = 5907,
        eSCSettingsSceneMoreGamesText = 6907,
        eSCSettingsSceneSupportIcon = 4908,
        eSCSettingsSceneSupportBtn = 5908,
        eSCSettingsSceneSupportText = 6908,
        eSCSettingsSceneChangeNameImage = 4905,
        eSCSettingsSceneChangeNameBtn = 5905,
        eSCSettingsSceneChangeNameText = 6905,
        eSCSettingsSceneMusicIcon = 5901,
        eSCSettingsSceneMusticStateText = 6901,
        eSCSettingsSceneSoundIcon = 5902,
        eSCSettingsSceneSoundStateText = 6902,
        eSCSettingsSceneITunesIcon = 5903,
        eSCSettingsSceneITunesStateText = 6903,
        
        /// <summary>
        /// The Ambience pair (12510, 13510) and the LocalNotif group (9375, 10375, 11375) are still
        /// ordinary members of this enum and are compared by value like the rest.
        /// </summary>
        eSCSettingsSceneAmbienceIcon = 12510	,
        eSCSettingsSceneAmbienceStateText = 13510	,
        
        eSCSettingsSceneCloseBtn = 5900,
        
        eSCSettingsSceneLanguageBg = 10333,
        eSCSettingsSceneLanguageText = 11333,
        
        eSCSettingsSceneLocalNotifIcon = 9375,	
        eSCSettingsSceneLocalNotifControl = 10375,	
        eSCSettingsSceneLocalNotifText = 11375,	
    }

    /// <summary>
    /// Being a struct, it is copied whole on assignment or when passed by value, so changing a copy
    /// leaves the stored instance as it was. A default instance has every field at zero.
    /// </summary>
    public struct SCSocialBotInfo
    {
        /// <summary>
        /// Unsigned, so it cannot hold a negative value. Subtracting below zero wraps to a very
        /// large number unless the arithmetic is checked.
        /// </summary>
        public uint mLevelNumber;
        public double mReloadTimeForGiftSentByBot;
        public double mReloadTimeForRequestSentByBot;
        public double mTimestampToRemoveRequestAcceptedByBot;
        public double mTimestampToRemoveGiftSentByBot;
        public double mTimestampToRemoveRequestSentByBot;
        public double mResponseTimeForUserRequest;
    }

    /// <summary>
    /// A value type like SCSocialBotInfo: a default instance has all five fields at zero, and
    /// copies are independent. The int fields are signed, and nothing in this type bounds them.
    /// </summary>
    public struct SCSocialFriendInfo
    {
        public double mReloadTimeForGiftSentByUser;
        public double mReloadTimeForRequestSentByUser;
        public int mMaxGiftToFriendsPerDay;
        public int mGiftAmountValue;
        public int mFacebookLoginBonus;
    }

    /// <summary>
    /// Members after None take the next integer: Cash 1, Coins 2, Goodies 3,
    /// eSCSocialGiftTYpeRecipes 4, Ingredients 5, ChefHat 6. Inserting a member in the middle
    /// shifts every later value, which changes what any stored or transmitted gift number maps to.
    /// </summary>
    public enum SCSocialGiftType
    {
        eSCSocialGiftTypeNone = 0,
        eSCSocialGiftTypeCash,
        eSCSocialGiftTypeCoins,
        eSCSocialGiftTypeGoodies,
        eSCSocialGiftTYpeRecipes,
        eSCSocialGiftTypeIngredients,
        eSCSocialGiftTypeChefHat,
    };

    /// <summary>
    /// Implicit numbering gives None 0, Xp 1, Cash 2 and ChefHat 3.
    /// default(SCSpecialDecorativeObjectEarnType) is therefore None.
    /// </summary>
    public enum SCSpecialDecorativeObjectEarnType
    {
        eSCSpecialDecorativeObjectEarnTypeNone = 0,
        eSCSpecialDecorativeObjectEarnTypeXp,
        eSCSpecialDecorativeObjectEarnTypeCash,
        eSCSpecialDecorativeObjectEarnTypeChefHat,
    };

    /// <summary>
    /// Values run Idle 0, Buy 1, Generating 2, Complete 3. An uninitialised field of this type
    /// reads as Idle, and a numeric test such as &gt;= Generating also matches Complete.
    /// </summary>
    public enum SCSpecialDecorativeObjectStates
    {
        eSCSpecialDecorativeObjectStateIdle = 0,
        eSCSpecialDecorativeObjectStateBuy,
        eSCSpecialDecorativeObjectStateGenerating,
        eSCSpecialDecorativeObjectStateComplete,
    };
    
    /// <summary>
    /// A single member with value 29347. Casting any other int to this enum is still legal in C#,
    /// it just has no name here.
    /// </summary>
    public enum SCSpecialDecorativeObjectTags
    {
        eSCSpecialDecorativeObjectBubble = 29347,
    };

    /// <summary>
    /// Each of these values also appears in SCSpecialGoalEventParticipateDialogTags: Bg 11439, Desc
    /// 13444, Desc2 13445, Decor 11440 (GiftDecorItem there), Control 12440, Header 13443 and
    /// ControlText 13447. Casting a member of either enum to int gives the same number.
    /// </summary>
    public enum SCSpecialEventCompletionCongratsDialogTags
    {
        eSCSpecialEventCompletionCongratsDialogBg = 11439,
        eSCSpecialEventCompletionCongratsDialogDesc = 13444,
        eSCSpecialEventCompletionCongratsDialogDesc2 = 13445,
        eSCSpecialEventCompletionCongratsDialogDecor = 11440,
        eSCSpecialEventCompletionCongratsDialogDecorText = 13446,
        eSCSpecialEventCompletionCongratsDialogControl = 12440,
        eSCSpecialEventCompletionCongratsDialogHeader = 13443,
        eSCSpecialEventCompletionCongratsDialogControlText = 13447,
    };

    /// <summary>
    /// Bg 11436 equals eSCSpecialGoalEventSceneListTick1, and Decor1 11526 equals
    /// eSCSpecialEventFailureWithRewardDialogDecor4. The Decor numbers do not rise with their
    /// index: Decor2 is 11487 and Decor3 is 11486.
    /// </summary>
    public enum SCSpecialEventCompletionCreditDialogTags
    {
        eSCSpecialEventCompletionCreditDialogBg = 11436,
        eSCSpecialEventCompletionCreditDialogStarGlow1 = 11474,
        eSCSpecialEventCompletionCreditDialogStarGlow2 = 11475,
        eSCSpecialEventCompletionCreditDialogStarGlow3 = 11476,
        eSCSpecialEventCompletionCreditDialogCoinText = 13440,
        eSCSpecialEventCompletionCreditDialogDesc = 13437,
        eSCSpecialEventCompletionCreditDialogDesc2 = 13438,
        eSCSpecialEventCompletionCreditDialogXpIcon = 11438,
        eSCSpecialEventCompletionCreditDialogXpText = 13441,
        eSCSpecialEventCompletionCreditDialogEventDecor = 11473,
        eSCSpecialEventCompletionCreditDialogCoinIcon = 11437,
        eSCSpecialEventCompletionCreditDialogControl = 12436,
        eSCSpecialEventCompletionCreditDialogHeader = 13436,
        eSCSpecialEventCompletionCreditDialogControlText = 13442,
        eSCSpecialEventCompletionCreditDialogMascot = 11472,
        eSCSpecialEventCompletionCreditDialogDecor1 = 11526,
        eSCSpecialEventCompletionCreditDialogDecor2 = 11487,
        eSCSpecialEventCompletionCreditDialogDecor3 = 11486,
        eSCSpecialEventCompletionCreditDialogDecor4 = 11488,
    };

    public enum SCSpecialEventFailureDialogTags
    {
        eSCSpecialEventFailureDialogBg = 11489,
        eSCSpecialEventFailureDialogDesc = 13491,
        eSCSpecialEventFailureDialogDesc2 = 13492,
        eSCSpecialEventFailureDialogDecor = 11490,
        /// <summary>
        /// 11531 is also eSCSpecialGoalEventSceneBottomFill (and its alias ProgressTag) and
        /// eSCSpecialRewardClaimCollectText, so the number alone does not identify this enum.
        /// </summary>
        eSCSpecialEventFailureDialogNotAvai = 11531	,
        eSCSpecialEventFailureDialogControl = 12490,
        eSCSpecialEventFailureDialogHeader = 13490,
        eSCSpecialEventFailureDialogControlText = 13493,
        eSCSpecialEventFailureDialogMascot = 11491,
        /// <summary>
        /// As in the credit dialog, the Decor index and value differ in order: Decor2 is 11494 and
        /// Decor3 is 11493.
        /// </summary>
        eSCSpecialEventFailureDialogDecor1 = 11492,
        eSCSpecialEventFailureDialogDecor2 = 11494,
        eSCSpecialEventFailureDialogDecor3 = 11493,
        eSCSpecialEventFailureDialogDecor4 = 11495,
    };

    /// <summary>
    /// The two star glows run downward (StarGlow1 11530, StarGlow2 11529). Decor4 is 11526, a value
    /// that SCSpecialEventCompletionCreditDialogTags also uses for its Decor1.
    /// </summary>
    public enum SCSpecialEventFailureWithRewardDialogTags
    {
        eSCSpecialEventFailureWithRewardDialogBg = 11520,
        eSCSpecialEventFailureWithRewardDialogStarGlow1 = 11530,
        eSCSpecialEventFailureWithRewardDialogStarGlow2 = 11529,
        eSCSpecialEventFailureWithRewardDialogDesc = 13521,
        eSCSpecialEventFailureWithRewardDialogDesc2 = 13522,
        eSCSpecialEventFailureWithRewardDialogXpText = 13523,
        eSCSpecialEventFailureWithRewardDialogXpIcon = 11528,
        eSCSpecialEventFailureWithRewardDialogCoinText = 13524,
        eSCSpecialEventFailureWithRewardDialogCoinIcon = 11527,
        eSCSpecialEventFailureWithRewardDialogControl = 12520,
        eSCSpecialEventFailureWithRewardDialogHeader = 13520,
        eSCSpecialEventFailureWithRewardDialogControlText = 13525,
        eSCSpecialEventFailureWithRewardDialogMascot = 11521,
        eSCSpecialEventFailureWithRewardDialogDecor1 = 11522,
        eSCSpecialEventFailureWithRewardDialogDecor2 = 11524,
        eSCSpecialEventFailureWithRewardDialogDecor3 = 11523,
        eSCSpecialEventFailureWithRewardDialogDecor4 = 11526,
    };

    /// <summary>
    /// GiftBox 11468 is the same value as eSCSpecialGoalEventParticipateDialogGiftBox. The other
    /// members differ from the participate dialog's values.
    /// </summary>
    public enum SCSpecialGoalEventIntroDialogTags
    {
        eSCSpecialGoalEventIntroDialogBg = 11402,
        eSCSpecialGoalEventIntroDialogPunchLine = 13404,
        eSCSpecialGoalEventIntroDialogDesc = 13405,
        eSCSpecialGoalEventIntroDialogDesc2 = 13406,
        eSCSpecialGoalEventIntroDialogControl = 12403,
        eSCSpecialGoalEventIntroDialogHeader = 13402,
        eSCSpecialGoalEventIntroDialogMascot = 11469,
        eSCSpecialGoalEventIntroDialogGiftBox = 11468,
        eSCSpecialGoalEventIntroDialogControlText = 13403,
        eSCSpecialGoalEventIntroDialogDecor1 = 11481,
        eSCSpecialGoalEventIntroDialogDecor2 = 11480,
        eSCSpecialGoalEventIntroDialogDecor3 = 11482,
        eSCSpecialGoalEventIntroDialogClose = 12402,
    };

    /// <summary>
    /// Besides the values shared with the congrats dialog, the four time members (11465, 13466,
    /// 13467, 13575) equal the TimePanel, TimeLabel, TimeRemTime and TimeEventText members of
    /// SCSpecialGoalEventSceneTags.
    /// </summary>
    public enum SCSpecialGoalEventParticipateDialogTags
    {
        eSCSpecialGoalEventParticipateDialogBg = 11439,
        eSCSpecialGoalEventParticipateDialogStarGlow = 11545,
        eSCSpecialGoalEventParticipateDialogDesc = 13444,
        eSCSpecialGoalEventParticipateDialogDesc2 = 13445,
        eSCSpecialGoalEventParticipateDialogGiftDecorItem = 11440,
        eSCSpecialGoalEventParticipateDialogRemainingTime = 11471,
        eSCSpecialGoalEventParticipateDialogControl = 12440,
        eSCSpecialGoalEventParticipateDialogHeader = 13443,
        eSCSpecialGoalEventParticipateDialogMascot = 11470,
        eSCSpecialGoalEventParticipateDialogGiftBox = 11468,
        eSCSpecialGoalEventParticipateDialogControlText = 13447,
        eSCSpecialGoalEventParticipateDialogDecor1 = 11478,
        eSCSpecialGoalEventParticipateDialogDecor2 = 11477,
        eSCSpecialGoalEventParticipateDialogDecor3 = 11479,
        eSCSpecialGoalEventParticipateDialogTimePanel = 11465,
        eSCSpecialGoalEventParticipateDialogTimeLabel = 13466,
        eSCSpecialGoalEventParticipateDialogTimeRemTime = 13467,
        eSCSpecialGoalEventParticipateDialogTimeEventText = 13575,
    };

    //Tags for special goal event scene
    public enum SCSpecialGoalEventSceneTags
    {
        /// <summary>
        /// Because several members here share a value, ToString or Enum.GetName on such a value
        /// returns one of the matching names, and .NET does not specify which one. Comparing
        /// members, rather than names, gives consistent results.
        /// </summary>
        eSCSpecialGoalEventSceneStatue = 11576,
        eSCSpecialGoalEventSceneDecor0 = 11577,
        eSCSpecialGoalEventSceneBottomPanel = 11409,
        eSCSpecialGoalEventSceneBg = 11410,
        eSCSpecialGoalEventSceneList = 11411,
        eSCSpecialGoalEventSceneHeaderText = 13414,
        eSCSpecialGoalEventSceneCloseControl = 12410,
        eSCSpecialGoalEventSceneDecor1 = 11538,
        eSCSpecialGoalEventSceneDecor2 = 11539,
        eSCSpecialGoalEventSceneDecor3 = 11540,
        eSCSpecialGoalEventSceneDecor4 = 11541,
        eSCSpecialGoalEventSceneDecor5 = 11542,
        eSCSpecialGoalEventSceneDecor6 = 11543,
        eSCSpecialGoalEventSceneDecor7 = 11544,
        eSCSpecialGoalEventSceneRemainTime = 11536,
        eSCSpecialGoalEventSceneSparkleAnim1 = 11581,
        eSCSpecialGoalEventSceneSparkleAnim2 = 11582,
        eSCSpecialGoalEventSceneSparkleAnim3 = 11583,
        eSCSpecialGoalEventSceneSparkleAnim4 = 11584,
        eSCSpecialGoalEventSceneTimePanel = 11465,
        eSCSpecialGoalEventSceneTimeLabel = 13466,
        eSCSpecialGoalEventSceneTimeRemTime = 13467,
        eSCSpecialGoalEventSceneTimeEventText = 13575,
        eSCSpecialGoalEventSceneBottomFillBase = 11532,
        eSCSpecialGoalEventSceneBottomStarBlastAnim1 = 11537,
        eSCSpecialGoalEventSceneBottomStarGlow1 = 11560,
        /// <summary>
        /// Shares 11538 with eSCSpecialGoalEventSceneDecor1. C# permits this, the two compare
        /// equal, and one switch statement cannot use both as case labels.
        /// </summary>
        eSCSpecialGoalEventSceneBottomStarBlastAnim2 = 11538,
        eSCSpecialGoalEventSceneBottomXpCoinIcon1 = 11534,
        eSCSpecialGoalEventSceneBottomStarBlastAnim3 = 11546,
        eSCSpecialGoalEventSceneBottomXpCoinIcon2 = 11535,
        eSCSpecialGoalEventSceneBottomFill = 11531,
        eSCSpecialGoalEventSceneBottomDecorative = 11533,
        eSCSpecialGoalEventSceneBottomRewardText = 13479,
        eSCSpecialGoalEventSceneListBg = 11430,
        eSCSpecialGoalEventSceneListIconDispPanel = 11431,
        /// <summary>
        /// 9088 is also eSCStarUpGoalDialogListItemImageTick. The int value is the same wherever
        /// either member is cast.
        /// </summary>
        eSCSpecialGoalEventSceneListTick = 9088,
        eSCSpecialGoalEventSceneListDesc = 13430,
        eSCSpecialGoalEventSceneListCountBg = 11435,
        eSCSpecialGoalEventSceneListAddControl = 12432,
        eSCSpecialGoalEventSceneListCountText = 13431,
        eSCSpecialGoalEventSceneListAddText = 13433,
        eSCSpecialGoalEventSceneListDecreamentControl = 12430,
        eSCSpecialGoalEventSceneListIncreamentControl = 12431,
        eSCSpecialGoalEventSceneListRecipeIcon = 11432,
        eSCSpecialGoalEventSceneListIngreIcon = 11578,
        eSCSpecialGoalEventSceneListTick1 = 11436,
        eSCSpecialGoalEventSceneListLoaderBase = 11434,
        eSCSpecialGoalEventSceneListLoaderFill = 11433,
        eSCSpecialGoalEventSceneListFillText = 13432,
        /// <summary>
        /// These two values (6026, 8026) are the same as
        /// eStorageCollectionSceneAttributeConsumedImage and
        /// eStorageCollectionSceneAttributeConsumedText.
        /// </summary>
        eSSCSpecialGoalEventSceneAttributeConsumedImage = 6026,
        eSCSpecialGoalEventSceneAttributeConsumedText = 8026,

        /// <summary>
        /// The names SCSpecialGoalEventScene.cs reads these tags under.
        /// </summary>
        AnimTag = 14800100,
        /// <summary>
        /// The literal members from 14800100 to 14802500 are new numbers that no other member of
        /// this enum uses.
        /// </summary>
        AnimationElementTag = 14800200,
        /// <summary>
        /// A member set to another member takes that member's value at compile time, so
        /// AttributeDeltaTag is 8026, CloseBtn 12410, CustomTimeTxt 13467 and EventNameTxt 13575.
        /// Changing the source member's number moves the alias with it.
        /// </summary>
        AttributeDeltaTag = eSCSpecialGoalEventSceneAttributeConsumedText,
        CloseBtn = eSCSpecialGoalEventSceneCloseControl,
        CommunityTag = 14800300,
        CustomTimeTxt = eSCSpecialGoalEventSceneTimeRemTime,
        EventNameTxt = eSCSpecialGoalEventSceneTimeEventText,
        EventTimeTag = eSCSpecialGoalEventSceneTimePanel,
        FeedBackBkTag = 14800400,
        FeedBackMsgTag = 14800500,
        GraphicsTag = 14800600,
        HeaderBgTag = 14800700,
        IconElementTag = eSCSpecialGoalEventSceneListRecipeIcon,
        ImageTag = 14800800,
        ImgBottomLeft = 14800900,
        ImgBottomRight = 14801000,
        ImgBottomStrip = 14801100,
        ImgLine1 = 14801201,
        ImgPanel = 14801300,
        ImgTag = 14801400,
        ImgTopStrip = 14801500,
        ImgTopTitle = 14801600,
        LargeTreeTag = 14801700,
        ListTag = eSCSpecialGoalEventSceneList,
        NodeAddButton = eSCSpecialGoalEventSceneListAddControl,
        NodeAddTxt = eSCSpecialGoalEventSceneListAddText,
        NodeAmtTxt = eSCSpecialGoalEventSceneListCountText,
        NodeDecButton = eSCSpecialGoalEventSceneListDecreamentControl,
        NodeFeedMsgTag = 14801800,
        NodeIncButton = eSCSpecialGoalEventSceneListIncreamentControl,
        NodeMbrPgs = eSCSpecialGoalEventSceneListFillText,
        /// <summary>
        /// The corner names map in order to the sparkles: PclTL 11581, PclTR 11582, PclBL 11583,
        /// PclBR 11584.
        /// </summary>
        PclBL = eSCSpecialGoalEventSceneSparkleAnim3,
        PclBR = eSCSpecialGoalEventSceneSparkleAnim4,
        PclTL = eSCSpecialGoalEventSceneSparkleAnim1,
        PclTR = eSCSpecialGoalEventSceneSparkleAnim2,
        ProdDoneTag = 14801900,
        /// <summary>
        /// ProgressTag resolves to 11531 and RewardTag to 13479, taken from the bottom-panel
        /// members above.
        /// </summary>
        ProgressTag = eSCSpecialGoalEventSceneBottomFill,
        RewardTag = eSCSpecialGoalEventSceneBottomRewardText,
        StarTag = 14802000,
        StaticTextTag = 14802100,
        TimelblTxt = eSCSpecialGoalEventSceneTimeLabel,
        TreeImage1Tag = 14802201,
        TreeImage2Tag = 14802202,
        XPAddedLtTag = 14802300,
        XPAddedMidTag = 14802400,
        XPAddedTag = 14802500
    };

    /// <summary>
    /// Implicit values run Idle 0, Started 1, HalfDone 2, Complete 3, so a zero-initialised field
    /// reads as Idle.
    /// </summary>
    public enum SCSpecialObjectStates
    {
        eSCSpecialObjectStateIdle = 0,
        eSCSpecialObjectStateStarted,
        eSCSpecialObjectStateHalfDone,
        eSCSpecialObjectStateComplete,
    };

    /// <summary>
    /// The text members are not in value order: Header 11530, Collect 11531, Description 11532,
    /// Amount 11533, Header3d 11534. The collect text's 11531 is also used by other enums in this
    /// namespace.
    /// </summary>
    public enum SCSpecialRewardClaimDialogTags
    {
        eSCSpecialRewardClaimIcon = 9530,
        eSCSpecialRewardClaimBG = 9532,
        eSCSpecialRewardClaimMascot = 9533,
        eSCSpecialRewardClaimSparkle1 = 9535,
        eSCSpecialRewardClaimSparkle2 = 9536,
        eSCSpecialRewardClaimSparkle3 = 9537,
        eSCSpecialRewardClaimCashIcon = 9850	,
        eSCSpecialRewardClaimCollectButton = 10531,
        eSCSpecialRewardClaimCloseButton = 10532,
        eSCSpecialRewardClaimAmountText = 11533	,
        eSCSpecialRewardClaimHeaderText = 11530	,
        eSCSpecialRewardClaimDescriptionText = 11532,
        eSCSpecialRewardClaimCollectText = 11531,
        eSCSpecialRewardClaimHeader3dText = 11534
    };

    /// <summary>
    /// None through GardenRestaurant number themselves 0 to 7, and Main, MusicPlayer and
    /// ScratchNWin carry on at 8, 9 and 10. Inserting a member before GardenRestaurant would push
    /// GardenRestaurant to 8, giving it the same value as eSCSpecialTypeMain.
    /// </summary>
    public enum SCSpecialSubTypes
    {
        eSCSpecialTypeNone = 0,
        eSCSpecialTypeMenuStand,
        eSCSpecialTypeWineCounter,
        eSCSpecialTypeRecipeBokStand,
        eSCSpecialTypeStage,
        eSCSpecialTypeCashCounter,
        eSCSpecialTypeParkingLot,
        eSCSpecialTypeGardenRestaurant,
        eSCSpecialTypeMain = 8,
        eSCSpecial_MusicPlayer = 9,
        eSCSpecialSubTypeScratchNWin = 10
    };

    //Tags for special decorative status scene
    public enum SCSplDecorativeStatusSceneTags
    {
        /// <summary>
        /// The decorative status tags are distinct from one another. The aliases below reuse three
        /// of them.
        /// </summary>
        eSCSplDecorativeStatusSceneProgressBarBase = 11232,		
        eSCSplDecorativeStatusSceneProgressBarFill = 11233,	
        eSCSplDecorativeStatusSceneDecorativeNameText = 13231,		
        eSCSplDecorativeStatusSceneCurrencyText = 13233,		
        eSCSplDecorativeStatusSceneCurrencyImg = 11234,		
        eSCSplDecorativeStatusSceneTimeRemainingText = 13232,

        /// <summary>
        /// The names SCSplDecorativeStatusScene.cs reads these tags under.
        /// </summary>
        TAG_CLOSE_BUTTON_SPL_DECORATIVE_STATUS_DIALOG_PROGRESS_BAR = 15100100,
        /// <summary>
        /// New literals (15100100, 15100200, 15100300) have no equivalent among the eSC members
        /// here.
        /// </summary>
        TAG_IMAGE_SPL_DECORATIVE_STATUS_GENERATOR_DIALOG_PROGRESS_BAR = 15100200,
        TAG_ITEM_COUNT_TEXT_SPL_DECORATIVE_STATUS_DIALOG_PROGRESS_BAR = 15100300,
        /// <summary>
        /// These aliases resolve to 11232, 13232 and 13231, so a switch on this enum cannot list
        /// them alongside the members they copy.
        /// </summary>
        TAG_SPL_DECORATIVE_STATUS_DIALOG_PROGRESS_BAR = eSCSplDecorativeStatusSceneProgressBarBase,
        TAG_TIME_TEXT_SPL_DECORATIVE_STATUS_DIALOG_PROGRESS_BAR = eSCSplDecorativeStatusSceneTimeRemainingText,
        TAG_TITLE_TEXT_SPL_DECORATIVE_STATUS_DIALOG_PROGRESS_BAR = eSCSplDecorativeStatusSceneDecorativeNameText
    };

    /// <summary>
    /// Five explicit values with no duplicates within the enum.
    /// </summary>
    public enum SCStaffPreviewTags
    {
        eSCStaffPreviewAppliance = 9408,
        eSCStaffPreviewBoostIcon = 9409,
        eSCStaffPreviewBoostValueText = 11408,
        eSCStaffPreviewChef = 9309,
        eSCStaffPreviewNewIcon = 9308
    };

    /// <summary>
    /// All values are explicit, and none repeats inside the enum. The skate members run downward
    /// (One 11186, Two 11185, Three 11184).
    /// </summary>
    public enum SCStaffsSceneTags
    {
        eSCStaffsSceneContainer = 4187,
        eSCStaffsSceneCoinHolder =4183,
        eSCStaffsSceneApplianceBoost =4184,
        eSCStaffsSceneApplianceImage =4185,
        eSCStaffsSceneCloseButton =5186,
        eSCStaffsSceneBuyButton =5185,
        eSCStaffsSceneLockBg =4408,
        eSCStaffsSceneLock =4409,
        eSCStaffsSceneTop=4989,
        eSCStaffsSceneBottom=4990,
        eSCStaffsSceneTabCheffsButton =12167,
        eSCStaffsSceneTabStaffButton =12168,
        eSCStaffsSceneNameText =6180,
        eSCStaffsSceneDescriptionText =6181,
        eSCStaffSceneRequiredText =6182,
        eSCStaffsSceneCoinText =6183,
        eSCStaffsSceneEnergyText =6184,
        eSCStaffsSceneBuyButtonText =6185,
        eSCStaffsSceneDescriptionPanel =9305	,
        eSCStaffsSceneInfoTab =10305,
        eSCStaffsSceneLockedText =11305,
        eSCStaffsSceneTapArea =10457,
        eSCStaffsSceneTabCheffsImage =11167,
        eSCStaffsSceneTabStaffImage =11168,
        eSCStaffsSceneTabCheffsNewIcon =11169,
        eSCStaffsSceneTabStaffNewIcon =11170,
        eSCStaffsSceneChefHatIcon=11171,
        eSCStaffsSceneServingsCountIcon=11172,
        eSCStaffsSceneServeIndicatorIcon =11173,
        eSCStaffsSceneMinusButton =12171,
        eSCStaffsScenePlusButton =12172,
        eSCStaffsSceneSpeedyCountText =13172,
        eSCStaffsSceneSpeedUpHatText =13171,
        eSCStaffsSceneShoesIcon =11166,
        eSCStaffsSceneWaiterSkatesOne =11186,
        eSCStaffsSceneWaiterSkatesTwo =11185,
        eSCStaffsSceneWaiterSkatesThree =11184
    };

    /// <summary>
    /// Purchase is 0 and Boosters 1, so an unset field of this type selects Purchase.
    /// </summary>
    public enum SCStaffsTabNames
    {
        eSCStaffsTabPurchase = 0,
        eSCStaffsTabBoosters
    }
    
    /// <summary>
    /// Values are not in declaration order: eSCTutStepLevel10 is 117 and eSCTutStepLevel10_1 is
    /// 114, both below eSCTutStepLevel7 at 130. A numeric comparison such as &lt; or &gt; between
    /// steps uses these numbers, not the order listed here.
    /// </summary>
    public enum SCStarChefTutorialsTags
    {
        eSCTutStepLevel1 = 10,
        /// <summary>
        /// Step1 is 1 while its level member is 10. Each pair in the early levels likewise gives
        /// the Step1 member a smaller number than its level member.
        /// </summary>
        eSCTutStepLevel1Step1 = 1,
        eSCTutStepLevel2 = 30,
        eSCTutStepLevel2Step1 = 11,
        eSCTutStepLevel3 = 35,
        eSCTutStepLevel3Step1 = 31,
        eSCTutStepLevel4 = 60,
        eSCTutStepLevel4Step1 = 40,
        eSCTutStepLevel5 = 93,
        eSCTutSingerStage = 111,
        eSCTutStarGoal = 116,
        eSCTutStepLevel7 = 130,
        eSCTutStepLevel7_0 =132,
        eSCTutStepLevel7_1 = 133,
        eSCTutStepLevel10 = 117,
        eSCTutStepLevel10_1 = 114,
        eSCTutStepLevel15_0 = 141,
        eSCTutStepLevel15_1 = 145,
        eSCTutStepLevel15_2 = 146,
        eSCTutStepCatering = 151,
        eSCTutStepCatering_1 = 155,
        eSCTutStepRestaurantLikeTrophy_1 = 135,
        eSCTutStepChefHat = 211,
        eSCTutStepFortuneHut = 212,
        eSCTutStepSpedyService = 213,
        eSCTutStepChefStrStarUp = 221,
        eSCTutStepVidAd_1 = 231,
        eSCTutStepVidAd_2 = 232,
        eSCTutStepVidAd_3 = 233,
        eSCTutStepOffWall = 241,
        eSCTutStepOffWall_2 = 242,
        eSCTutStepHelpReq_1 = 251,
        eSCTutStepHelpReq_2 = 252,
        eSCTutStepHelpReq_3 = 253,
        eSCTutStepHelpReq_4 = 254,
        eSCTutStepBotHelp_1 = 256,
        eSCTutStepBotHelp_2 = 257,
        eSCTutStepBotHelp_3 = 258,
        eSCTutStepAskHelp_1 = 261,
        eSCTutStepAskHelp_2 = 262,
        eSCTutPoolParty_1 = 271,
        eSCTutPoolParty_2 = 272,
        eSCTutPoolParty_3 = 273,
        eSCTutPoolParty_4 =274,
        eSCTutPoolParty_5 = 275,
        eSCTutPoolParty_6 = 276,
        eSCTutPoolParty_7 = 277,
        eSCTutPoolParty_8 = 278,
        eSCTutDailyCalEvent_1 = 311,
        eSCTutDailyCalEvent_2 = 312,
        eSCTutDailyCalEvent_3 = 313,
        eSCTutDailyCalEvent_4 = 314,
        eSCTutDailyCalEvent_5 = 315,
        eSCTutDailyCalEvent_6 = 316,
        eSCTutDailyCalEvent_7 = 317,
        eSCTutCommunityEvent_1 = 321,
        eSCTutCommunityEvent_2 = 322,
        eSCTutCommunityEvent_3 = 323,
        eSCTutCommunityEvent_4 = 324,
        eSCTutCommunityEvent_5 = 325,
        eSCTutCommunityEvent_6 = 326,
        eSCTutCommunityEvent_7 = 327,
        eSCTutCommunityEvent_8 = 328,
        eSCTutCommunityEvent_9 = 329,
    };

    /// <summary>
    /// The star-five dialog values are explicit and unique within the enum.
    /// </summary>
    public enum SCStarFiveStatusDialogTags
    {
        eSCStarFiveStatusDialogBg = 11026,
        eSCStarFiveStatusDialogCloseBtn = 12025,
        eSCStarFiveStatusDialogStarChefIcon = 11025,
        eSCStarFiveStatusDialogComngSoonText = 13026,
        eSCStarFiveStatusDialogDesc1Text = 13025,
        eSCStarFiveStatusDialogDesc2Text = 13027,
        eSCStarFiveStatusDialogWelcomChef = 11027,
    };

    /// <summary>
    /// ListItemImageTick 9088 is also the goal scene's list tick value. ListItemTemp 77880 lies
    /// well outside the 9000–11000 span of the other members.
    /// </summary>
    public enum SCStarUpGoalDialogTags
    {
        eSCStarUpGoalDialogBg = 9073,
        eSCStarUpGoalDialogGoalList = 9074,
        eSCStarUpGoalDialogBottomPanel = 9075,
        eSCStarUpGoalDialogHeaderBg = 9076,
        eSCStarUpGoalDialogCloseButton = 10076,
        eSCStarUpGoalDialogHeaderText = 11076,
        eSCStarUpGoalDialogListItemBg = 9084,
        eSCStarUpGoalDialogListItemImage = 9086,
        eSCStarUpGoalDialogListItemImageDeco = 9087,
        eSCStarUpGoalDialogListItemImageTick = 9088,
        eSCStarUpGoalDialogListItemDescText = 11084,
        eSCStarUpGoalDialogListItemCountBottomText = 11085,
        eSCStarUpGoalDialogListItemGlowAnim = 11104,
        eSCStarUpGoalDialogListItemTemp = 77880,
        eSCStarUpGoalDialogRewardBg = 9077,
        eSCStarUpGoalDialogRewardChefDesig = 9078,
        eSCStarUpGoalDialogRewardUtil = 9080,
        eSCStarUpGoalDialogRewardDecor = 9081,
        eSCStarUpGoalDialogRewardStarIcon = 9079,
        eSCStarUpGoalDialogRewardText = 11078,
        eSCStarUpGoalDialogRewardRateValueText = 11079,
        eSCStarUpGoalDialogRewardChefDesigLeft = 9122,
        eSCStarUpGoalDialogRewardUtilText = 11108,
        eSCStarUpGoalDialogRewardDecorText = 11109,
        eSCStarUpGoalDialogRewardUtilUnlockText = 11111,
        eSCStarUpGoalDialogRewardDecorUnlockText = 11112,
    };

    public enum SCStarUpSceneTags
    {
        //Sparkle Var
        eSCStarUpRibbonBlastAnim = 4630,
        eSCStarUpStarGlowAnim = 4618,
        eSCStarUpSparkleAnimFirst = 4626,
        /// <summary>
        /// Its value 4 sits among members that are all in the thousands. It is still an ordinary
        /// member, so casting it gives 4, and it shares no value with the others.
        /// </summary>
        eSCStarUpMaxSparkle = 4,

        //Controls
        eSCStarUpSceneBkg = 4615,
        eSCStarUpUnlockedItem = 4619,
        eSCStarUpStarIcon = 4617,
        eSCStarUpGlowAnim1 = 4635,
        eSCStarUpChefDesig = 4620,
        eSCStarUpUnlockedDecor = 4692,
        eSCStarUpUnlockedDecorMidle = 9120,
        eSCStarUpStarGlowAnimMidle = 9121,
        
        //Text 
        eSCStarUpFabText = 6615,
        eSCStarUpDescText = 6616,
        eSCStarUpStarCountText = 6617,
        eSCStarUpUnlockedItemText = 6618,
        eSCStarUpUnlockedItemNameText = 6619,
        eSCStarUpHeadingText = 6620,

        eSCStarUpOkButton = 5620,
    };
    
    /// <summary>
    /// Implicit numbering makes eRecipeStorage 3. No member is 0, so
    /// default(SCStorageCollectionSceneGeneralTags) has no name and its ToString gives "0".
    /// </summary>
    public enum SCStorageCollectionSceneGeneralTags
    {
        eFarmStorage = 1,
        eIngredientStorage = 2,
        eRecipeStorage
    }
    
    public enum SCStorageCollectionSceneTags
    {
        //Controls
        eStorageCollectionScenePanel = 4700,
        eStorageCollectionSceneStorageImage = 4701,
        eStorageCollectionSceneLoaderFill = 4702,
        eStorageCollectionSceneLoaderBase = 4703,
        eStorageCollectionSceneParticleAnim = 4704,
        
        //Texts
        eStorageCollectionSceneStorageName = 6700,
        eStorageCollectionSceneStorageCapacity = 6701,
        /// <summary>
        /// 6026 and 8026 match the attribute-consumed members of SCSpecialGoalEventSceneTags.
        /// </summary>
        eStorageCollectionSceneAttributeConsumedImage = 6026,
        eStorageCollectionSceneAttributeConsumedText = 8026,

        /// <summary>
        /// The names SCStorageCollectionScene.cs reads these tags under.
        /// </summary>
        AttributeDeductionText = eStorageCollectionSceneAttributeConsumedText,
        /// <summary>
        /// Each alias copies one member above: EntityView 6026, AttributeDeductionText 8026,
        /// LocalStorageCapacityProgressBar 4703, LocalStorageCapacitySliderProgress 4702,
        /// LocalStorageParticleBurst 4704.
        /// </summary>
        EntityView = eStorageCollectionSceneAttributeConsumedImage,
        LocalStorageCapacityProgressBar = eStorageCollectionSceneLoaderBase,
        LocalStorageCapacitySliderProgress = eStorageCollectionSceneLoaderFill,
        LocalStorageCapacityText = eStorageCollectionSceneStorageCapacity,
        LocalStorageImage = eStorageCollectionSceneStorageImage,
        LocalStorageInventoryName = eStorageCollectionSceneStorageName,
        LocalStorageParticleBurst = eStorageCollectionSceneParticleAnim
    };
    
    //Storage full dialog controls
    public enum SCStorageFullDialogTags
    {
        /// <summary>
        /// Members here lack the e prefix used elsewhere, but they behave the same. DescFriend
        /// 11325 is the only value outside the 6003–8005 range.
        /// </summary>
        SCStorageFullDialogBg = 6003,
        SCStorageFullDialogOkControl = 7003,
        SCStorageFullDialogOkText = 8003,
        SCStorageFullDialogCloseControl = 7004,
        SCStorageFullDialogHeaderBg = 6004,
        SCStorageFullDialogHeaderText = 8004,
        SCStorageFullDialogDescription = 8005,
        SCStorageFullDialogDescFriend = 11325	,
        SCStorageFullDialogStorageImage = 6005
    };
    
    /// <summary>
    /// Pantry through Freezer count up from 1 to 5, and RawRecipe is set to 6, the next value in
    /// line. Inserting a member before Freezer would push Freezer to 6, the same value as
    /// RawRecipe.
    /// </summary>
    public enum SCStorageSubTypes
    {
        eSCStorageTypeNone = 0,
        eSCStorageTypePantry,
        eSCStorageTypeRefrigerator,
        eSCStorageTypeWoodenCabinet,
        eSCStorageTypeSpiceRack,
        eSCStorageTypeFreezer,
        eSCStorageTypeRawRecipe = 6
    };
    
    //Enumeration for store item page
    public enum SCStoreItemPickSceneTabTags
    {
        /// <summary>
        /// Recipe is 0, FarmItem 1 and None 2, so default(SCStoreItemPickSceneTabTags) is the
        /// Recipe tab, not None.
        /// </summary>
        eSCStoreItemPickSceneTabRecipe = 0,
        eSCStoreItemPickSceneTabFarmItem,
        eSCStoreItemPickSceneTabNone,
    };

    //Controls Tag for store item page
    public enum SCStoreItemPickSceneTags
    {
        /// <summary>
        /// Explicit values with no duplicates in this enum. The two list members (63721, 63722) are
        /// far above the rest.
        /// </summary>
        eSCStoreItemPickSceneTopScene = 9280,
        eSCStoreItemPickSceneBottomScene= 9281,
        
        eSCStoreItemPickSceneTopSceneRecipeTab = 10271,
        eSCStoreItemPickSceneTopSceneVegRackTab= 10272,

        eSCStoreItemPickSceneTopSceneRecipeIcon = 9271,
        eSCStoreItemPickSceneTopSceneVegRackIcon= 9272,
        eSCStoreItemPickSceneTopSceneBg = 9273,
        eSCStoreItemPickSceneTopSceneIngItem = 9250,
        eSCStoreItemPickSceneClose = 10270,
        
        eSCStoreItemPickSceneLoaderBase = 9274	,
        eSCStoreItemPickSceneLoaderFill = 9275	,
        eSCStoreItemPickSceneCapacityText = 11274,
        eSCStoreItemPickSceneCapacityValue = 11275,
        eSCStoreItemPickSceneAlertText = 11347	,

        eSCStoreItemPickSceneItemBg = 4306,
        eSCStoreItemPickSceneItemName = 6302,
        eSCStoreItemPickSceneItemCount= 6303,
        eSCStoreItemPickSceneItemImage = 4307,

        eSCStoreItemPickSceneItemBg1 = 9311,
        eSCStoreItemPickSceneItemCount1= 11311,
        eSCStoreItemPickSceneItemImage1 = 9312,

        eSCStoreItemPickSceneBottomSceneBg = 9270,

        eSCStoreItemPickSceneBottomSceneServingBg = 9276,
        eSCStoreItemPickSceneBottomSceneServingPlus = 10274,
        eSCStoreItemPickSceneBottomSceneServingMinus = 10273,
        eSCStoreItemPickSceneBottomScenePriceBg = 9277,
        eSCStoreItemPickSceneBottomScenePricePlus = 10276,
        eSCStoreItemPickSceneBottomScenePriceMinus = 10275,
        eSCStoreItemPickSceneBottomSceneSellControl = 10278,
        eSCStoreItemPickSceneBottomSceneServingText= 11272	,
        eSCStoreItemPickSceneBottomScenePriceText= 11273,

        eSCStoreItemPickSceneBottomSceneSellText = 11278,
        eSCStoreItemPickSceneBottomSceneServingValue= 11276,
        
        eSCStoreItemPickSceneBottomScenePriceValue = 11277,

        eSCStoreItemPickScenePanelBg = 9310	,
        eSCStoreItemPickSceneItemNameText = 11310,
        eSCStoreItemPickSceneRecipeList = 63721,
        eSCStoreItemPickSceneFarmList = 63722,
    }

    //Enumerations for taps in Store item pick page
    public enum SCStoreItemPickSceneTapTags
    {
        /// <summary>
        /// None is 0, so an unset tap reads as None. The others follow as CountMinus 1, CountPlus
        /// 2, PriceMinus 3, PricePlus 4.
        /// </summary>
        eSCStoreItemPickSceneTapNone = 0,
        eSCStoreItemPickSceneTapCountMinus,
        eSCStoreItemPickSceneTapCountPlus,
        eSCStoreItemPickSceneTapPriceMinus,
        eSCStoreItemPickSceneTapPricePlus
    };
}
