using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A UI component laying out a screen's items as a cover flow; screens keep it as a
	/// serialized reference.
	/// </summary>
	public class CoverFlowElement : MonoBehaviour
	{
	}
}
