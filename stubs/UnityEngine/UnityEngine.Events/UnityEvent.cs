// Stand-in for the Unity engine: UnityEngine.Events.UnityEvent, a list of listeners called by Invoke.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<UnityAction> mListeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { mListeners.Add(call); }
		public void RemoveAllListeners() { mListeners.Clear(); }

		public void Invoke()
		{
			foreach (UnityAction a in mListeners.ToArray())
			{
				a();
			}
		}
	}
}
