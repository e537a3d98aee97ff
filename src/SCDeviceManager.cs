/// <summary>
/// The device class the game lays itself out for, as SCUtilities works it out.
/// </summary>
public class SCDeviceManager
{
	private static SCDeviceManager _instance;

	public static SCDeviceManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new SCDeviceManager();
			}
			return _instance;
		}
	}

	public bool IsIpad()
	{
		return StarChef.SCUtilities.IsDeviceIPad();
	}

	public bool IsRetina()
	{
		return StarChef.SCUtilities.IsRetina();
	}
}
