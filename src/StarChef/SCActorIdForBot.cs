namespace StarChef
{
	/// <summary>
	/// Entity ids of the actors standing in the bot friend's restaurant.
	/// </summary>
	public enum SCActorIdForBot
	{
		MATT = 6030,
		DAVID = 6031,
		CATERER = 6032,
		FLIKKERS = 6033,
		PH1 = 6034,
		SCHUBERTS = 6035
	}
}
