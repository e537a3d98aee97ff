using System.Collections.Generic;
using StarChef;

namespace Neuron
{
	/// <summary>
	/// Finds a shortest walk for a character over the tiles of the current tile map, one tile
	/// at a time in the four tile directions. With blocking on, only tiles free for the
	/// character's layer and region may be walked (the destination always may).
	/// </summary>
	public class CShortestPathFinder
	{
		private static readonly int[] kStepX = { 1, -1, 0, 0 };
		private static readonly int[] kStepY = { 0, 0, 1, -1 };

		private bool mShouldBlock;

		public CShortestPathFinder(bool inShouldBlock)
		{
			mShouldBlock = inShouldBlock;
		}

		/// <summary>
		/// The tiles to walk, from the one after the character's tile to inDestination; empty
		/// when there is no way there.
		/// </summary>
		public List<CPoint> GetPathBetweenTilesForCharacter(SCCharacterObject inCharacter, CPoint inDestination)
		{
			List<CPoint> path = new List<CPoint>();
			SCTileMapScene tileMapScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();
			CTileMap map = tileMapScene.GetTileMapInfo();
			SCTiledGameEntity entity = (SCTiledGameEntity)inCharacter.GetGameEntityRef();
			int layer = (int)SCGameEntityManager.Instance.GetEntityLayer(entity.GetEntityType(), (int)entity.GetEntitySubType());
			int region = (int)SCGameEntityManager.Instance.GetEntityRegion(entity.GetEntityType(), (int)entity.GetEntitySubType());

			CPoint start = inCharacter.GetTilePosition();
			int width = map.GetMapWidth();
			int height = map.GetMapHeight();
			int startIndex = (int)start.y * width + (int)start.x;
			int endIndex = (int)inDestination.y * width + (int)inDestination.x;
			Dictionary<int, int> cameFrom = new Dictionary<int, int>();
			Queue<int> open = new Queue<int>();
			cameFrom[startIndex] = -1;
			open.Enqueue(startIndex);
			while (open.Count > 0 && !cameFrom.ContainsKey(endIndex))
			{
				int current = open.Dequeue();
				for (int i = 0; i < 4; i++)
				{
					int x = current % width + kStepX[i];
					int y = current / width + kStepY[i];
					int next = y * width + x;
					if (x < 0 || y < 0 || x >= width || y >= height || cameFrom.ContainsKey(next))
					{
						continue;
					}
					if (mShouldBlock && next != endIndex)
					{
						SCTileRegions regionType = SCTileRegions.eSCTileDefault;
						int blockingId = -1;
						if (!entity.IsTileFree(CGeometry.CPointMake(x, y), layer, region, ref regionType, ref blockingId, false))
						{
							continue;
						}
					}
					cameFrom[next] = current;
					open.Enqueue(next);
				}
			}
			if (cameFrom.ContainsKey(endIndex) && endIndex != startIndex)
			{
				for (int step = endIndex; step != startIndex; step = cameFrom[step])
				{
					path.Insert(0, CGeometry.CPointMake(step % width, step / width));
				}
			}
			return path;
		}
	}
}
