// Stand-in for the Unity engine: UnityEngine.MeshFilter; it holds its mesh.
namespace UnityEngine
{
	public sealed class MeshFilter : Component
	{
		Mesh mMesh;

		public Mesh mesh
		{
			get { return mMesh ?? (mMesh = new Mesh()); }
			set { mMesh = value; }
		}
	}
}
