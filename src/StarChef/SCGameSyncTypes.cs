namespace StarChef
{
	/// <summary>
	/// Which account a found game is synced through, as the game-center login alert is told.
	/// </summary>
	public enum SCGameSyncTypes
	{
		eSCGameSyncTypeFacebook = 1
	}
}
