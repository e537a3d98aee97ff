namespace StarChef
{
	/// <summary>
	/// One language the player can pick: its code, its name in itself and the key of the bot
	/// profile shown to players of that language.
	/// </summary>
	public class SCLanguageInfo
	{
		public string mKey = string.Empty;
		public string mName = string.Empty;
		public string mBotProfileKey = string.Empty;
	}
}
