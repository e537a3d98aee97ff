/*
 * Declares the community event enums: lifecycle state, event kind, who the event targets, the
 * dialog's scene tags, a region tag and graphics ids. These types hold no logic; they only fix
 * integer values, so any stored or compared value relies on those numbers staying as written. The
 * state, kind and target enums start with a None member at an implicit 0, so a zeroed field of
 * those types reads as None. The graphics ids start at 1, so for them a zeroed field names no
 * member. The tag and region enums have no access modifier and are therefore internal to the
 * assembly.
 */
namespace StarChef
{
    using ProtoBuf;


    /// <summary>
    /// Implicit values are None 0, Active 1, Completing 2 and Completed 3; inserting a member
    /// anywhere before Completed would shift the values of every member after it.
    /// </summary>
    public enum SCCommunityEventState
    {
        eSCCommunityEventStateNone,
        eSCCommunityEventStateActive,
        eSCCommunityEventStateCompleting,
        eSCCommunityEventStateCompleted
    }

    public enum SCCommunityEventType
    {
        /// <summary>
        /// None is 0 and Sink is 1, so Sink is the only kind that is not None.
        /// </summary>
        eSCCommunityEventTypeNone,
        eSCCommunityEventTypeSink
    }

    public enum SCCommunityEventTargetType
    {
        /// <summary>
        /// SpecificDevices is 1 and ToAll is 2, following None at 0.
        /// </summary>
        eSCCommunityEventTargetTypeNone,
        eSCCommunityEventTargetTypeSpecificDevices,
        eSCCommunityEventTargetTypeToAll
    }

    // SCCommunityEventContributionAnimationState (None 0, Begin, Wait, End) is declared with
    // SCCommunityEventDialog, which uses it.

    // Tags constants for community event dialog
    enum SCCommunityEventDialogTags
    {
        // Common between local and global event panel
        eSCCommunityEventCloseButton = 15058,
        /// <summary>
        /// Every value in this enum differs from every other, so each member can be its own case
        /// label, and Enum.ToString maps each value back to a single name.
        /// </summary>
        eSCCommunityEventTopPanel = 14056,
        eSCCommunityEventBottomPanel = 14057,
        eSCCommunityEventHeaderText = 16062,

        // Top panel tags
        eSCCommunityEventTopPanelTopBoardPanel = 14025,
        eSCCommunityEventTopPanelPersonalTabIcon = 14041,
        eSCCommunityEventTopPanelGlobalTabIcon = 14042,
        eSCCommunityEventTopPanelPersonalPanel = 14102,
        eSCCommunityEventTopPanelGlobalPanel = 14103,
        eSCCommunityEventTopPanelLockedGlobalPanel = 14240,
        eSCCommunityEventTopPanelPersonalTab = 15026,
        eSCCommunityEventTopPanelGlobalTab = 15027,

        // Bottom panel tags 
        eSCCommunityEventBottomBoardCornerElement1 = 14009,
        eSCCommunityEventBottomBoardCornerElement2 = 14010,
        eSCCommunityEventBottomBoardCenterElement1 = 14012,
        eSCCommunityEventBottomBoardCenterElement2 = 14013,
        eSCCommunityEventBottomBoardLineElement1 = 14067,
        eSCCommunityEventBottomBoardLineElement2 = 14068,
        eSCCommunityEventBottomBoardLineElement3 = 14069,
        /// <summary>
        /// The local list is 15053 and the global list 15171; both sit among the other 15xxx
        /// members and neither repeats another value here.
        /// </summary>
        eSCCommunityEventBottomPanelLocalList = 15053,
        eSCCommunityEventBottomPanelGlobalList = 15171,
        eSCCommunityEventBottomScenePanel = 14051,
        eSCCommunityEventBottomSceneLineElement = 14052,
        eSCCommunityEventBottomSceneContributorsBlockPanel = 14054,
        eSCCommunityEventBottomSceneContributorsText1 = 16055,
        eSCCommunityEventBottomSceneContributorsText2 = 16064,
        eSCCommunityEventBottomSceneNoFriendInfoText = 16190,

        // Local event panel tags
        eSCCommunityEventPersonalPanelContributeButton = 15043,
        /// <summary>
        /// GoalRewardPanel1 to 4 take the consecutive values 15105 to 15108, so panel N is 15104 +
        /// N; for example, N = 3 gives 15107.
        /// </summary>
        eSCCommunityEventPersonalPanelGoalRewardPanel1 = 15105,
        eSCCommunityEventPersonalPanelGoalRewardPanel2 = 15106,
        eSCCommunityEventPersonalPanelGoalRewardPanel3 = 15107,
        eSCCommunityEventPersonalPanelGoalRewardPanel4 = 15108,
        eSCCommunityEventPersonalPanelCharityCurveLoaderBoardPanel = 14028,
        eSCCommunityEventPersonalPanelCharityTopLineElement1 = 14029,      
        eSCCommunityEventPersonalPanelPlayerSinkItemIcon = 14035,
        eSCCommunityEventPersonalPanelLowRecipeBoardNElement = 14046,
        eSCCommunityEventPersonalPanelLoaderAnimElement = 14104,
        eSCCommunityEventPersonalPanelArrowElement1 = 14112,
        eSCCommunityEventPersonalPanelSinkItemIngredient = 14114,
        eSCCommunityEventPersonalPanelCounterPanel = 14166,
        eSCCommunityEventPersonalPanelArrowElement2 = 14179,
        eSCCommunityEventPersonalPanelArrowElement3 = 14180,
        eSCCommunityEventPersonalPanelSinkItemRecipe = 14181,
        eSCCommunityEventPersonalPanelDescText = 16031,
        eSCCommunityEventPersonalPanelPlayerContributionHeaderText = 16033,
        eSCCommunityEventPersonalPanelPlayerSinkCountText = 16037,
        eSCCommunityEventPersonalPanelRemainingTimeText = 16038,
        eSCCommunityEventPersonalPanelChtyLocContContributeText = 16044,
        eSCCommunityEventPersonalPanelTimeRemainingHeaderText = 16235,

        // Counter panel tags
        eSCCommunityEventPersonalCounterPanelMinusButton = 15047,
        /// <summary>
        /// Minus is 15047 and Plus is 15048, one apart.
        /// </summary>
        eSCCommunityEventPersonalCounterPanelPlusButton = 15048,
        eSCCommunityEventPersonalCounterPanelBgElement = 14049,
        eSCCommunityEventPersonalCounterPanelCounterText = 16050,

        // Goal reward panel tags
        eSCommunityEventGoalRewardPanelSinkItemIcon = 14131,
        eSCommunityEventGoalRewardPanelIconBaseElement = 14132,
        eSCommunityEventGoalRewardPanelIcon = 14134,
        eSCommunityEventGoalRewardPanelGlobeIcon = 14136,
        eSCommunityEventGoalRewardPanelTickMarkElement = 14220,
        eSCommunityEventGoalRewardPanelSinkItemCountText = 16135,

        // Global event panel tags
        eSCommunityEventGlobalPanelClaimButton = 15246,
        eSCommunityEventGlobalPanelProgressElement = 14087,
        eSCommunityEventGlobalPanelContributionCountPanel = 14078,
        eSCommunityEventGlobalPanelCharityStarElement = 14079,
        eSCommunityEventGlobalPanelCompletionRewardIcon = 14080,
        eSCommunityEventGlobalPanelCharityGlowElement = 14081,
        eSCommunityEventGlobalPanelCharityProgressBarElement = 14086,
        eSCommunityEventGlobalPanelSinkItemIcon = 14090,
        eSCommunityEventGlobalPanelContributionAnimElement = 14101,
        eSCommunityEventGlobalPanelRewardText = 16082,
        eSCommunityEventGlobalPanelRemainingTimeText = 16083,
        eSCommunityEventGlobalPanelCommunityGoalText = 16088,
        eSCommunityEventGlobalPanelGoalSinkCountText = 16089,
        eSCommunityEventGlobalPanelRewardAmountText = 16115,
        eSCommunityEventGlobalPanelLockedText = 16216,
        eSCommunityEventGlobalPanelDayRemainsHdrText = 16222,
        eSCommunityEventGlobalPanelClaimText = 16246,
        eSCommunityEventGlobalPanelTimeUpText = 16248,
        eSCommunityEventGlobalPanelEventCompletionText = 16249,

        // Global contribution panel tags
        eSCommunityEventGlobalContributionPanelContributionSlotElement = 14007,
        eSCommunityEventGlobalContributionPanelSlotBoardPanel = 14011,
        eSCommunityEventGlobalContributionPanelContributionText = 16008,

        /// <summary>
        /// AmountText1 to 9 run 16091 to 16099 without gaps, so text N is 16090 + N; for example, N
        /// = 5 gives 16095. A tenth text would need 16100, which no member here uses.
        /// </summary>
        eSCommunityEventGlobalContributionPanelAmountText1 = 16091,
        eSCommunityEventGlobalContributionPanelAmountText2 = 16092,
        eSCommunityEventGlobalContributionPanelAmountText3 = 16093,
        eSCommunityEventGlobalContributionPanelAmountText4 = 16094,
        eSCommunityEventGlobalContributionPanelAmountText5 = 16095,
        eSCommunityEventGlobalContributionPanelAmountText6 = 16096,
        eSCommunityEventGlobalContributionPanelAmountText7 = 16097,
        eSCommunityEventGlobalContributionPanelAmountText8 = 16098,
        eSCommunityEventGlobalContributionPanelAmountText9 = 16099,

        // Curved loader anim tag
        eSCCommunityEventCurvedLoaderAnim = 1,

        // Locked Global contribution panel tags
        eSCommunityEventLockedGlobalContributionPanelRecipeLockElement = 14236,
        eSCommunityEventLockedGlobalContributionPanelRewardBaseElement = 14237,
        eSCommunityEventLockedGlobalContributionPanelRewardIcon = 14238,
        eSCommunityEventLockedGlobalContributionPanelDescriptionText = 16236,
        eSCommunityEventLockedGlobalContributionPanelRewardText = 16237,
        eSCommunityEventLockedGlobalContributionPanelRewardAmountText = 16238,

        // Contributor panel tags
        eSCommunityEventContributorPanelBG = 15014,
        /// <summary>
        /// The rank backgrounds run small 14015, then large 14016, but the rank number texts run
        /// the other way, large 16020 and small 16021, so no single offset pairs each background
        /// with its text.
        /// </summary>
        eSCommunityEventContributorPanelSmallRankBG = 14015,
        eSCommunityEventContributorPanelLargeRankBG = 14016,
        eSCommunityEventContributorPanelSinkItemIcon = 14017,
        eSCommunityEventContributorPanelPlayerPic = 14022,
        eSCommunityEventContributorPanelRestaurantNameText = 16018,
        eSCommunityEventContributorPanelContributionCountText = 16019,
        eSCommunityEventContributorPanelLargeRankNumberText = 16020,
        eSCommunityEventContributorPanelSmallRankNumberText = 16021,

        // Creation/Info panel tags
        eSCCommunityEventInfoTruckImage = 14061,
        eSCCommunityEventInfoDesc1Text = 16059,
        eSCCommunityEventInfoDesc2Text = 16060
    }

    // Tags constants for community event region
    enum SCCommunityEventRegionTag
    {
        /// <summary>
        /// This region enum has a single member, with the value 30.
        /// </summary>
        eCommunityTruckRegion = 30
    }

    /// <summary>
    /// Values run 1 to 7 in declaration order, so VanIcon is 3 and LeaderboardRewardIcon is 7,
    /// while default(SCCommunityEventGraphicsIds), 0, matches no member.
    /// </summary>
    public enum SCCommunityEventGraphicsIds
    {
        eSCCommunityEventGraphicsIdSinkItemIcon = 1,
        eSCCommunityEventGraphicsIdIntroIcon,
        eSCCommunityEventGraphicsIdVanIcon,
        eSCCommunityEventGraphicsIdDisabledVanIcon,
        eSCCommunityEventGraphicsIdPersonalGoalRewardIcon,
        eSCCommunityEventGraphicsIdCompletionRewardIcon,
        eSCCommunityEventGraphicsIdLeaderboardRewardIcon,
    }
}
