// Stand-in for the Unity engine: UnityEngine.Mesh; it holds its vertices, uv and triangles.
namespace UnityEngine
{
	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int[] triangles { get; set; } = new int[0];
		public void RecalculateBounds() { }
		public void RecalculateNormals() { }
		public void Optimize() { }
	}
}
