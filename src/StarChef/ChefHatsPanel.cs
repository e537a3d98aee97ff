using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The chef hats panel of the user interface scene: its serialized icons, texts and button.
	/// </summary>
	public class ChefHatsPanel : MonoBehaviour
	{
		public ChefHatsPanelTags m_HatsPanel;
	}
}
