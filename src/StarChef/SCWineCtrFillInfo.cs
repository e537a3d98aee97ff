using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// How the wine counter fills at one level: the fruit and recipe ids it may take, and the
	/// percentages by which capacity, use and coin gain rise.
	/// </summary>
	public class SCWineCtrFillInfo
	{
		public List<int> mFruitList = new List<int>();
		public List<int> mRecipeList = new List<int>();
		public float mFruitCountIncRete;
		public float mRecipeCountIncRete;
		public float mFruitUseIncRete;
		public float mRecipeUseIncRete;
		public float mCoinGainIncRate;
	}
}
