namespace StarChef
{
	/// <summary>
	/// Delivery of a bought appliance: none, started, delivered.
	/// </summary>
	public enum SCApplianceDeliveryStates
	{
		eSCApplianceDeliveryNone = 0,
		eSCApplianceDeliveryDelivered = 1,
		eSCApplianceDeliveryStarted = 2
	}
}
