// Stand-in for the Unity engine: UnityEngine.UI.Graphic, a UI element that draws; here it only holds
// its colour and material.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
		public virtual Material material { get; set; }
		public RectTransform rectTransform { get { return transform as RectTransform; } }

		// Unity calls it when it builds the mesh; nothing is drawn here.
		protected virtual void OnPopulateMesh(VertexHelper vh) { }
	}
}
