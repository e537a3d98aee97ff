namespace StarChef
{
	public static class SCAnimTag
	{
		public const int eAnim_FbCouponIndicatorFadeIn = 2900100;
	}
}
