namespace StarChef
{
	/// <summary>
	/// Scenes a user can be shown in.
	/// </summary>
	public enum SCUserTypes
	{
		eSCMainUserScene = 0
	}
}
