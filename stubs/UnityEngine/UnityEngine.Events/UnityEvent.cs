// Stand-in for the Unity engine: UnityEngine.Events.UnityEvent, a list of listeners (nothing here raises it).
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<UnityAction> mListeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { mListeners.Add(call); }
		public void RemoveAllListeners() { mListeners.Clear(); }
	}
}
