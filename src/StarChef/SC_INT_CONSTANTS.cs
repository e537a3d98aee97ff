namespace StarChef
{
	/// <summary>
	/// Game sync kinds, and request results with the server's status codes (as SC_MESSAGE_STATUS).
	/// </summary>
	public enum SC_INT_CONSTANTS
	{
		SC_GAME_SYNC_FB = 2,
		SC_GAME_SYNC_GC = 1,
		SC_REQUEST_FAIL = 302,
		SC_REQUEST_SUCCESS = 301
	}
}
