namespace StarChef
{
	/// <summary>
	/// Vehicles that fly XP to the player.
	/// </summary>
	public enum SCXPArcType
	{
		eXPArcVehicle_Agency = 0,
		eXPArcVehicle_Catering = 1
	}
}
