// Stand-in for the Unity engine: UnityEngine.EventSystems.IEventSystemHandler.
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}
}
