using System.Collections.Generic;

namespace Neuron
{
	/// <summary>
	/// Loads tile maps (Tiled JSON files under the game's data) once and keeps them by path.
	/// </summary>
	public class CTileMapManager
	{
		private static CTileMapManager _instance = null;

		private Dictionary<string, CTileMap> mTileMaps = new Dictionary<string, CTileMap>();

		public static CTileMapManager Instance()
		{
			if (_instance == null)
			{
				_instance = new CTileMapManager();
			}
			return _instance;
		}

		/// <summary>
		/// The map read from inPath, or null when the file is missing or unreadable.
		/// </summary>
		public CTileMap LoadTileMapFromFile(string inPath)
		{
			CTileMap map;
			if (!mTileMaps.TryGetValue(inPath, out map))
			{
				string content = CFileManager.GetFileContent(CPathUtilities.GetEffectivePathForPath(inPath), false);
				map = content.Length > 0 ? CTileMap.FromJson(content) : null;
				if (map != null)
				{
					mTileMaps[inPath] = map;
				}
			}
			return map;
		}
	}
}
