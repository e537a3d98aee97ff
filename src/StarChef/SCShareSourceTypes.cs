namespace StarChef
{
	/// <summary>
	/// Sources of a Facebook share after SCFBOGShareSource (level up 1, star up 2, recipe 3).
	/// </summary>
	public enum SCShareSourceTypes
	{
		eSCShareSourceTypeIntroducedMenu = 4,
	}
}
