/*
 * Numbers the two workshop tabs 0 and 1, with 2 for an unknown tab.
 */
namespace StarChef
{
	public enum WorkshopUITabNames
	{
		eWorkshopUITabAppliance = 0,
		eWorkshopUITabOther = 1,
		eWorkshopUITabUnKnown = 2,
	}
}
