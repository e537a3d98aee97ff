/*
 * Plain data holders that SCUtilityItem.InitFromJSON fills from JSON: a sub-item's id, position
 * and flip flag; a storage upgrade stage's capacity, level threshold and required collectibles;
 * and per-slot unlock and cooking settings.
 */
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	public class SCSubItemInfo
	{
		public uint mItemID;
		public CPoint mItemPlace;
		public bool mIsRotated;
	}

	public class SCStorageUpgrade
	{
		public uint mCapacity;
		public uint mThresholdLevel;
		public List<uint> mCollectiblesRequired;

		// Constructor

		public SCStorageUpgrade()
		{
			mCollectiblesRequired = new List<uint>();
		}
	}

	public class SCSlotInfo
	{
		public uint mInitialCapacity;
		public uint mUnlockLevel;
		public uint mUnlockCash;
		public uint mCookTimeReduction;
		public uint mMaxCapacity;
		public int mServingsUnlockCash;
		public int mServingsUnlockCashIncresePercent;
		public int mCookTimeReductionPercent;
		public uint mMaxLimit;
		public int mEntryRegion;
		public int mExitRegion;
	}
}
