/*
 * Extends SCGameEntity with a footprint size, the tile regions the entity may stand on and a cell
 * gap, all filled from JSON. Placement checks read a tile's region index from the TileSpec layer
 * of the current tile map and match it against those regions. IsTileFree also requires the tile to
 * be unlocked and asks the object layer manager whether the spot is free.
 */
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	public class SCTiledGameEntity : SCGameEntity
	{
		/// <summary>
		/// The footprint defaults to 1 by 1 and the cell gap to 0 until JSON supplies dimension and
		/// cell_gap.
		/// </summary>
		private CSize mDimensions;
		private List<SCTileRegions> mPlacementRegions;
		private int mCellGap;

		public SCTiledGameEntity()
		{
			mPlacementRegions = new List<SCTileRegions>();
			mDimensions = CGeometry.CSizeMake(1.0f, 1.0f);
			mCellGap = 0;
		}

		public CSize GetDimension()
		{
			return mDimensions;
		}

		public bool CanPlaceInRegion(SCTileRegions inRegion)
		{
			return mPlacementRegions.Contains(inRegion);
		}

		/// <summary>
		/// A null argument leaves every field at its constructor default and skips the base call
		/// too.
		/// </summary>
		public override void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			if (inJsonValue != null)
			{
				base.InitFromJSON(inJsonValue);

				if (inJsonValue.ContainsKey("dimension"))
				{
					string dimStr = inJsonValue["dimension"] as string;
					mDimensions = CGeometry.CSizeFromString(dimStr);
				}

				if (inJsonValue.ContainsKey("placement_regions"))
				{
					List<object> regions = inJsonValue["placement_regions"] as List<object>;
					// Regions are appended, not replaced, so a second call adds duplicates; each
					// JSON number is cast straight to SCTileRegions.
					for (int i = 0; i < regions.Count; i++)
					{
						mPlacementRegions.Add((SCTileRegions)Convert.ToInt32(regions[i]));
					}
				}

				if (inJsonValue.ContainsKey("cell_gap"))
				{
					mCellGap = Convert.ToInt32(inJsonValue["cell_gap"]);
				}
			}
		}

		/// <summary>
		/// Returns false without touching either out value when the tile is locked. On an unlocked
		/// tile whose region is negative or not in the placement list, it writes that region to
		/// outMarkedRegion and returns false. Otherwise the result comes from the object layer
		/// manager, which may fill outBlockingObjectId.
		/// </summary>
		public virtual bool IsTileFree(CPoint inTileCoord, int inLayer, int inRegion, ref SCTileRegions outMarkedRegion, ref int outBlockingObjectId, bool inShouldCheckSpecial = false)
		{
			SCTileMapScene tileScene = SCGameObjectManager.Instance.GetTileMapScene();
			CTileMap tileMap = tileScene.GetTileMapInfo();

			SCTileRegions tileRegion = (SCTileRegions)tileMap.GetTileIndexForTileCoord(inTileCoord, SCGameHeader.kTileSpecLayerName);
			List<SCTileRegions> placeRegions = GetPlacementRegions();
			bool hasRegion = false;

			// is tile coord unlocked or not
			if(SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(inTileCoord))
			{
				if((int)tileRegion >= 0)
				{
					for (int i = 0; i < placeRegions.Count; i++)
					{
						if (placeRegions[i] == tileRegion)
						{
							hasRegion = true;
							break;
						}
					}
				}

				if (hasRegion == true)
				{
					hasRegion = SCObjectLayerManager.Instance.CanPlaceObjectAtLocation(inTileCoord, (SCGameObjectLayer)inLayer, (uint)inRegion, ref outBlockingObjectId, inShouldCheckSpecial);
				}
				else
				{
					outMarkedRegion = tileRegion;
				}
			}

			return hasRegion;
		}

		public bool IsAllowedRegion(CPoint inTileCoord)
		{
			SCTileMapScene tileScene = SCGameObjectManager.Instance.GetTileMapScene();
			CTileMap tileMap = tileScene.GetTileMapInfo();

			SCTileRegions tileRegion = (SCTileRegions)tileMap.GetTileIndexForTileCoord(inTileCoord, SCGameHeader.kTileSpecLayerName);
			List<SCTileRegions> placeRegions = GetPlacementRegions();
			bool hasRegion = false;

			if ((int)tileRegion >= 0)
			{
				for (int i = 0; i < placeRegions.Count; i++)
				{
					if (placeRegions[i] == tileRegion)
					{
						hasRegion = true;
						break;
					}
				}
			}

			return hasRegion;
		}

		public List<SCTileRegions> GetPlacementRegions()
		{
			return mPlacementRegions;
		}

		public int GetCellGap()
		{
			return mCellGap;
		}
	}
}
