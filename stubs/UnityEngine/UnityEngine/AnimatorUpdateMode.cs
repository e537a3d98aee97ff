// Stand-in for the Unity engine: UnityEngine.AnimatorUpdateMode.
namespace UnityEngine
{
	public enum AnimatorUpdateMode
	{
		Normal = 0,
		AnimatePhysics = 1
	}
}
