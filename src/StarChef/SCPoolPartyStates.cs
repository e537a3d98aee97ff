namespace StarChef
{
	/// <summary>
	/// States of the player's pool party, in the order a party goes through them: locked until
	/// the pool area opens, guests waiting and booked, recipes picked then filled, the party
	/// itself, its reward, then the pool dirty (cleaned with coins) or faulty (under
	/// maintenance). Idle, 5, is a clean pool ready for the next party. The recipe pick dialog
	/// names the guests' waiting and booked states after what the player does in them.
	/// </summary>
	public enum SCPoolPartyStates
	{
		eSCPoolPartyStateLocked = 0,
		Waiting = 1,
		Booked = 2,
		ePartyStateRecipePick = Waiting,
		ePartyStateRecipeFill = Booked,
		Idle = 5,
		Ongoing = 6,
		Reward = 7,
		Dirty = 8,
		Faulty = 9,
	}
}
