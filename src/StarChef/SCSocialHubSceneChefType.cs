namespace StarChef
{
	/// <summary>
	/// Bit flags of the friend type a visited player has with the user.
	/// </summary>
	public enum SCSocialHubSceneChefType
	{
		eAccepted = 1,
		eFollower = 2,
	}
}
