// Stand-in for the Unity engine: UnityEngine.EventSystems.EventTriggerType.
namespace UnityEngine.EventSystems
{
	public enum EventTriggerType
	{
		PointerEnter = 0,
		PointerDown = 2,
		PointerUp = 3,
		PointerClick = 4
	}
}
