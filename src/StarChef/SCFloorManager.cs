/*
 * Adapts the shared replaceable-object machinery of SCReplaceableObjectManager to the floors of
 * three regions: the restaurant (row 0), the kitchen (row 1) and the garden (row 2) of
 * kRegionSubTypes. The base class reads each row's floor and special floor sub types through
 * GetRegionSubTypes and accepts only SCFloorObject instances through IsManagedObject. The public
 * methods are thin per-region wrappers that pass the row index on to the base methods.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The floors of the restaurant, kitchen and garden: placing floor patterns and special floors.
	/// </summary>
	public class SCFloorManager : SCReplaceableObjectManager
	{
		private static SCFloorManager _instance;

		/// <summary>
		/// The row index is the region number the wrappers pass. Each row pairs the plain floor sub
		/// type with the special floor sub type of that region, so adding a region means adding a
		/// row and a matching set of wrappers with its index.
		/// </summary>
		private static readonly uint[][] kRegionSubTypes = new uint[][]
		{
			new uint[] { (uint)SCDecorativeSubTypes.eSCDecorativeTypeFloor, (uint)SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor },
			new uint[] { (uint)SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor, (uint)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor },
			new uint[] { (uint)SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor, (uint)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor }
		};

		/// <summary>
		/// Created on first access; every later access returns the same object.
		/// </summary>
		public static SCFloorManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCFloorManager();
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
			return inObject is SCFloorObject;
		}

		/// <summary>
		/// The entity type argument is not used, because the region comes from the method, here row
		/// 0. The plain and special variants of a region make the same base call with the same id.
		/// </summary>
		public bool ReplaceFloorObjectInTileMap(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			return ReplaceObjectInTileMap(0, inEntityID);
		}

		/// <summary>
		/// Base pattern and special floor replacement pass only the object, so the restaurant,
		/// kitchen and garden variants of each behave the same.
		/// </summary>
		public void ReplaceFloorBasePattern(SCGameObject inObject)
		{
			ReplaceBasePattern(inObject);
		}

		public bool ReplaceWithSpecialFloorObjectInTileMap(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			return ReplaceObjectInTileMap(0, inEntityID);
		}

		public void ReplaceWithSpecialFloor(SCGameObject inObject)
		{
			ReplaceWithSpecial(inObject);
		}

		public uint GetSelectedObjectIDToRearrange()
		{
			return GetSelectedObjectIDToRearrange(0);
		}

		public List<int> GetVisibleBaseObjectListForGIDAndLayer(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			return GetVisibleBaseObjectList(0);
		}

		public bool ReplaceKitchenFloorObjectInTileMap(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			return ReplaceObjectInTileMap(1, inEntityID);
		}

		public void ReplaceKitchenFloorBasePattern(SCGameObject inObject)
		{
			ReplaceBasePattern(inObject);
		}

		public bool ReplaceWithSpecialKitchenFloorObjectInTileMap(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			return ReplaceObjectInTileMap(1, inEntityID);
		}

		public void ReplaceWithSpecialKitchenFloor(SCGameObject inObject)
		{
			ReplaceWithSpecial(inObject);
		}

		public uint GetSelectedKitchenObjectIDToRearrange()
		{
			return GetSelectedObjectIDToRearrange(1);
		}

		public List<int> GetVisibleKitchenBaseObjectListForGIDAndLayer(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			return GetVisibleBaseObjectList(1);
		}

		public bool ReplaceGardenFloorObjectInTileMap(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			return ReplaceObjectInTileMap(2, inEntityID);
		}

		public void ReplaceGardenFloorBasePattern(SCGameObject inObject)
		{
			ReplaceBasePattern(inObject);
		}

		public bool ReplaceWithSpecialGardenFloorObjectInTileMap(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			return ReplaceObjectInTileMap(2, inEntityID);
		}

		public void ReplaceWithSpecialGardenFloor(SCGameObject inObject)
		{
			ReplaceWithSpecial(inObject);
		}

		public uint GetSelectedGardenObjectIDToRearrange()
		{
			return GetSelectedObjectIDToRearrange(2);
		}

		public List<int> GetVisibleGardenBaseObjectListForGIDAndLayer(SCGameEntityTypes inEntityType, uint inEntityID)
		{
			return GetVisibleBaseObjectList(2);
		}

		/// <summary>
		/// This and CheckAndUpdateModifiedSpecialFloors run the same base check; neither narrows it
		/// to one kind of floor.
		/// </summary>
		public void CheckAndUpdateModifiedFloors()
		{
			CheckAndUpdateModified();
		}

		public void CheckAndUpdateModifiedSpecialFloors()
		{
			CheckAndUpdateModified();
		}

		public void SelectSpecialFloorToRearrange(uint inObjectID)
		{
			SelectSpecialToRearrange(inObjectID);
		}

		public void RearrangeModeSetSpecialFloor(uint inObjectID)
		{
			RearrangeModeSetSpecial(inObjectID);
		}

		public void RearrangeModePlaceSpecialFloor()
		{
			RearrangeModePlaceSpecial();
		}

		public void RearrangeModeCancelSpecialFloor()
		{
			RearrangeModeCancelSpecial();
		}

		public void RearrangeModeCancelSpecialFloorWithObject(SCGameObject inObject)
		{
			RearrangeModeCancelSpecialWithObject(inObject);
		}

		public void RearrangeModeStoreSpecialFloor()
		{
			RearrangeModeStoreSpecial();
		}
	}
}
