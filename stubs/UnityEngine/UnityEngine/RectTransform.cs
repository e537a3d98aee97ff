// Stand-in for the Unity engine: UnityEngine.RectTransform, the Transform of UI elements; it only holds
// its layout values.
namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
	}
}
