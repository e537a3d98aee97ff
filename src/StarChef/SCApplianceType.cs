namespace StarChef
{
	/// <summary>
	/// Kinds of appliance work and the slot limit. The cooking appliances (the soup station, the
	/// grill) are of sub type 1.
	/// </summary>
	public enum SCApplianceType
	{
		eSCApplianceMaxSlot = 0,
		eSCApplianceTypeChopping = 2,
		eSCApplianceTypeCooking = 1,
		eSCApplianceTypeDirty = 3,
		eSCApplianceTypePlate = 4
	}
}
