// Stand-in for the Unity engine: UnityEngine.EventSystems.UIBehaviour, base of the UI components.
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
	}
}
