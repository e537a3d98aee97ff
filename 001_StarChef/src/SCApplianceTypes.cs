namespace StarChef
{
	/// <summary>
	/// Appliance models as entity sub types, compared with SCGameEntity.GetEntitySubType.
	/// </summary>
	public class SCApplianceTypes
	{
		public const uint eSCApplianceTypeChoppingBoard = 1;
		public const uint eSCApplianceTypeProductionLaneTable2x2 = 2;
		public const uint eSCApplianceTypeProductionLaneTable2x3 = 3;
		public const uint eSCApplianceTypeStandardGrill = 4;
		public const uint eSCApplianceTypeStandardMicroWave = 5;
		public const uint eSCApplianceTypeStandardOven = 6;
	}
}
