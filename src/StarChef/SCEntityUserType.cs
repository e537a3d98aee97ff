namespace StarChef
{
	/// <summary>
	/// Who uses an entity: the player or staff.
	/// </summary>
	public enum SCEntityUserType
	{
		EntityUserType_Player = 0,
		EntityUserType_Staff = 1
	}
}
