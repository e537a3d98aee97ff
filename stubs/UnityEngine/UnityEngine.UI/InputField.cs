// Stand-in for the Unity engine: UnityEngine.UI.InputField; it holds the text typed in it.
namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
	}
}
