// Stand-in for the Unity engine: UnityEngine.Canvas; it holds its sorting settings.
namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
		public string sortingLayerName { get; set; } = "Default";
	}
}
