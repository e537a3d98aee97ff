/*
 * Kinds of pool party guest happiness bubble: none, music or play.
 */
namespace StarChef
{
	public enum eSCPoolPartyGuestHappinessBubbleType
	{
		eSCPoolPartyGuestHappinessBubbleTypeNone,
		eSCPoolPartyGuestHappinessBubbleTypeMusic,
		eSCPoolPartyGuestHappinessBubbleTypePlay
	}
}
