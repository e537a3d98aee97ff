// Stand-in for the Unity engine: UnityEngine.EventSystems.PointerEventData, a pointer event on the UI.
namespace UnityEngine.EventSystems
{
	public class PointerEventData : BaseEventData
	{
	}
}
