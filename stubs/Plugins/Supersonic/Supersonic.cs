// Stand-in for the Supersonic SDK's Supersonic and its agent (rewarded video). Starting video
// completes and reports, on the next frame, success and that no video is available; a show request
// is reported failed. No video is ever available.
public class Supersonic
{
	public const int kNoAdsToShow = 509;

	private static Supersonic _instance;

	public static Supersonic Agent
	{
		get
		{
			if (_instance == null)
				_instance = new Supersonic();
			return _instance;
		}
	}

	public void start()
	{
	}

	public void reportAppStarted()
	{
	}

	public void onPause()
	{
	}

	public void onResume()
	{
	}

	public void initRewardedVideo(string inAppKey, string inUserId)
	{
		SupersonicEvents.Post(SupersonicEvents.ReportInitSuccess);
		SupersonicEvents.Post(() => SupersonicEvents.ReportAvailability(false));
	}

	public bool isRewardedVideoAvailable()
	{
		return false;
	}

	public void showRewardedVideo(string inPlacementName)
	{
		SupersonicEvents.Post(() => SupersonicEvents.ReportShowFail(new SupersonicError(kNoAdsToShow, "No ads to show")));
	}
}
