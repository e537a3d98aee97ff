// Stand-in for the Unity engine: UnityEngine.MonoBehaviour, base of the game's scripts. The player loop
// calls its messages (Awake, OnEnable, Start, Update, ...) by name, private ones too, as Unity does.
using System.Collections;
using UnityEngine.LowLevel;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken;
		internal bool mStarted;
		internal bool mOnEnableCalled;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return PlayerLoop.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = (value == null ? PlayerLoop.Call(this, methodName) : PlayerLoop.Call(this, methodName, value)) as IEnumerator;
			return routine != null ? PlayerLoop.StartCoroutine(this, routine, methodName) : null;
		}

		public void StopCoroutine(IEnumerator routine) { PlayerLoop.StopCoroutines(this, c => ReferenceEquals(c.mRoutine, routine)); }
		public void StopCoroutine(Coroutine routine) { PlayerLoop.StopCoroutines(this, c => ReferenceEquals(c, routine)); }
		public void StopCoroutine(string methodName) { PlayerLoop.StopCoroutines(this, c => c.mMethodName == methodName); }

		public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { PlayerLoop.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { PlayerLoop.CancelInvoke(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
