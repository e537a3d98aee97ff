// Stand-in for the Unity engine: UnityEngine.Events.UnityEvent<T0>, listeners called with one argument.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public abstract class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> mListeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { mListeners.Add(call); }
		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> a in mListeners.ToArray())
			{
				a(arg0);
			}
		}
	}
}
