// Stand-in for the Facebook SDK's AppEventParameterName: names of the standard event parameters.
namespace Facebook.Unity
{
	public static class AppEventParameterName
	{
		public const string Level = "fb_level";
	}
}
