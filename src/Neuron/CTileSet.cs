using System.Collections.Generic;

namespace Neuron
{
	/// <summary>
	/// A tile set of a CTileMap: the GIDs from its first GID on, each tile's properties and
	/// image.
	/// </summary>
	public class CTileSet
	{
		protected string mName;
		protected uint mFirstGID;
		protected CSize mTileSize;
		protected Dictionary<int, Dictionary<string, string>> mTileProperties = new Dictionary<int, Dictionary<string, string>>();
		protected Dictionary<int, string> mTileImages = new Dictionary<int, string>();

		public CTileSet(string inName, uint inFirstGID, CSize inTileSize)
		{
			mName = inName;
			mFirstGID = inFirstGID;
			mTileSize = inTileSize;
		}

		public uint GetFirstGID()
		{
			return mFirstGID;
		}

		public CSize GetTileSize()
		{
			return mTileSize;
		}

		public int GetTileIndexForGID(uint inGID)
		{
			return (int)(inGID - mFirstGID);
		}

		/// <summary>
		/// The tile's properties; an empty set for a tile without any.
		/// </summary>
		public Dictionary<string, string> GetTileProperties(int inTileIndex)
		{
			Dictionary<string, string> properties;
			if (!mTileProperties.TryGetValue(inTileIndex, out properties))
			{
				properties = new Dictionary<string, string>();
				mTileProperties[inTileIndex] = properties;
			}
			return properties;
		}

		public void SetTileImage(int inTileIndex, string inImage)
		{
			mTileImages[inTileIndex] = inImage;
		}

		public string GetTileImage(int inTileIndex)
		{
			string image;
			return mTileImages.TryGetValue(inTileIndex, out image) ? image : null;
		}
	}
}
