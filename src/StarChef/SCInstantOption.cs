namespace StarChef
{
	/// <summary>
	/// Instant option kinds for SCEventManager.SendInstantOptionUsedEvent after its six cases.
	/// </summary>
	public enum SCInstantOption
	{
		eSCInstantOptionFoodTruck = 7,
	}
}
