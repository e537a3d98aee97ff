// Stand-in for Prime31's AndroidNotificationConfiguration (Etcetera plugin): the settings of one
// local notification.
namespace Prime31
{
	public class AndroidNotificationConfiguration
	{
		public long secondsFromNow;
		public string title;
		public string subtitle;
		public string tickerText;
		public string extraData;
		public string groupKey;
		public bool isGroupSummary;
		public string smallIcon;
		public string largeIcon;
		public int color;

		public AndroidNotificationConfiguration(long inSecondsFromNow, string inTitle, string inSubtitle, string inTickerText)
		{
			secondsFromNow = inSecondsFromNow;
			title = inTitle;
			subtitle = inSubtitle;
			tickerText = inTickerText;
		}
	}
}
