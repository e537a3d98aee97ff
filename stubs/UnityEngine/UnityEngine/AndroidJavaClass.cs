// Stand-in for the Unity engine: UnityEngine.AndroidJavaClass, a Java class on the Android side (see
// AndroidJavaObject: the stand-in answers the few calls the game makes of the device, and gives the
// device an Android id).
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		// The device's Settings.Secure.ANDROID_ID (16 hex digits on a device).
		const string kAndroidId = "5c1d0e7a93b24f68";

		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return Cast<T>(mClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? new AndroidJavaObject("android.app.Activity") : null);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			object result = null;
			if (mClassName == "android.os.Environment")
			{
				result = methodName == "getExternalStorageDirectory" ? File(Folder("sdcard")) : methodName == "getExternalStorageState" ? "mounted" : null;
			}
			else if (mClassName == "android.provider.Settings$Secure" && methodName == "getString" && args.Length > 1 && "android_id".Equals(args[1]))
			{
				result = kAndroidId;
			}
			return Cast<T>(result);
		}
	}
}
