// Stand-in for the Unity engine: UnityEngine.Coroutine, a running coroutine that the player loop steps.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal IEnumerator mRoutine;
		internal string mMethodName;
		internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		internal object mWait;
		internal int mWaitFrame;
		internal float mResumeTime;
		internal bool mDone;

		internal Coroutine()
		{
		}
	}
}
