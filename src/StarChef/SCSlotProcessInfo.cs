/*
 * Holds one slot's processing state as public fields with no logic, so callers read and write them
 * directly.
 */
using UnityEngine;

namespace StarChef
{
	public class SCSlotProcessInfo
	{
		public uint mCurrentCapacity;
		public uint mSelectedIngreID;
		public uint mSelectedNextIngreID;
		public uint mSelectedCountToProcess;
		public uint mTotalProcessTime = 0;
		public uint mTotalGainCount = 0;
		public double mProcessStartTime;
		public int mRemainingTime;
		public bool mIsUnlocked;
		public bool mIsCustomerPresent; 
	}
}
