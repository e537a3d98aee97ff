namespace StarChef
{
	/// <summary>
	/// What the player has earned from video ads in the current period, per reward kind, checked
	/// against the segment's limits, and when a chef hat was last credited.
	/// </summary>
	public class SCVideoAdItemRewardInfo
	{
		protected int mCoins;
		protected int mGoodies;
		protected int mChefhats;
		protected int mRecipeTime;
		protected int mIngredientsCount;
		protected double mChefhatCredTime;

		public int GetCoins() { return mCoins; }
		public void AddCoins(int inCount) { mCoins += inCount; }
		public int GetGoodies() { return mGoodies; }
		public void AddGoodies(int inCount) { mGoodies += inCount; }
		public int GetChefhats() { return mChefhats; }
		public void AddChefhats(int inCount) { mChefhats += inCount; }
		public int GetRecipeTime() { return mRecipeTime; }
		public void AddRecipeTime(int inTime) { mRecipeTime += inTime; }
		public int GetIngredientsCount() { return mIngredientsCount; }
		public void AddIngredientsCount(int inCount) { mIngredientsCount += inCount; }
		public double GetChefhatCredTime() { return mChefhatCredTime; }
		public void SetChefhatCredTime(double inTime) { mChefhatCredTime = inTime; }

		/// <summary>
		/// Starts a new period: the earned amounts go back to zero; the chef hat credit time stays,
		/// as the chef hat frequency runs across periods.
		/// </summary>
		public void ResetVideoAdRewardInfo()
		{
			mCoins = 0;
			mGoodies = 0;
			mChefhats = 0;
			mRecipeTime = 0;
			mIngredientsCount = 0;
		}
	}
}
