// Stand-in for the Unity engine: UnityEngine.TouchScreenKeyboard, the phone's on-screen keyboard. It
// holds the text; nobody types, so it is not done until the host or a test sets text and done.
namespace UnityEngine
{
	public class TouchScreenKeyboard
	{
		public string text { get; set; }
		public bool active { get; set; }
		public bool done { get; set; }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
		{
			return new TouchScreenKeyboard { text = text, active = true };
		}
	}
}
