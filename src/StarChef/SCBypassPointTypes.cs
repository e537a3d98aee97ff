namespace StarChef
{
	/// <summary>
	/// Bypass kinds for SCEventManager.SetBypassGlobalVariables after its waiter (1) and serving rush (2) cases.
	/// </summary>
	public enum SCBypassPointTypes
	{
		SC_GOODIES = 3,
	}
}
