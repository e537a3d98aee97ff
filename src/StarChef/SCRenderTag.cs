namespace StarChef
{
	/// <summary>
	/// Tags and constants read by SCAdManager.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public static class SCRenderTag
	{
		public const int ad_title_description = 4000100;
		public const int ad_title_description2 = 4000202;
		public const int ad_title_sponsored = 4000400;
		public const int indicator_4 = 4000504;
		public const int native_ad_building_icon = 4000700;
		public const int native_ad_icon = 4000800;
		public const int native_ad_icon1 = 4000901;
	}
}
