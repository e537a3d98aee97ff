// Stand-in for the Android permission plugin's eAndroidPermissionType: the permissions it asks for.
public enum eAndroidPermissionType
{
	eWRITE_EXTERNAL_STORAGE = 0
}
