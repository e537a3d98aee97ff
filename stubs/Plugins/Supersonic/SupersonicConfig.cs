// Stand-in for the Supersonic SDK's SupersonicConfig: SDK settings, taken and dropped.
public class SupersonicConfig
{
	private static SupersonicConfig _instance;

	public static SupersonicConfig Instance
	{
		get
		{
			if (_instance == null)
				_instance = new SupersonicConfig();
			return _instance;
		}
	}

	public void setClientSideCallbacks(bool inStatus)
	{
	}
}
