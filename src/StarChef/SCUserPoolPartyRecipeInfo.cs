namespace StarChef
{
	/// <summary>
	/// A recipe of the player's pool party: its course (SCRecipeSubTypes), how many the guests
	/// need and how many the player has filled, and whether it is the one picked for its course.
	/// </summary>
	public class SCUserPoolPartyRecipeInfo
	{
		protected int mId;
		protected int mType;
		protected int mNeedCount;
		protected int mFillCount;
		protected int mIsSelected;

		public SCUserPoolPartyRecipeInfo(int inId, int inType, int inNeedCount)
		{
			mId = inId;
			mType = inType;
			mNeedCount = inNeedCount;
		}

		public int GetId()
		{
			return mId;
		}

		public int GetRecipeType()
		{
			return mType;
		}

		public int GetNeedCount()
		{
			return mNeedCount;
		}

		public int GetFillCount()
		{
			return mFillCount;
		}

		public void SetFillCount(int inCount)
		{
			mFillCount = inCount;
		}

		/// <summary>
		/// 1 when picked, 0 otherwise.
		/// </summary>
		public int IsSelected()
		{
			return mIsSelected;
		}

		public void SetSelected(int inIsSelected)
		{
			mIsSelected = inIsSelected;
		}
	}
}
