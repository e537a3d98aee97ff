namespace StarChef
{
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
