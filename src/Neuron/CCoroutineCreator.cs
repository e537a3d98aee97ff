using System.Collections;
using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// Runs coroutines for code that is not a MonoBehaviour, on a GameObject of its own that
	/// lives across scenes.
	/// </summary>
	public class CCoroutineCreator : MonoBehaviour
	{
		private static CCoroutineCreator _instance = null;

		public static CCoroutineCreator Instance()
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("CCoroutineCreator");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<CCoroutineCreator>();
			}
			return _instance;
		}

		public Coroutine MakeCoroutine(IEnumerator inRoutine)
		{
			return StartCoroutine(inRoutine);
		}

		public void StopMyCoroutine(IEnumerator inRoutine)
		{
			StopCoroutine(inRoutine);
		}
	}
}
