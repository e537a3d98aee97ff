using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Keeps which object occupies each tile on each layer of the map. A tile of a layer holds one
	/// object for each placement region; an object covers the tiles of its footprint, counted back
	/// from its tile position (x - w, y - h) as SCGameObject checks them. Objects on a tile are
	/// looked up by their entity type.
	/// </summary>
	public class SCObjectLayerManager
	{
		private struct SCLayerCell
		{
			public SCGameObjectLayer mLayer;
			public uint mRegion;
			public int mX;
			public int mY;
		}

		private static SCObjectLayerManager _instance;

		private Dictionary<SCLayerCell, int> mCells = new Dictionary<SCLayerCell, int>();
		private Dictionary<SCLayerCell, List<int>> mTileObjects = new Dictionary<SCLayerCell, List<int>>();
		private Dictionary<int, List<SCLayerCell>> mObjectCells = new Dictionary<int, List<SCLayerCell>>();

		public static SCObjectLayerManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCObjectLayerManager();
				}
				return _instance;
			}
		}

		public void DeleteInstance()
		{
			_instance = null;
		}

		private static SCLayerCell MakeCell(CPoint inTileCoord, SCGameObjectLayer inLayer, uint inRegion)
		{
			SCLayerCell cell = new SCLayerCell();
			cell.mLayer = inLayer;
			cell.mRegion = inRegion;
			cell.mX = (int)inTileCoord.x;
			cell.mY = (int)inTileCoord.y;
			return cell;
		}

		public void AttachObjectToLayer(SCGameObject inGameObject)
		{
			SCTiledGameEntity entity = inGameObject.GetGameEntityRef() as SCTiledGameEntity;
			if (entity == null)
			{
				return;
			}
			int objectID = (int)inGameObject.GetObjectID();
			DetachObjectFomLayer((uint)objectID);
			SCGameObjectLayer layer = SCGameEntityManager.Instance.GetEntityLayer(entity.GetEntityType(), (int)entity.GetEntitySubType());
			uint region = SCGameEntityManager.Instance.GetEntityRegion(entity.GetEntityType(), (int)entity.GetEntitySubType());
			CPoint tilePos = inGameObject.GetTilePosition();
			CSize dimension = entity.GetDimension();
			List<SCLayerCell> cells = new List<SCLayerCell>();
			for (int w = 0; w < (int)dimension.width; w++)
			{
				for (int h = 0; h < (int)dimension.height; h++)
				{
					SCLayerCell cell = MakeCell(CGeometry.CPointMake(tilePos.x - w, tilePos.y - h), layer, region);
					mCells[cell] = objectID;
					cells.Add(cell);
					SCLayerCell tile = cell;
					tile.mRegion = 0;
					List<int> tileObjects;
					if (!mTileObjects.TryGetValue(tile, out tileObjects))
					{
						tileObjects = new List<int>();
						mTileObjects[tile] = tileObjects;
					}
					tileObjects.Add(objectID);
				}
			}
			mObjectCells[objectID] = cells;
		}

		public void DetachObjectFomLayer(uint inObjectID)
		{
			List<SCLayerCell> cells;
			if (mObjectCells.TryGetValue((int)inObjectID, out cells))
			{
				foreach (SCLayerCell cell in cells)
				{
					int occupant;
					if (mCells.TryGetValue(cell, out occupant) && occupant == (int)inObjectID)
					{
						mCells.Remove(cell);
					}
					SCLayerCell tile = cell;
					tile.mRegion = 0;
					List<int> tileObjects;
					if (mTileObjects.TryGetValue(tile, out tileObjects))
					{
						tileObjects.Remove((int)inObjectID);
					}
				}
				mObjectCells.Remove((int)inObjectID);
			}
		}

		private int GetObjectIdForRegion(CPoint inTileCoord, SCGameObjectLayer inLayer, uint inRegion)
		{
			int objectID;
			return mCells.TryGetValue(MakeCell(inTileCoord, inLayer, inRegion), out objectID) ? objectID : -1;
		}

		/// <summary>The object of entity type inEntityType on the tile of that layer, or -1.</summary>
		public int GetObjectIdForCoordinate(CPoint inTileCoord, SCGameObjectLayer inLayer, uint inEntityType)
		{
			List<int> tileObjects;
			if (mTileObjects.TryGetValue(MakeCell(inTileCoord, inLayer, 0), out tileObjects))
			{
				foreach (int objectID in tileObjects)
				{
					SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)objectID);
					if (gameObject != null && gameObject.GetGameEntityRef() != null && (uint)gameObject.GetGameEntityRef().GetEntityType() == inEntityType)
					{
						return objectID;
					}
				}
			}
			return -1;
		}

		/// <summary>The first object of any region on the tile of that layer, or -1.</summary>
		private int GetObjectIdForTile(CPoint inTileCoord, SCGameObjectLayer inLayer)
		{
			List<int> tileObjects;
			return mTileObjects.TryGetValue(MakeCell(inTileCoord, inLayer, 0), out tileObjects) && tileObjects.Count > 0 ? tileObjects[0] : -1;
		}

		/// <summary>
		/// A tile is free when no object holds it on that layer, whatever the placement region of
		/// either; with inShouldCheckSpecial the special layer must be free too. outBlockingObjectId
		/// gets the object in the way.
		/// </summary>
		public bool CanPlaceObjectAtLocation(CPoint inTileCoord, SCGameObjectLayer inLayer, uint inRegion, ref int outBlockingObjectId, bool inShouldCheckSpecial)
		{
			int objectID = GetObjectIdForTile(inTileCoord, inLayer);
			if (objectID < 0 && inShouldCheckSpecial)
			{
				objectID = GetObjectIdForTile(inTileCoord, SCGameObjectLayer.eGameObjectLayerSpecial);
			}
			if (objectID >= 0)
			{
				outBlockingObjectId = objectID;
				return false;
			}
			return true;
		}

		/// <summary>An object can replace another only where one lies on that layer and region.</summary>
		public bool CanReplaceObjectAtLocation(CPoint inTileCoord, SCGameObjectLayer inLayer, uint inRegion)
		{
			return GetObjectIdForRegion(inTileCoord, inLayer, inRegion) >= 0;
		}

		/// <summary>The objects of every layer on the footprint of inDimension at inTileCoord.</summary>
		public List<int> GetObjectIDListAtLocation(CPoint inTileCoord, CSize inDimension)
		{
			List<int> result = new List<int>();
			foreach (KeyValuePair<SCLayerCell, int> cell in mCells)
			{
				int dx = (int)inTileCoord.x - cell.Key.mX;
				int dy = (int)inTileCoord.y - cell.Key.mY;
				if (dx >= 0 && dx < (int)inDimension.width && dy >= 0 && dy < (int)inDimension.height && !result.Contains(cell.Value))
				{
					result.Add(cell.Value);
				}
			}
			return result;
		}
	}
}
