/*
 * Gives the neighbour HUD's home, chef circle and mailbox controls fixed ids.
 */
namespace StarChef
{
    public enum NeighbourMenuHudTags
    {
        eSCNeighbourMenuHudHomeControl              = 2077,
		eSCNeighbourMenuHudChefCircleControl		= 10530,
		eSCNeighbourMenuHudMailBoxControl			= 10630,
    }
}
