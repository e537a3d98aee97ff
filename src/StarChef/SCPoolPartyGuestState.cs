namespace StarChef
{
	/// <summary>
	/// The state a pool party guest runs in; it knows which guest object it drives.
	/// </summary>
	public class SCPoolPartyGuestState : SCState
	{
		protected int mGuestId;

		public void SetGuestId(int inGuestId)
		{
			mGuestId = inGuestId;
		}
	}
}
