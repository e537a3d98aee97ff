/*
 * Serializable references for a credit dialog: a coin pack image, close and credit-now controls,
 * and five text labels.
 */
using UnityEngine;

namespace StarChef
{
	[System.Serializable]
	public struct ServerDownCreditDialogTags
	{
		public GameObject m_CoinPackImage;
		public GameObject m_CloseControl;
		public GameObject m_CreditNowControl;
		
		public UnityEngine.UI.Text m_CreditNowText;
		public UnityEngine.UI.Text m_CoinsValueText;
		public UnityEngine.UI.Text m_Desc1Text;
		public UnityEngine.UI.Text m_Desc2Text;
		public UnityEngine.UI.Text m_HeaderText;
	}

}
