// Stand-in for the Unity engine: UnityEngine.UI.VertexHelper, the vertices of a UI mesh being built.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class VertexHelper
	{
		readonly List<UIVertex> mVertices = new List<UIVertex>();

		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			stream.AddRange(mVertices);
		}

		public void Clear() { mVertices.Clear(); }

		public void AddUIVertexTriangleStream(List<UIVertex> verts) { mVertices.AddRange(verts); }
	}
}
