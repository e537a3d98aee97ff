/*
 * Defines where a benefit info panel sits, top 0, left 1 or right 2. A serializable struct holds
 * its active and inactive panels with their descriptions, plus the activate button and its label.
 */
using UnityEngine;
using UnityEngine.UI;
using CashManagerLocalization        = SCLocalization.StringIndex;
using PilBenifitLocalization         = SCLocalization.StringIndex;
using SCKeyValue                     = SCKeyValueName.eKeyValueName;

namespace StarChef
{
    public enum PILBenefitInfoPanelPosition
    {
        eTopPosition    = 0,
        eLeftPosition   = 1,
        eRightPosition  = 2,
    }
	
	[System.Serializable]
	public struct PILBenefitInfoPanelTags
	{
		public GameObject       m_PilActiveInfoPanel;
		public Text             m_PilActiveBenefitDesc;
		public GameObject       m_PilInactiveInfoPanel;
		public Text             m_PilInactiveBenefitDesc;
		public Button    		m_PilActivateButton;
		public Text             m_PilActivateBtnText;
	}
}
