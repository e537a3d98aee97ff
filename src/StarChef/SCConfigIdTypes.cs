namespace StarChef
{
	/// <summary>
	/// Schema ids of the game config (SCGameConfigManager.GetConfigId).
	/// </summary>
	public enum SCConfigIdTypes
	{
		eSCConfigBBQStarchef = 3
	}
}
