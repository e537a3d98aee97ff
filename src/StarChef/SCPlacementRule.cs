/*
 * Struct of a Dictionary<int,int> and three ints; copies share the dictionary.
 */
using System.Collections.Generic;

namespace StarChef
{
	public struct SCPlacementRule
	{
		public Dictionary<int, int> mObjectList;

		public int mLimitCount;

		public int mLimitPoint;

		public int mListIndex;
	}
}
