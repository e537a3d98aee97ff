// Stand-in for the Unity engine: UnityEngine.Font; it holds its name.
namespace UnityEngine
{
	public sealed class Font : Object
	{
		public Font() { }
	}
}
