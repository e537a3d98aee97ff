namespace StarChef
{
	/// <summary>
	/// Tags and constants read by SCAdManager.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public static class SCAnimTag
	{
		public const int eAnim_FbCouponIndicatorFadeIn = 2900100;
	}
}
