namespace StarChef
{
	/// <summary>
	/// Instant option kinds for SCEventManager.SendInstantOptionUsedEvent: cooking is its case 2.
	/// </summary>
	public enum SCInstantOptionUsedType
	{
		NonOvenCook = 2,
	}
}
