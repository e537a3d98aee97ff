/*
 * Serializable references for a servings upgrade dialog: close and upgrade buttons plus four text
 * labels.
 */
using UnityEngine;

namespace StarChef
{
	[System.Serializable]
	public struct ServingsUpgradeDialogTags
	{
		public GameObject m_CloseBtn;
		public GameObject m_UpgradeBtn;
		public UnityEngine.UI.Text m_HeaderText;
		public UnityEngine.UI.Text m_CashText;
		public UnityEngine.UI.Text m_ServingsText;
		public UnityEngine.UI.Text m_DescText;
	}

}
