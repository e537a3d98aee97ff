namespace StarChef
{
	/// <summary>
	/// Actions the player takes that other objects react to.
	/// </summary>
	public enum SCUserAction
	{
		eSCUserActionOrderNow = 0
	}
}
