using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A UI component that shows a text drawn as an image; dialogs keep it as an alternative to
	/// a plain Text.
	/// </summary>
	public class DynamicTextImage : MonoBehaviour
	{
	}
}
