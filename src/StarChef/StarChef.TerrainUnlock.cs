/*
 * Internal tags for terrain unlock animations; the ribbon cut is implicitly 20552.
 */
namespace StarChef
{
	internal enum TerrainUnlock
	{
		eTerrainUnlockAnimationElement = 20551,
		eTerrainUnlockRibbonCutAnim
	}
}
