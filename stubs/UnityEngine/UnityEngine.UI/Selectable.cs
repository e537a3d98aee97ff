// Stand-in for the Unity engine: UnityEngine.UI.Selectable, a UI element the user can act on.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}
}
