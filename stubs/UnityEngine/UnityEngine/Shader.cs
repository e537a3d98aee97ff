// Stand-in for the Unity engine: UnityEngine.Shader; Find gives a shader holding the name asked.
namespace UnityEngine
{
	public sealed class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
}
