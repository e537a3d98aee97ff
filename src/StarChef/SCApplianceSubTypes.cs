namespace StarChef
{
	/// <summary>
	/// Appliance sub types (entity sub_type values of appliances), from 1. The appliance store sells
	/// sub type 1; a tap on a grill or oil fryer on the map goes to its delivery or its cooking.
	/// </summary>
	public enum SCApplianceSubTypes
	{
		Application = 1,
		Cooking = 2,
		/// <summary>The cooking stations (SCApplianceType.eSCApplianceTypeCooking).</summary>
		eCookingStation = SCApplianceType.eSCApplianceTypeCooking,
		eSCAppSubTypeChoppingStation = 4,
		eSCApplianceCookingPot = 5,
		eSCApplianceGardenOrderWheel = 6,
		eSCApplianceOrderWheel = 7,
		eSCApplianceSubTypeBlenderContainer = 8,
		eSCApplianceSubTypeCutting = 9,
		/// <summary>The order wheels, whose tap shows their orders: the restaurant's and the garden's.</summary>
		eSCApplianceSubTypeDoor_1 = eSCApplianceOrderWheel,
		eSCApplianceSubTypeDoor_2 = eSCApplianceGardenOrderWheel,
		eSCApplianceSubTypeGardenKitchen = 12,
		eSCApplianceSubTypeGril = 13,
		/// <summary>The cooking stations (SCApplianceType.eSCApplianceTypeCooking).</summary>
		eSCApplianceSubTypeGrill = SCApplianceType.eSCApplianceTypeCooking,
		eSCApplianceSubTypeMixer = 15,
		eSCApplianceSubTypeMixing = 16,
		/// <summary>The chopping stations (SCApplianceType.eSCApplianceTypeChopping).</summary>
		eSCApplianceSubTypeOilFryer = SCApplianceType.eSCApplianceTypeChopping,
		eSCApplianceSubTypeRetailDisplay = 18,
		eSCApplianceSubTypeSmokerSingleSlot = 19,
		eSCApplianceSubTypeTeleprompter = 20,
		eSCApplianceTypeGrandWaiter = 21,
		eSCApplianceTypeWaiter = 22
	}
}
