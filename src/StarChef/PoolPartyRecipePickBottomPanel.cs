/*
 * Holds the bottom panel's UI references (four course tabs, table images, special recipe icons,
 * buttons and texts) as public fields that Unity serializes, so they are set in the Inspector or
 * by other scripts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public class PoolPartyRecipePickBottomPanel : MonoBehaviour
	{
		public PoolPartyRecipePickTab m_SelectTabAppetiser;

		public PoolPartyRecipePickTab m_SelectTabMainCourse;

		public PoolPartyRecipePickTab m_SelectTabDessert;

		public PoolPartyRecipePickTab m_SelectTabBeverage;

		public Image m_Table;

		/// <summary>
		/// Unity sizes this array from the serialized data, so it may hold any number of icons,
		/// including none.
		/// </summary>
		public Image[] m_SpecialRecipeIcons;

		public Image m_TableLabel;

		public Image m_TableGlass;

		public Image m_TableCloth;

		public Image m_EarlyBonusIcon;

		public Button m_ConfirmButton;

		public Button m_StartButton;

		public Text m_LookoutText;

		public Text m_ConfirmButtonText;

		public Text m_EarlyBonusText;

		public Text m_StartButtonText;

		public Text m_EarlyBonusTimeText;

		private void Start()
		{
		}

		private void Update()
		{
		}
	}
}
