namespace StarChef
{
	/// <summary>
	/// Appliance models, from 1.
	/// </summary>
	public enum SCApplianceTypes
	{
		eSCApplianceTypeChoppingBoard = 1,
		eSCApplianceTypeProductionLaneTable2x2 = 2,
		eSCApplianceTypeProductionLaneTable2x3 = 3,
		eSCApplianceTypeStandardGrill = 4,
		eSCApplianceTypeStandardMicroWave = 5,
		eSCApplianceTypeStandardOven = 6
	}
}
