// Stand-in for the Unity engine: UnityEngine.Resources. It returns the assets that the host put in it
// (PlayerLoop.AddResource) and null for any other path.
using System;
using System.Collections.Generic;
using UnityEngine.LowLevel;

namespace UnityEngine
{
	public sealed class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			return PlayerLoop.sResources.TryGetValue(path, out Object o) && systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static T[] LoadAll<T>(string path) where T : Object
		{
			List<T> result = new List<T>();
			foreach (KeyValuePair<string, Object> pair in PlayerLoop.sResources)
			{
				if ((pair.Key == path || pair.Key.StartsWith(path.TrimEnd('/') + "/")) && pair.Value is T t)
				{
					result.Add(t);
				}
			}
			return result.ToArray();
		}

		public static void UnloadAsset(Object assetToUnload) { }

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
