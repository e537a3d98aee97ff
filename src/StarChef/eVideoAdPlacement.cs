/*
 * Where a video ad is offered: nowhere, terrain or store.
 */
namespace StarChef
{
	internal enum eVideoAdPlacement
	{
		eVideoAdPlacementNone,
		eVideoAdPlacementTerrain,
		eVideoAdPlacementStore
	}
}
