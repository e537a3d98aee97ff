// Stand-in for the Unity engine: UnityEngine.UIVertex, one vertex of a UI mesh.
namespace UnityEngine
{
	public struct UIVertex
	{
		public Vector3 position;
	}
}
