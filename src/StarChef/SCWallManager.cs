/*
 * Routes the wall calls for the restaurant, kitchen and garden to the region-indexed methods of
 * the replaceable object manager. Most wrappers pass a region index: 0 for the restaurant, 1 for
 * the kitchen and 2 for the garden. That index is the row of kRegionSubTypes that pairs the
 * region's plain wall sub type with its special wall sub type. The two overrides hand the base
 * class this table and tell it which objects count as walls. The base pattern, special wall and
 * rearrange wrappers take no region and pass the object or its ID straight through.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The walls of the restaurant, kitchen and garden: placing wall patterns and special walls.
	/// </summary>
	public class SCWallManager : SCReplaceableObjectManager
	{
		/// <summary>
		/// Created on the first read of Instance and reused after that.
		/// </summary>
		private static SCWallManager _instance;

		/// <summary>
		/// The row index is the region number the wrappers pass. In each row the plain wall sub
		/// type comes first and the special wall sub type second.
		/// </summary>
		private static readonly uint[][] kRegionSubTypes = new uint[][]
		{
			new uint[] { (uint)SCDecorativeSubTypes.eSCDecorativeTypeWall, (uint)SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall },
			new uint[] { (uint)SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall, (uint)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall },
			new uint[] { (uint)SCDecorativeSubTypes.eSCDecorativeTypeGardenWall, (uint)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall }
		};

		public static SCWallManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCWallManager();
				}
				return _instance;
			}
		}

		protected override uint[][] GetRegionSubTypes()
		{
			return kRegionSubTypes;
		}

		protected override bool IsManagedObject(SCGameObject inObject)
		{
			// Only SCWallObject instances count as walls here; other replaceable objects are not.
			return inObject is SCWallObject;
		}

		public bool ReplaceWallObjectInTileMap(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			// inEntityType is not read; region 0 selects the restaurant row of kRegionSubTypes.
			return ReplaceObjectInTileMap(0, inEntityID);
		}

		public void ReplaceWallBasePattern(SCGameObject inObject)
		{
			// No region index is passed; the object alone goes to the base class.
			ReplaceBasePattern(inObject);
		}

		public bool ReplaceWithSpecialWallObjectInTileMap(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			// Special walls go through the same region 0 call as plain walls, since the row holds
			// both sub types.
			return ReplaceObjectInTileMap(0, inEntityID);
		}

		public void ReplaceWithSpecialWall(SCGameObject inObject)
		{
			ReplaceWithSpecial(inObject);
		}

		public uint GetSelectedObjectIDToRearrange()
		{
			// Selection in region 0; the kitchen and garden versions below pass 1 and 2.
			return GetSelectedObjectIDToRearrange(0);
		}

		/// <summary>The layer (tile region) the callers pass is the one this list already covers.</summary>
		public List<int> GetVisibleBaseObjectListForGIDAndLayer(int inLayer)
		{
			return GetVisibleBaseObjectList(0);
		}

		public bool ReplaceKitchenWallObjectInTileMap(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			// The same as the restaurant version, with region 1, the kitchen row.
			return ReplaceObjectInTileMap(1, inEntityID);
		}

		public void ReplaceKitchenWallBasePattern(SCGameObject inObject)
		{
			ReplaceBasePattern(inObject);
		}

		public bool ReplaceWithSpecialKitchenWallObjectInTileMap(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			return ReplaceObjectInTileMap(1, inEntityID);
		}

		public void ReplaceWithSpecialKitchenWall(SCGameObject inObject)
		{
			ReplaceWithSpecial(inObject);
		}

		public uint GetSelectedKitchenObjectIDToRearrange()
		{
			return GetSelectedObjectIDToRearrange(1);
		}

		/// <summary>The layer (tile region) the callers pass is the one this list already covers.</summary>
		public List<int> GetVisibleKitchenBaseObjectListForGIDAndLayer(int inLayer)
		{
			return GetVisibleBaseObjectList(1);
		}

		public bool ReplaceGardenWallObjectInTileMap(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			// The same as the restaurant version, with region 2, the garden row.
			return ReplaceObjectInTileMap(2, inEntityID);
		}

		public void ReplaceGardenWallBasePattern(SCGameObject inObject)
		{
			ReplaceBasePattern(inObject);
		}

		public bool ReplaceWithSpecialGardenWallObjectInTileMap(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			return ReplaceObjectInTileMap(2, inEntityID);
		}

		public void ReplaceWithSpecialGardenWall(SCGameObject inObject)
		{
			ReplaceWithSpecial(inObject);
		}

		public uint GetSelectedGardenObjectIDToRearrange()
		{
			return GetSelectedObjectIDToRearrange(2);
		}

		/// <summary>The layer (tile region) the callers pass is the one this list already covers.</summary>
		public List<int> GetVisibleGardenBaseObjectListForGIDAndLayer(int inLayer)
		{
			return GetVisibleBaseObjectList(2);
		}

		public void CheckAndUpdateModifiedWalls()
		{
			// Plain walls and special walls both run this same base check.
			CheckAndUpdateModified();
		}

		public void CheckAndUpdateModifiedSpecialWalls()
		{
			CheckAndUpdateModified();
		}

		public void SelectSpecialWallToRearrange(uint inObjectID)
		{
			// The special wall rearrange wrappers below take an object ID or object and no region
			// index.
			SelectSpecialToRearrange(inObjectID);
		}

		public void RearrangeModeSetSpecialWall(uint inObjectID)
		{
			RearrangeModeSetSpecial(inObjectID);
		}

		public void RearrangeModePlaceSpecialWall()
		{
			RearrangeModePlaceSpecial();
		}

		public void RearrangeModeCancelSpecialWall()
		{
			RearrangeModeCancelSpecial();
		}

		public void RearrangeModeCancelSpecialWallWithObject(SCGameObject inObject)
		{
			RearrangeModeCancelSpecialWithObject(inObject);
		}

		public void RearrangeModeStoreSpecialWall()
		{
			RearrangeModeStoreSpecial();
		}
	}
}
