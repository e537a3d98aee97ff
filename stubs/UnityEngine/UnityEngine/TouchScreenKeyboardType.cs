// Stand-in for the Unity engine: UnityEngine.TouchScreenKeyboardType.
namespace UnityEngine
{
	public enum TouchScreenKeyboardType
	{
		Default = 0,
		ASCIICapable = 1,
		NumbersAndPunctuation = 2
	}
}
