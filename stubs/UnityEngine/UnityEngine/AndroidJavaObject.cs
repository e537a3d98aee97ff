// Stand-in for the Unity engine: UnityEngine.AndroidJavaObject, a Java object on the Android side. No
// Java runs here: the stand-in answers the calls the game makes of the device (its activity's folders,
// the shared storage, java.io.File) from the run's data folder, and default values to any other call.
using System;
using System.IO;
using UnityEngine.LowLevel;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal readonly string mClassName;
		internal readonly object mValue;

		public AndroidJavaObject(string className, params object[] args)
		{
			mClassName = className;
			mValue = args != null && args.Length > 0 ? args[0] : null;
		}

		public void Call(string methodName, params object[] args) { Answer(methodName); }

		public T Call<T>(string methodName, params object[] args) { return Cast<T>(Answer(methodName)); }

		public void Dispose() { }

		internal static T Cast<T>(object value) { return value is T t ? t : default(T); }

		internal static AndroidJavaObject File(string inPath) { return new AndroidJavaObject("java.io.File", inPath); }

		internal static string Folder(string inName)
		{
			string path = Path.Combine(PlayerLoop.DataFolder, inName);
			Directory.CreateDirectory(path);
			return path;
		}

		object Answer(string methodName)
		{
			switch (mClassName + "." + methodName)
			{
				case "android.app.Activity.getFilesDir":
					return File(Application.persistentDataPath);
				case "android.app.Activity.getExternalFilesDir":
					return File(Folder("external"));
				case "java.io.File.getCanonicalPath":
				case "java.io.File.getAbsolutePath":
				case "java.io.File.getPath":
					return mValue as string;
				case "java.io.File.canWrite":
					return mValue is string p && Directory.Exists(p);
			}
			return null;
		}
	}
}
