// Stand-in for Prime31's FlurryAnalytics (analytics plugin): the session start is taken and
// dropped.
namespace Prime31
{
	public static class FlurryAnalytics
	{
		public static void startSession(string inApiKey, bool inEnableCrashReporting)
		{
		}
	}
}
