// Stand-in for the Facebook SDK's AppEventName: names of the standard app events.
namespace Facebook.Unity
{
	public static class AppEventName
	{
		public const string AchievedLevel = "fb_mobile_level_achieved";
	}
}
