/*
 * String constants naming tile map layers and UI layers, kept in one class so callers look layers
 * up by a shared name; SCTiledGameEntity uses kTileSpecLayerName to read each tile's region index.
 */
using Neuron;

namespace StarChef
{
	// Summary : Static const values for various tasks
	public class SCGameHeader
	{
		/// <summary>
		/// These are const, so their values are copied into each compiled caller; changing one
		/// means rebuilding every assembly that uses it.
		/// </summary>
		public const string kNavigationLayerName = "Navigation";
		public const string kObjectWallColoringLayerName = "WallColoring";
		public const string kObjectFloorColoringLayerName = "FloorColoring";
		/// <summary>
		/// Read by the placement checks in SCTiledGameEntity; the tile index found on this layer is
		/// cast to SCTileRegions, and negative values count as no region.
		/// </summary>
		public const string kTileSpecLayerName = "TileSpec";
		public const string kUnlockLevelLayerName = "LevelUnlocking";
		public const string kGardenTerrainLayerName = "GardenTerrain";
		/// <summary>
		/// Holds the same string as kGroundLayerName below, but the two are separate constants, so
		/// editing one leaves the other unchanged.
		/// </summary>
		public const string kFirstCellPropertiesKey = "Ground";
		public const string kObjectPlacementLayerName = "Objects";
		public const string kTilePlacementLayerName = "ObjectBase";
		public const string kGroundLayerName = "Ground";
		public const string kGroundBaseLayerName = "GroundBase";
		public const string kLayerNameMainUILevel = "MainUILevel";
		public const string kLayerNameBottomMenu = "BottomMenu";
		public const string kLayerNameBelowStoreScenes = "BelowStoreScenes";
		public const string kLayerNameStoreScenes = "StoreScenes";
		public const string kLayerNameBelowTopMenu = "BelowTopMenu";
		public const string kLayerNameTopMenu = "TopMenu";
		public const string kLayerNameAboveTopMenu = "AboveTopMenu";
		// Navigation to collection view top menu
		public const string kLayerNameCollectionUI = "CollectionUI";
		public const string kLayerNameFBNativeAdDialog = "FBNativeAdDialog";

		// Layers in front of most things
		public const string kLayerNameDefaultUIDialog = "DefaultUIDialog";
		public const string kLayerNameChildUIDialog = "ChildUIDialog";
		public const string kLayerNameTutorialDialog = "TutorialDialog";
		public const string kLayerNameInAppScene = "InAppScene";
		public const string kLayerNameAboutScene = "AboutScene";
		public const string kLayerNameInMaskElement = "InMaskElement";

		// Navigation to collection view animations
		public const string kLayerNameCollectionAnim = "CollectionAnim";
		public const string kLayerNameCollectionAnimTop = "CollectionAnimTop";
		// Layers in front of all ui elements
		public const string kLayerNameAnimationElement = "AnimationElement";
		public const string kHudLayerName = "Hud";
		public const string kLoadingLayerName = "Loading";
		public const string kCharacterLayerName = "Character";
	}
}
