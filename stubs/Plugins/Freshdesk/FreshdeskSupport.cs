// Stand-in for the Freshdesk support SDK's FreshdeskSupport. No support service is reachable:
// custom data is dropped, the support screen does not open, and the unread count is reported as 0
// to the listener.
public class FreshdeskSupport
{
	private static FreshdeskSupport _instance;

	public static FreshdeskSupport Instance
	{
		get
		{
			if (_instance == null)
				_instance = new FreshdeskSupport();
			return _instance;
		}
	}

	public void addCustomDataKeyValue(string inKey, string inValue)
	{
	}

	public void getUnreadCountAsynchronous(string inGameObjectName, string inMethodName)
	{
		FreshDeskEventListener._instance.FDGetCount("0");
	}

	public void showSupportScreen()
	{
	}
}
