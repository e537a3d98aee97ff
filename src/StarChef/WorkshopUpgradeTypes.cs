/*
 * Upgrade categories count up implicitly: appliance is 0, others is 1 and unknown is 2.
 */
namespace StarChef
{
    public enum WorkshopUpgradeTypes
    {
        eAppliance = 0,
        eOthers,
        eUnknown,
    }
}
