/*
 * Numbers the kinds of cash spending tracked per level. Only the first member is given a value, 1;
 * each later one takes the previous value plus one.
 */
namespace StarChef 
{	
	/// <summary>
	/// Star chef event cash sinks by level.
	/// </summary>
	public enum SCEventCashSinksByLevel
	{		
		/// <summary>
		/// Starting at 1 leaves 0, the default of this enum type, without a name. Inserting a
		/// member anywhere shifts every later value by one.
		/// </summary>
		eSCEventCashSinksByLevelAttributeSinkGoodies = 1,
		eSCEventCashSinksByLevelAttributeSinkGoodieLimitIncrease,
		eSCEventCashSinksByLevelAttributeSinkUtilityUpgrade, 
		eSCEventCashSinksByLevelAttributeSinkSpecialUtilityUpgrade,
		eSCEventCashSinksByLevelAttributeSinkApplianceSlotUpgrade,
		eSCEventCashSinksByLevelAttributeSinkOrderBypass,
		eSCEventCashSinksByLevelAttributeSinkDishBypass,
		eSCEventCashSinksByLevelAttributeSinkStaffBypass,
		eSCEventCashSinksByLevelAttributeSinkTerrainBypass,
		eSCEventCashSinksByLevelAttributeSinkApplianceBypass,
		eSCEventCashSinksByLevelAttributeSinkDecorBypass,
		eSCEventCashSinksByLevelAttributeSinkTablesBypass,
		eSCEventCashSinksByLevelAttributeSinkSoilPlotsBypass,
		eSCEventCashSinksByLevelAttributeSinkStoreItemBypass,
		eSCEventCashSinksByLevelAttributeSinkInstantCook,
		eSCEventCashSinksByLevelAttributeSinkInstantHarvest,
		eSCEventCashSinksByLevelAttributeSinkAddChefStoreSlot,
		eSCEventCashSinksByLevelAttributeSinkClearChefStoreSlot,
		eSCEventCashSinksByLevelAttributeSinkFoodTruckSpeedUp,
		eSCEventCashSinksByLevelAttributeSinkServingSizeUpgrade,
		eSCEventCashSinksByLevelAttributeSinkCateringTimeExtend,
		eSCEventCashSinksByLevelAttributeSinkCateringCancel,
		eSCEventCashSinksByLevelAttributeSinkCallJoeDelivery,
		eSCEventCashSinksByLevelAttributeSinkCallJoeSpeedUp,
		eSCEventCashSinksByLevelAttributeSinkFortuneHut,
		/// <summary>
		/// This is the twenty-sixth member, so its value is 26.
		/// </summary>
		eSCEventCashSinksByLevelAttributeSinkChefHats
	}
}
