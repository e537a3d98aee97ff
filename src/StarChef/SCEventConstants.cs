/*
 * Holds event type ids and the attribute ids for several of those events as plain integer enums.
 * The event types form one numbering, and each attribute enum has its own numbering that starts
 * again at 1. Nothing here runs; the values matter only where other code stores or sends them as
 * numbers.
 */
namespace StarChef
{
	/// <summary>
	/// Only the first member has an explicit value, so the rest count up from it: eSCEventTutorials
	/// is 2, eSCEventStarUp is 3, and so on to eSCEventFBReferrals at 13. Inserting or reordering a
	/// member shifts every later value, which changes any number already stored or sent.
	/// </summary>
	public enum SCEventType 
	{ 
		eSCEventCompletedLevel = 1, 
		eSCEventTutorials, 
		eSCEventStarUp, 
		eSCEventHelp, 
		eSCEventIAPTransaction,
		eSCEventCoinSinksByLevel,
		eSCEventCoinSourcesByLevel,
		eSCEventCashSinksByLevel,
		eSCEventCashSourcesByLevel,
		eSCEventGoodieSinksByLevel,
		eSCEventInAppPurchase,
		eSCEventAdInteractions,
		eSCEventFBReferrals
	};
	public enum SCEventCompletedLevel
	{
		eSCEventCompletedLevelAttributeCompletedLevel = 1,
		eSCEventCompletedLevelAttributeDaysSinceInstall
	};

	public enum SCEventHelp
	{
		eSCEventHelpAttributeWateringRequests = 1,
		eSCEventHelpAttributeCookingRequests,
		eSCEventHelpAttributeCateringRequests,
		eSCEventHelpAttributeWateringHelped,
		eSCEventHelpAttributeCookingHelped,
		eSCEventHelpAttributeCateringHelped
	};

	/// <summary>
	/// Numbering restarts at 1 in each attribute enum, so
	/// eSCEventCoinSinksByLevelAttributeSinkAppliances and
	/// eSCEventCoinSourcesByLevelAttributeSourceDishesServed are both 1. A raw attribute number
	/// only has a meaning when it is read together with its enum.
	/// </summary>
	public enum SCEventCoinSinksByLevel
	{
		eSCEventCoinSinksByLevelAttributeSinkAppliances = 1,
		eSCEventCoinSinksByLevelAttributeSinkDecor,  
		eSCEventCoinSinksByLevelAttributeSinkTables, 
		eSCEventCoinSinksByLevelAttributeSinkStaff, 
		eSCEventCoinSinksByLevelAttributeSinkTerrainPlot, 
		eSCEventCoinSinksByLevelAttributeSinkSingerStageUpgrade,
		eSCEventCoinSinksByLevelAttributeSinkParkingLotUpgrade,
		eSCEventCoinSinksByLevelAttributeSinkFoodTruck,
		eSCEventCoinSinksByLevelAttributeSinkJoeDelivery,
		eSCEventCoinSinksByLevelAttributeSinkFortuneHut
	};

	public enum SCEventCoinSourcesByLevel
	{
		eSCEventCoinSourcesByLevelAttributeSourceDishesServed = 1,
		eSCEventCoinSourcesByLevelAttributeSourceChefsStore,
		eSCEventCoinSourcesByLevelAttributeSourceFacebookOffer,
		eSCEventCoinSourcesByLevelAttributeSourceWineCounter,
		eSCEventCoinSourcesByLevelAttributeSourceGiftsFromFriends,
		eSCEventCoinSourcesByLevelAttributeSourceGiftbox,
		eSCEventCoinSourcesByLevelAttributeSourceDailyLogin,
		eSCEventCoinSourcesByLevelAttributeSourceCateringCompleted,
		eSCEventCoinSourcesByLevelAttributeSourceCateringBonus,
		eSCEventCoinSourcesByLevelAttributeSourceIAP,
		eSCEventCoinSourcesByLevelAttributeSourceFortuneHut
	};

	public enum SCEventCashSourcesByLevel
	{
		eSCEventCashSourcesByLevelAttributeSourceGiftsFromFriends = 1,
		eSCEventCashSourcesByLevelAttributeSourceGiftbox,
		eSCEventCashSourcesByLevelAttributeSourceDailyLogin,
		eSCEventCashSourcesByLevelAttributeSourceParkingLot,
		eSCEventCashSourcesByLevelAttributeSourceFacebookLogin,
		eSCEventCashSourcesByLevelAttributeSourceFacebookShares,
		eSCEventCashSourcesByLevelAttributeSourceFacebookPageLike,
		eSCEventCashSourcesByLevelAttributeSourceRateUs,
		eSCEventCashSourcesByLevelAttributeSourceForceUpdate,
		eSCEventCashSourcesByLevelAttributeSourceServerDown,
		eSCEventCashSourcesByLevelAttributeSourceFacebookOffers,
		eSCEventCashSourcesByLevelAttributeSourceIAP,
		eSCEventCashSourcesByLevelAttributeSourceFortuneHut
	};

	public enum SCEventGoodieSinksByLevel
	{
		eSCEventGoodieSinksByLevelAttributeSinkIngredients = 1,
		eSCEventGoodieSinksByLevelAttributeSinkSeeds,
		eSCEventGoodieSinksByLevelAttributeSinkWatering
	};

	/// <summary>
	/// This enum has no access modifier, so it is internal to its assembly, unlike the public enums
	/// beside it.
	/// </summary>
	enum SCEventFBReferrals
	{
		eSCEventFBReferralsAttributeInviteSent = 1,
		eSCEventFBReferralsAttributeConversions
	};
}
