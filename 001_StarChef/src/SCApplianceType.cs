namespace StarChef
{
	/// <summary>
	/// Kinds of appliance work and the slot limit.
	/// </summary>
	public enum SCApplianceType
	{
		eSCApplianceMaxSlot = 0,
		eSCApplianceTypeChopping = 1,
		eSCApplianceTypeCooking = 2,
		eSCApplianceTypeDirty = 3,
		eSCApplianceTypePlate = 4
	}
}
