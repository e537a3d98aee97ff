namespace StarChef
{
	/// <summary>
	/// The player's use of one native ad slot: when an ad was last requested and viewed, and how
	/// many were completed in the current day and hour.
	/// </summary>
	public class SCUserNativeAdInfo
	{
		protected double mFBADRequestTime;
		protected double mFBADViewTime;
		protected int mCmpltdCntPerDay;
		protected int mCmpltdCntPerHr;

		public double GetFBADRequestTime() { return mFBADRequestTime; }
		public void SetFBADRequestTime(double inTime) { mFBADRequestTime = inTime; }
		public double GetFBADViewTime() { return mFBADViewTime; }
		public void SetFBADViewTime(double inTime) { mFBADViewTime = inTime; }
		public int GetCmpltdCntPerDay() { return mCmpltdCntPerDay; }
		public void SetCmpltdCntPerDay(int inCount) { mCmpltdCntPerDay = inCount; }
		public int GetCmpltdCntPerHr() { return mCmpltdCntPerHr; }
		public void SetCmpltdCntPerHr(int inCount) { mCmpltdCntPerHr = inCount; }
	}
}
