namespace StarChef
{
	/// <summary>
	/// Bypass types given to SCEventManager.SetBypassGlobalVariables for screens with an instant option; they follow the 14 types SCEventManager lists.
	/// </summary>
	public enum SCEventScreenNames
	{
		eSCEventScreenNameInstantWineCounter = 15,
	}
}
