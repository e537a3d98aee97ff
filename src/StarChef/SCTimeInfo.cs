/*
 * Pairs a level number with an equivalent factor, as a copyable value.
 */
using UnityEngine;

namespace StarChef
{
	public struct SCTimeInfo
	{
		public int	mLevelNumber;
		public int	mEquivalentFactor;
	}
}
