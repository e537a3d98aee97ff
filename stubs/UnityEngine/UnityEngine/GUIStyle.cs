// Stand-in for the Unity engine: UnityEngine.GUIStyle; it holds its settings.
namespace UnityEngine
{
	public sealed class GUIStyle
	{
		public static GUIStyle none { get { return new GUIStyle(); } }

		public TextAnchor alignment { get; set; }
		public Font font { get; set; }
		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
	}
}
