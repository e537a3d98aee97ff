// Stand-in for the Unity engine: UnityEngine.SceneManagement.Scene, the one scene the player runs.
using System.Collections.Generic;
using UnityEngine.LowLevel;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }

		/// <summary>The GameObjects without parent, in the order they were made.</summary>
		public GameObject[] GetRootGameObjects()
		{
			List<GameObject> roots = new List<GameObject>();
			foreach (GameObject go in PlayerLoop.AllGameObjects())
			{
				if (go.transform.parent == null)
				{
					roots.Add(go);
				}
			}
			return roots.ToArray();
		}
	}
}
