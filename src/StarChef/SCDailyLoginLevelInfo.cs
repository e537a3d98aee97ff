using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Star chef daily login level info.
	/// </summary>
	public struct SCDailyLoginLevelInfo
	{
		/// <summary>
		/// The m level.
		/// </summary>
		public int mLevel;
		
		/// <summary>
		/// The m goodies.
		/// </summary>
		public int mGoodies;
		
		/// <summary>
		/// The m goodies inc.
		/// </summary>
		public int mGoodiesInc;
		
		/// <summary>
		/// The m coins.
		/// </summary>
		public int mCoins;
		
		/// <summary>
		/// The m coins inc.
		/// </summary>
		public int mCoinsInc;

		/// <summary>
		/// The m cash.
		/// </summary>
		public int mCash;
		
		/// <summary>
		/// The m cash inc.
		/// </summary>
		public int mCashInc;
		
		/// <summary>
		/// The m xp.
		/// </summary>
		public int mXp;
		
		/// <summary>
		/// The m xp inc.
		/// </summary>
		public int mXpInc;
		
		/// <summary>
		/// The m reward count.
		/// </summary>
		public int mRewardCount;
	}	
}
