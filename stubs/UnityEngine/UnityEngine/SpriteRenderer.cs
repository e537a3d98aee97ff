// Stand-in for the Unity engine: UnityEngine.SpriteRenderer; it holds the sprite it shows.
namespace UnityEngine
{
	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipY { get; set; }
	}
}
