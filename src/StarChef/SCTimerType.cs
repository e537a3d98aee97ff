namespace StarChef
{
	/// <summary>
	/// Kinds of status timers.
	/// </summary>
	public enum SCTimerType
	{
		eSCTimerTypeDelivery = 0,
		eSCTimerTypeTwend = 1
	}
}
