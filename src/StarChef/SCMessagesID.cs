/*
 * Message identifiers valued purely by position: 71 members, from eSCMessagePause = 0 to
 * eSCMessagePoolPartyWaiterIdle = 70. Inserting, removing or reordering a member shifts every
 * value after it. That changes the meaning of any of these values stored or passed as integers.
 */
namespace StarChef
{
	public enum SCMessagesID
	{
		eSCMessagePause,
		eSCMessageResume,
		eSCMessageTerminate,
		eSCMessageMoveToTile,
		eSCMessageMoveToChair,
		eSCMessageMoveToAppliance,
		eSCMessageAttendTable,
		eSCMessagePlaceOrder,
		eSCMessageSitProperly,
		eSCMessageLaugh,
		eSCMessageStopLaunging,
		eSCMessageOrderReceived,
		eSCMessageAttachToOrderWheel,
		eSCMessageServeTable,
		eSCMessageOrderServed,
		eSCMessageDoneEating,
		eSCMessageExitRestaurant,
		/// <summary>
		/// Chef messages start here at 17.
		/// </summary>
		eSCMessageChefCook,
		eSCMessageChefWait,
		eSCMessageChefCutting,
		eSCMessageChefMoveToAppliance,
		eSCMessageChefPlaceAtAppliance,
		eSCMessageChefMoveToPlace,
		eSCMessageChefInspect,
		eSCMessageFlip,
		eSCMessageWaiterStandProperly,
		eSCMessageWaiterDoneCleaningTable,
		/// <summary>
		/// Gardener messages take 27 to 36.
		/// </summary>
		eSCMessageGardenerMoveToSoil,
		eSCMessageGardenerHarvestCrop,
		eSCMessageGardenerWaterTheCrop,
		eSCMessageGardenerWait,
		eSCMessageGardenerDoSeed,
		eSCMessageGardenerDoHarvest,
		eSCMessageGardenerDoWatering,
		eSCMessageGardenerWatered,
		eSCMessageGardenerSeeded,
		eSCMessageGardenerHarvested,
		eSCMessageUpdateCustomersEcpressions,
		eSCMessageCollectCoinsAndXP,
		/// <summary>
		/// Cleaner messages take 39 to 42.
		/// </summary>
		eSCMessageCleanerMoveToPlace,
		eSCMessageCleanerWait,
		eSCMessageCleanerDoClean,
		eSCMessageCleanerDoCleanPlates,
		/// <summary>
		/// Line cook messages take 43 to 48.
		/// </summary>
		eSCMessageLineCookMoveToStorage,
		eSCMessageLineCookMoveToCuttingTable,
		eSCMessageLineCookMoveToAppliance,
		eSCMessageLineCookWait,
		eSCMessageLineCookCuttingDone,
		eSCMessageLineCookDoWork,
		/// <summary>
		/// Delivery messages take 49 to 53.
		/// </summary>
		eSCMessageDeliveryGuyMoveToBoothAfterBreak,
		eSCMessageDeliveryGuyMoveToBoothForDelivery,
		eSCMessageDeliveryGuyMoveToBreakLocation,
		eSCMessageDeliveryGuyMoveToCollectLocation,
		eSCMessageDeliveryGuyWait,
		/// <summary>
		/// Caterer messages take 54 and 55.
		/// </summary>
		eSCMessageCatererMoveToTruckPlace,
		eSCMessageCatererMoveToDefaultPlace,
		eSCMessageMoveCustomerToCounter,
		eSCMessageCounterOrderRecieved,
		eSCMessageDoneEatingAtCounter,
		/// <summary>
		/// Pool party messages take 59 to 70 and close the list.
		/// </summary>
		eSCMessagePoolPartyGuestGoToParty,
		eSCMessagePoolPartyGuestDoParty,
		eSCMessagePoolPartyGuestWearPartyOutfits,
		eSCMessagePoolPartyGuestLeaveShowerRoom,
		eSCMessagePoolPartyGuestDance,
		eSCMessagePoolPartyGuestSit,
		eSCMessagePoolPartyGuestFloat,
		eSCMessagePoolPartyGuestSlide,
		eSCMessagePoolPartyGuestRequestPlay,
		eSCMessagePoolPartyGuestPlay,
		eSCMessagePoolPartyWaiterWalk,
		eSCMessagePoolPartyWaiterIdle
	}
}
