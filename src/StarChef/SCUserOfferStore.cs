using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// An offer pack made for the player (the personal or the combo pack): the offer, when it was
	/// offered, whether the player has seen it, and whether it is being bought or was bought.
	/// </summary>
	public class SCUserOfferStore : SCOfferStore
	{
		protected double mDisplayStartTime;
		protected double mPurchasedTime;
		protected bool mIsShown;
		protected bool mIsPurchasing;

		public void SetPurchasedTime(double inTime) { mPurchasedTime = inTime; }
		public bool HasShown() { return mIsShown; }
		public void SetShown(bool inShown) { mIsShown = inShown; }
		public void SetPurchasing(bool inPurchasing) { mIsPurchasing = inPurchasing; }

		/// <summary>
		/// Takes over inOfferInfo as a new offer starting at inTime, not yet shown or bought.
		/// </summary>
		public void StartOffer(SCOfferStore inOfferInfo, double inTime)
		{
			SetOfferInfo(inOfferInfo);
			SetOfferSource(inOfferInfo.GetOfferSource());
			SetOfferSourceId(inOfferInfo.GetOfferSourceId());
			mDisplayStartTime = inTime;
			mPurchasedTime = 0;
			mIsShown = false;
			mIsPurchasing = false;
		}

		/// <summary>
		/// An offer that is set, not bought since it started, and within its duration (no
		/// duration: no end).
		/// </summary>
		public bool CanDisplay()
		{
			if (string.IsNullOrEmpty(GetOfferStoreID()) || mDisplayStartTime <= 0 || mPurchasedTime >= mDisplayStartTime)
			{
				return false;
			}
			return GetOfferDuration() == 0
				|| SCGameTimeManager.Instance().GetCurrentTime() < mDisplayStartTime + GetOfferDuration();
		}
	}
}
