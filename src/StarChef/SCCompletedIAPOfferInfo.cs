namespace StarChef
{
	/// <summary>
	/// The idle settings of the last general offer the player completed: after its idle duration
	/// from the idle start, a looping offer cycle starts again.
	/// </summary>
	public class SCCompletedIAPOfferInfo
	{
		protected int mOfferIdleDuration;
		protected double mOfferIdleStartTime;
		protected bool mOfferShouldLoop;

		public int GetOfferIdleDuration() { return mOfferIdleDuration; }
		public double GetOfferIdleStartTime() { return mOfferIdleStartTime; }
		public bool GetOfferShouldLoop() { return mOfferShouldLoop; }
	}
}
