using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The player's booster pack: the pack offered to them, when the offer started, and when it
	/// was bought or granted. It boosts only while active, from that time for its active duration.
	/// </summary>
	public class SCUserBoosterPackInfo : SCBoosterPackInfo
	{
		protected double mDisplayStartTime;
		protected double mPurchasedTime;

		public double GetDisplayStartTime() { return mDisplayStartTime; }
		public void SetDisplayStartTime(double inTime) { mDisplayStartTime = inTime; }
		public double GetPurchasedTime() { return mPurchasedTime; }
		public void SetPurchasedTime(double inTime) { mPurchasedTime = inTime; }

		public bool HasPurchased()
		{
			return mPurchasedTime > 0;
		}

		/// <summary>
		/// Offered and not yet bought, within its display duration from the display start.
		/// </summary>
		public bool CanDisplay()
		{
			double now = SCGameTimeManager.Instance().GetCurrentTime();
			return mId > 0 && !HasPurchased() && mDisplayStartTime > 0 && now < mDisplayStartTime + mDisplayDuration;
		}

		/// <summary>
		/// Bought or granted, within its active duration from then.
		/// </summary>
		public bool IsActive()
		{
			double now = SCGameTimeManager.Instance().GetCurrentTime();
			return mId > 0 && HasPurchased() && now < mPurchasedTime + mActiveDuration;
		}

		/// <summary>
		/// inValue times the multiplier while the pack is active; inValue otherwise.
		/// </summary>
		public int GetMultipliedValue(int inValue)
		{
			return IsActive() ? inValue * mMultiplier : inValue;
		}

		/// <summary>
		/// inValue less the multiplier taken as a percentage while the pack is active (600 at 25
		/// gives 450); inValue otherwise.
		/// </summary>
		public int GetReducedValue(int inValue)
		{
			return IsActive() ? inValue - (int)(inValue * mMultiplier / 100.0f) : inValue;
		}

		/// <summary>
		/// Takes over the settings of inInfo as a new offer: display and purchase times are reset.
		/// </summary>
		public new void LoadFromInfo(SCBoosterPackInfo inInfo)
		{
			base.LoadFromInfo(inInfo);
			mDisplayStartTime = 0;
			mPurchasedTime = 0;
		}

		/// <summary>
		/// Tells the player when an active pack runs out.
		/// </summary>
		public void ScheduleLocalNotification()
		{
			if (IsActive())
			{
				double remaining = mPurchasedTime + mActiveDuration - SCGameTimeManager.Instance().GetCurrentTime();
				SCLocalNotificationManager.Instance.GenerateLocalNotification(CLocalizationManager.Instance().GetLocalizedStringForKey(mStatusHeader), (int)remaining, 0);
			}
		}
	}
}
