namespace StarChef
{
	public static class SCRenderTag
	{
		public const int ad_title_description = 2320010;
		public const int ad_title_description2 = 2320012;
		public const int ad_title_sponsored = 2320030;
		public const int indicator_4 = 2320044;
		public const int native_ad_building_icon = 2320060;
		public const int native_ad_icon = 2320070;
		public const int native_ad_icon1 = 2320071;
	}
}
