namespace StarChef
{
	/// <summary>
	/// Schema ids of game configs (SCGameConfigManager.GetConfigId).
	/// </summary>
	public class SCGameConfigs
	{
		public const int kSCChefFactoryId = 4;
	}
}
