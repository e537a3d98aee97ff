// Stand-in for the Unity engine: UnityEngine.AsyncOperation; what the stand-in starts is done at once.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
	}
}
