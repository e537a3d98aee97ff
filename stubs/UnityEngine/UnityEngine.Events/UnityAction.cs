// Stand-in for the Unity engine: UnityEngine.Events.UnityAction.
namespace UnityEngine.Events
{
	public delegate void UnityAction();
}
