/*
 * Numbers the upgrade benefit kinds 0 to 5, with 6 for an unknown kind.
 */
namespace StarChef
{
    public enum WorkshopUpgradeBenifitType 
    {
        eFastCookTime = 0,
        eTime = 1,
        eYieldFast = 2,
        eSlots = 3,
        eXPs = 4,
        eCoins = 5,
        eUnknown = 6,
    }
}
