namespace StarChef
{
	/// <summary>
	/// Pool party states set when a dirty pool is cleaned (full, state 5) or maintenance is paid (none).
	/// </summary>
	public enum SCPartyState
	{
		eSCPartyNone = 0,
		eSCPartyFull = 5
	}
}
