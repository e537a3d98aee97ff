using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// An order placed at a table (its area): the recipes asked for, the coins and XP it pays,
	/// its cook times, and whether it is new to the player or scripted by the tutorial.
	/// </summary>
	public class SCOrder
	{
		protected uint mAreaID;
		protected List<SCDeliverableItem> mOrderDetails;
		protected int mCoinPoints;
		protected int mXpPoints;
		protected int mMaxCookTime;
		protected int mTotalCookTime;
		protected bool mIsMarked;
		protected bool mIsNew;

		public SCOrder(uint inAreaID)
		{
			mAreaID = inAreaID;
			mOrderDetails = new List<SCDeliverableItem>();
			mIsNew = true;
		}

		public uint GetAreaID()
		{
			return mAreaID;
		}

		/// <summary>
		/// Moves the order to another table.
		/// </summary>
		public void ChangeAreaTo(uint inAreaID)
		{
			mAreaID = inAreaID;
		}

		public void AddToOrderList(SCDeliverableItem inItem)
		{
			mOrderDetails.Add(inItem);
		}

		public List<SCDeliverableItem> GetOrderDetails()
		{
			return mOrderDetails;
		}

		/// <summary>
		/// The recipe was just cooked for the first time: a line that asked for it as a new
		/// recipe (count 0) now asks for one serving.
		/// </summary>
		public void UpdateOrderWithNewRecipe(uint inRecipeID)
		{
			foreach (SCDeliverableItem aItem in mOrderDetails)
			{
				if (aItem.mRecipeID == inRecipeID && aItem.mCount == 0)
				{
					aItem.mCount = 1;
				}
			}
		}

		public int GetCoinPoints()
		{
			return mCoinPoints;
		}

		public void SetCoinPoints(int inCoins)
		{
			mCoinPoints = inCoins;
		}

		public int GetXpPoints()
		{
			return mXpPoints;
		}

		public void SetXpPoints(int inXp)
		{
			mXpPoints = inXp;
		}

		public int GetMaxCookTime()
		{
			return mMaxCookTime;
		}

		public void SetMaxCookTime(int inTime)
		{
			mMaxCookTime = inTime;
		}

		public int GetTotalCookTime()
		{
			return mTotalCookTime;
		}

		public void SetTotalCookTime(int inTime)
		{
			mTotalCookTime = inTime;
		}

		/// <summary>
		/// Marks an order scripted by the tutorial.
		/// </summary>
		public void MarkedForTutorail(bool inIsMarked)
		{
			mIsMarked = inIsMarked;
		}

		public bool GetIsMarked()
		{
			return mIsMarked;
		}

		public bool IsNew()
		{
			return mIsNew;
		}

		public void SetAsNew(bool inIsNew)
		{
			mIsNew = inIsNew;
		}

		/// <summary>
		/// The player looked at the order: it is no longer new.
		/// </summary>
		public void SetAsTouched()
		{
			mIsNew = false;
		}
	}
}
