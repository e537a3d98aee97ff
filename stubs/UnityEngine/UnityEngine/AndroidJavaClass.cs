// Stand-in for the Unity engine: UnityEngine.AndroidJavaClass, a Java class on the Android side (see
// AndroidJavaObject: the stand-in answers the few calls the game makes of the device).
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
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
			return Cast<T>(result);
		}
	}
}
