namespace StarChef
{
	/// <summary>
	/// Player levels that unlock something, by number.
	/// </summary>
	public enum SCGameLevels
	{
		eSCGameLevelNinthLife = 9
	}
}
