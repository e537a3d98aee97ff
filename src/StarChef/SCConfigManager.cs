namespace StarChef
{
	/// <summary>
	/// Keys of game config values, also used as cash sink reasons.
	/// </summary>
	public class SCConfigManager
	{
		public enum GameConfigKeys
		{
			kCashToClearGenericSlot = 1
		}
	}
}
