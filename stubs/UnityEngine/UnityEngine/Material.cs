// Stand-in for the Unity engine: UnityEngine.Material; it holds its shader, colour and texture.
namespace UnityEngine
{
	public class Material : Object
	{
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; name = source.name; }

		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
	}
}
