// Stand-in for the Unity engine: UnityEngine.WaitForSeconds, resumes a coroutine after game time passes.
namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
}
