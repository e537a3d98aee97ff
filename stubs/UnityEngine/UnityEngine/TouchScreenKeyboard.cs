// Stand-in for the Unity engine: UnityEngine.TouchScreenKeyboard, the phone's on-screen keyboard. It
// holds the text; the host types into the keyboard last opened (PlayerLoop.Type), which is then done.
namespace UnityEngine
{
	public class TouchScreenKeyboard
	{
		public string text { get; set; }
		public bool active { get; set; }
		public bool done { get; set; }

		internal static TouchScreenKeyboard sOpen;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
		{
			sOpen = new TouchScreenKeyboard { text = text, active = true };
			return sOpen;
		}
	}
}
