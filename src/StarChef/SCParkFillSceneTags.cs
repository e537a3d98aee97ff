/*
 * Park-fill scene tags; eSCParkFillSceneParticleBurstAnim takes 9156, between ParkingSlot (9155)
 * and CompleteTick (9157).
 */
namespace StarChef
{
	public enum SCParkFillSceneTags
	{
		eSCParkFillSceneParkingSlotDisabled = 4688,
		eSCParkFillSceneRibbonBlastAnim = 9159,
		eSCParkFillSceneParkingSlot = 9155,
		eSCParkFillSceneParticleBurstAnim,
		eSCParkFillSceneParkingLoaderBG = 9158,
		eSCParkFillSceneParkingLoader = 9160,
		eSCParkFillSceneCompleteTick = 9157,
		eSCParkFillSceneCompleteAnim = 9213,
		eSCParkFillSceneBenefitText = 11172
	}
}
