namespace StarChef
{
	/// <summary>
	/// Why the game went to saving locally, as SCEventManager.SendLocalSaveEvent reports it.
	/// </summary>
	public enum SCSaveType
	{
		SAVE_NEIGHBOURHOOD_SERVER_FAIL = 1
	}
}
