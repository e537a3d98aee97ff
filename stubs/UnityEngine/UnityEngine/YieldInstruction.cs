// Stand-in for the Unity engine: UnityEngine.YieldInstruction, base of what a coroutine waits on.
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
