// Stand-in for the SegTar SDK's EventScreenIdentifier: the screens an event can come from.
namespace SegTar
{
	public enum EventScreenIdentifier
	{
		EVSC_PopUpFbOGDishAdded = 1,
		EVSC_PopUpFbOGNewRecipe,
		EVSC_PopUpFbOGExploredCuisine,
		EVSC_PopUpFbOGNewDecorUnlocked,
		EVSC_PopUpFbOGNewApplianceUnlocked,
		EVSC_PopUpFbOGLevelUp,
		EVSC_PopUpFbOGChefPromotion
	}
}
