/*
 * Numbers workshop controls from 0 for none up to 6 for the list item speed-up, each one apart.
 */
namespace StarChef
{
	public enum WorkshopUIControlIds
	{
		eWorkshopUIControlIdNone = 0,
		eWorkshopUIControlIdTab = 1,
		eWorkshopUIControlIdClose = 2,
		eWorkshopUIControlIdListItem = 3,
		eWorkshopUIControlIdFlipCard = 4,
		eWorkshopUIControlIdListItemUpgrade = 5,
		eWorkshopUIControlIdListItemSpeedUp = 6,
	}
}
