namespace StarChef
{
	/// <summary>
	/// Appliance models as entity sub types, compared with SCGameEntity.GetEntitySubType. The
	/// standard microwave is the appliance the save counts (appl_cnt) against the restaurant's
	/// appliances of sub type 1, which the save checks them with.
	/// </summary>
	public class SCApplianceTypes
	{
		public const uint eSCApplianceTypeChoppingBoard = 1;
		public const uint eSCApplianceTypeProductionLaneTable2x2 = 2;
		public const uint eSCApplianceTypeProductionLaneTable2x3 = 3;
		public const uint eSCApplianceTypeStandardGrill = 4;
		public const uint eSCApplianceTypeStandardMicroWave = 1;
		public const uint eSCApplianceTypeStandardOven = 6;
	}
}
