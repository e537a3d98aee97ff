using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// An isometric tile map read from a Tiled JSON file: its size in tiles, the tile size, its
	/// tile layers and tile sets. Tile (column, row) has its centre at
	/// ((column - row) * tileWidth / 2 + height * tileWidth / 2, (column + row + 1) * tileHeight / 2),
	/// times the map scale.
	/// </summary>
	public class CTileMap
	{
		protected int mMapWidth;
		protected int mMapHeight;
		protected float mTileWidth;
		protected float mTileHeight;
		protected float mTileObjectHeight;
		protected float mMapScale = 1.0f;
		protected List<string> mLayerNames = new List<string>();
		protected Dictionary<string, CTileMapLayer> mLayers = new Dictionary<string, CTileMapLayer>();
		protected List<CTileSet> mTileSets = new List<CTileSet>();
		protected Dictionary<string, CRenderElement> mLayerElements = new Dictionary<string, CRenderElement>();

		/// <summary>
		/// Reads a Tiled JSON map ("width", "height", "tilewidth", "tileheight", "layers" of
		/// type "tilelayer" with "data", "tilesets" with "firstgid" and tile "properties" and
		/// "image"); null when it cannot be read.
		/// </summary>
		public static CTileMap FromJson(string inJson)
		{
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(inJson))
				{
					JsonElement root = doc.RootElement;
					CTileMap map = new CTileMap();
					map.mMapWidth = root.GetProperty("width").GetInt32();
					map.mMapHeight = root.GetProperty("height").GetInt32();
					map.mTileWidth = (float)root.GetProperty("tilewidth").GetDouble();
					map.mTileHeight = (float)root.GetProperty("tileheight").GetDouble();
					JsonElement value;
					if (root.TryGetProperty("tilesets", out value))
					{
						foreach (JsonElement set in value.EnumerateArray())
						{
							map.ReadTileSet(set);
						}
					}
					if (root.TryGetProperty("layers", out value))
					{
						foreach (JsonElement layer in value.EnumerateArray())
						{
							map.ReadLayer(layer);
						}
					}
					return map;
				}
			}
			catch (System.Exception e)
			{
				DebugLog.Log("CTileMap: unreadable map: " + e.Message);
				return null;
			}
		}

		private void ReadTileSet(JsonElement inSet)
		{
			JsonElement value;
			string name = inSet.TryGetProperty("name", out value) ? value.GetString() : string.Empty;
			float width = inSet.TryGetProperty("tilewidth", out value) ? (float)value.GetDouble() : mTileWidth;
			float height = inSet.TryGetProperty("tileheight", out value) ? (float)value.GetDouble() : mTileHeight;
			CTileSet tileSet = new CTileSet(name, (uint)inSet.GetProperty("firstgid").GetInt32(), CGeometry.CSizeMake(width, height));
			mTileObjectHeight = System.Math.Max(mTileObjectHeight, height);
			if (inSet.TryGetProperty("tiles", out value))
			{
				foreach (JsonElement tile in value.EnumerateArray())
				{
					int index = tile.GetProperty("id").GetInt32();
					JsonElement part;
					if (tile.TryGetProperty("image", out part))
					{
						tileSet.SetTileImage(index, part.GetString());
					}
					if (tile.TryGetProperty("properties", out part))
					{
						Dictionary<string, string> properties = tileSet.GetTileProperties(index);
						foreach (JsonElement property in part.EnumerateArray())
						{
							JsonElement propertyValue = property.GetProperty("value");
							properties[property.GetProperty("name").GetString()] = propertyValue.ValueKind == JsonValueKind.String ? propertyValue.GetString() : propertyValue.GetRawText();
						}
					}
				}
			}
			mTileSets.Add(tileSet);
			mTileSets.Sort((a, b) => a.GetFirstGID().CompareTo(b.GetFirstGID()));
		}

		private void ReadLayer(JsonElement inLayer)
		{
			JsonElement value;
			if (inLayer.TryGetProperty("type", out value) && value.GetString() != "tilelayer")
			{
				return;
			}
			string name = inLayer.GetProperty("name").GetString();
			int width = inLayer.TryGetProperty("width", out value) ? value.GetInt32() : mMapWidth;
			int height = inLayer.TryGetProperty("height", out value) ? value.GetInt32() : mMapHeight;
			float x = inLayer.TryGetProperty("x", out value) ? (float)value.GetDouble() : 0;
			float y = inLayer.TryGetProperty("y", out value) ? (float)value.GetDouble() : 0;
			bool visible = !inLayer.TryGetProperty("visible", out value) || value.GetBoolean();
			CTileMapLayer layer = new CTileMapLayer(name, CGeometry.CPointMake(x, y), CGeometry.CSizeMake(width, height), visible);
			if (inLayer.TryGetProperty("data", out value))
			{
				int index = 0;
				foreach (JsonElement gid in value.EnumerateArray())
				{
					layer.SetGIDAtDataIndex(index++, (uint)gid.GetInt64());
				}
			}
			mLayerNames.Add(name);
			mLayers[name] = layer;
		}

		public int GetMapWidth()
		{
			return mMapWidth;
		}

		public int GetMapHeight()
		{
			return mMapHeight;
		}

		public float GetMapTileWidth()
		{
			return mTileWidth;
		}

		public float GetMapTileHeight()
		{
			return mTileHeight;
		}

		/// <summary>
		/// The height of the tallest tile image of the tile sets.
		/// </summary>
		public float GetTileObjectHeight()
		{
			return mTileObjectHeight;
		}

		public void SetMapScale(float inScale)
		{
			mMapScale = inScale;
		}

		public List<string> GetLayerNames()
		{
			return new List<string>(mLayerNames);
		}

		public CTileMapLayer GetMapLayerByName(string inName)
		{
			CTileMapLayer layer;
			return inName != null && mLayers.TryGetValue(inName, out layer) ? layer : null;
		}

		/// <summary>
		/// The tile set holding inGID: the one with the highest first GID not above it.
		/// </summary>
		public CTileSet GetTileSetForGID(uint inGID)
		{
			CTileSet found = null;
			for (int i = 0; i < mTileSets.Count; i++)
			{
				if (mTileSets[i].GetFirstGID() <= inGID)
				{
					found = mTileSets[i];
				}
			}
			return found;
		}

		public CTileSet GetTileSetForTileCoord(CPoint inTileCoord, string inLayerName)
		{
			uint gid = GIDAt(inTileCoord, inLayerName);
			return gid > 0 ? GetTileSetForGID(gid) : null;
		}

		/// <summary>
		/// The index within its tile set of the tile at inTileCoord in the layer; -1 for none.
		/// </summary>
		public int GetTileIndexForTileCoord(CPoint inTileCoord, string inLayerName)
		{
			uint gid = GIDAt(inTileCoord, inLayerName);
			CTileSet tileSet = gid > 0 ? GetTileSetForGID(gid) : null;
			return tileSet != null ? tileSet.GetTileIndexForGID(gid) : -1;
		}

		/// <summary>
		/// Gives the properties of the tile at inTileCoord in the layer; false when there is no
		/// tile there.
		/// </summary>
		public bool GetTilePropertiesForTileCoord(CPoint inTileCoord, string inLayerName, ref Dictionary<string, string> outProperties)
		{
			uint gid = GIDAt(inTileCoord, inLayerName);
			CTileSet tileSet = gid > 0 ? GetTileSetForGID(gid) : null;
			if (tileSet == null)
			{
				return false;
			}
			outProperties = tileSet.GetTileProperties(tileSet.GetTileIndexForGID(gid));
			return true;
		}

		private uint GIDAt(CPoint inTileCoord, string inLayerName)
		{
			CTileMapLayer layer = GetMapLayerByName(inLayerName);
			return layer != null ? layer.GetGIDAtTileCoord(inTileCoord) : 0;
		}

		public CPoint PositionForTileCoord(CPoint inTileCoord)
		{
			float x = (inTileCoord.x - inTileCoord.y) * mTileWidth * 0.5f + mMapHeight * mTileWidth * 0.5f;
			float y = (inTileCoord.x + inTileCoord.y + 1) * mTileHeight * 0.5f;
			return CGeometry.CPointMake(x * mMapScale, y * mMapScale);
		}

		/// <summary>
		/// The tile whose centre is nearest to inPosition (the inverse of PositionForTileCoord). A
		/// point as near to several, such as the bottom corner of a tile where a placed object
		/// stands, goes to the tile above it.
		/// </summary>
		public CPoint TileCoordForPosition(CPoint inPosition)
		{
			float dx = (inPosition.x / mMapScale - mMapHeight * mTileWidth * 0.5f) / (mTileWidth * 0.5f);
			float dy = inPosition.y / mMapScale / (mTileHeight * 0.5f) - 1;
			return CGeometry.CPointMake((float)System.Math.Ceiling((dy + dx) * 0.5f - 0.5f), (float)System.Math.Ceiling((dy - dx) * 0.5f - 0.5f));
		}

		/// <summary>
		/// The size on screen of something covering inTileSize tiles (columns by rows).
		/// </summary>
		public CSize GetSizeForTileSize(CSize inTileSize)
		{
			return CGeometry.CSizeMake((inTileSize.width + inTileSize.height) * mTileWidth * 0.5f * mMapScale,
				(inTileSize.width + inTileSize.height) * mTileHeight * 0.5f * mMapScale);
		}

		public CSize GetRectSizeForTileSize(CSize inTileSize)
		{
			return GetSizeForTileSize(inTileSize);
		}

		public void MapRenderElementForLayer(CTileMapLayer inLayer, CRenderElement inElement)
		{
			mLayerElements[inLayer.GetLayerName()] = inElement;
		}

		public CRenderElement GetTileMapLayerRenderElement(string inLayerName)
		{
			CRenderElement element;
			return mLayerElements.TryGetValue(inLayerName, out element) ? element : null;
		}

		public void ClearLayerMapToRenderElement()
		{
			mLayerElements.Clear();
		}

		/// <summary>
		/// Places inElement on the tile (inX, inY) of the layer, sized and drawn as tile inGID,
		/// its bottom centred on the tile's centre, and names it inName when one is given.
		/// </summary>
		public void PrepareRenderElement(CRenderElement inElement, CTileMapLayer inLayer, uint inGID, int inX, int inY, string inName)
		{
			CTileSet tileSet = GetTileSetForGID(inGID);
			CSize size = tileSet != null ? tileSet.GetTileSize() : CGeometry.CSizeMake(mTileWidth, mTileHeight);
			CPoint center = PositionForTileCoord(CGeometry.CPointMake(inX, inY));
			CPoint origin = inLayer != null ? inLayer.GetLayerOrigin() : CGeometry.CPointZero;
			inElement.SetFrame(CGeometry.CRectMake(center.x - origin.x - size.width * 0.5f, center.y - origin.y - size.height + mTileHeight * 0.5f, size.width, size.height), false);
			string image = tileSet != null ? tileSet.GetTileImage(tileSet.GetTileIndexForGID(inGID)) : null;
			if (!string.IsNullOrEmpty(image))
			{
				inElement.SetGraphics(new List<string> { image });
			}
			if (!string.IsNullOrEmpty(inName))
			{
				inElement.SetName(inName);
			}
		}
	}
}
