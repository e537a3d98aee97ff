namespace StarChef
{
	/// <summary>
	/// Chef hat sink kinds for SCEventManager.SendChefHatSinkEvent after its four cases.
	/// </summary>
	public enum SCChefHatSource
	{
		eDailyCalendar = 5,
	}
}
