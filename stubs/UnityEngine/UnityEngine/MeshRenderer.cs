// Stand-in for the Unity engine: UnityEngine.MeshRenderer.
namespace UnityEngine
{
	public sealed class MeshRenderer : Renderer
	{
	}
}
