using System.Collections.Generic;

namespace Neuron
{
	/// <summary>
	/// A tile layer of a CTileMap: its name, visibility, origin (pixels), size (tiles) and the
	/// tile ids (GIDs) of its non-empty cells, by data index (row * width + column).
	/// </summary>
	public class CTileMapLayer
	{
		protected string mLayerName;
		protected bool mIsVisible = true;
		protected CPoint mLayerOrigin;
		protected CSize mLayerSize;
		protected Dictionary<int, uint> mTileData = new Dictionary<int, uint>();

		public CTileMapLayer(string inName, CPoint inOrigin, CSize inSize, bool inIsVisible)
		{
			mLayerName = inName;
			mLayerOrigin = inOrigin;
			mLayerSize = inSize;
			mIsVisible = inIsVisible;
		}

		public string GetLayerName()
		{
			return mLayerName;
		}

		public bool IsVisible()
		{
			return mIsVisible;
		}

		public CPoint GetLayerOrigin()
		{
			return mLayerOrigin;
		}

		public CSize GetLayerSize()
		{
			return mLayerSize;
		}

		public Dictionary<int, uint> GetTileData()
		{
			return mTileData;
		}

		public void SetGIDAtDataIndex(int inIndex, uint inGID)
		{
			if (inGID > 0)
			{
				mTileData[inIndex] = inGID;
			}
			else
			{
				mTileData.Remove(inIndex);
			}
		}

		/// <summary>
		/// The tile coordinate (column, row) of a data index.
		/// </summary>
		public CPoint GetTileIndexForDataIndex(int inIndex)
		{
			int width = System.Math.Max(1, (int)mLayerSize.width);
			return CGeometry.CPointMake(inIndex % width, inIndex / width);
		}

		/// <summary>
		/// The GID at a tile coordinate; 0 for an empty cell or a coordinate outside the layer.
		/// </summary>
		public uint GetGIDAtTileCoord(CPoint inTileCoord)
		{
			int x = (int)inTileCoord.x;
			int y = (int)inTileCoord.y;
			if (x < 0 || y < 0 || x >= (int)mLayerSize.width || y >= (int)mLayerSize.height)
			{
				return 0;
			}
			uint gid;
			return mTileData.TryGetValue(y * (int)mLayerSize.width + x, out gid) ? gid : 0;
		}
	}
}
