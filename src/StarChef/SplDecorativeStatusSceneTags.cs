/*
 * Serializable references for a decorative status view: a progress bar base and fill image, name,
 * currency and time labels, and a currency image.
 */
using UnityEngine;

namespace StarChef
{
	[System.Serializable]
	public struct SplDecorativeStatusSceneTags
	{
		public GameObject m_ProgressBarBase;
		public UnityEngine.UI.Image m_ProgressBarFill;
		public UnityEngine.UI.Text m_DecorativeNameText;
		public UnityEngine.UI.Text m_CurrencyText;
		public GameObject m_CurrencyImg;
		public UnityEngine.UI.Text m_TimeRemainingText;
	}
}
