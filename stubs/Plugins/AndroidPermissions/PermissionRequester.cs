using System;

// Stand-in for the Android permission plugin's PermissionRequester. A request is answered at once
// through OnPermissionRequestComplete, as the device would after the user's choice: granted,
// unless the run setting STANDIN_PERMISSION is "denied".
public static class PermissionRequester
{
	public const string kPermissionSetting = "STANDIN_PERMISSION";

	public static event Action<int, bool> OnPermissionRequestComplete;

	public static void RequestPermission(eAndroidPermissionType inType)
	{
		bool lGranted = Environment.GetEnvironmentVariable(kPermissionSetting) != "denied";
		if (OnPermissionRequestComplete != null)
			OnPermissionRequestComplete((int)inType, lGranted);
	}
}
