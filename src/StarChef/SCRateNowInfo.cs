/*
 * Plain data holder for a level number, level interval and goodies count.
 */
using UnityEngine;

namespace StarChef
{
	public class SCRateNowInfo
	{
		public int mLevelNumber;
		public int mLevelInterval;
		public int mGoodiesCredited;
	}
}
