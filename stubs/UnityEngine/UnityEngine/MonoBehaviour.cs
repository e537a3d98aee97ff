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

		public void StopCoroutine(IEnumerator routine) { PlayerLoop.StopCoroutines(this, c => ReferenceEquals(c.mRoutine, routine)); }
		public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { PlayerLoop.CancelInvoke(this, methodName); }
	}
}
