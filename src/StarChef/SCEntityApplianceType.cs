namespace StarChef
{
	/// <summary>
	/// Whether an appliance counts as placed or as producing.
	/// </summary>
	public enum SCEntityApplianceType
	{
		EntityApplianceType_Placed = 0,
		EntityApplianceType_Prod = 1
	}
}
