/*
 * Gathers the reward dialog's OK and close controls, glow, cash icon, mystery gift and TV objects,
 * and its cash, description, header and play labels.
 */
using UnityEngine;
using UnityEngine.UI;
using OfferWallRewardDialogLocalization = SCLocalization.StringIndex;

namespace StarChef
{
    [System.Serializable]
    public struct OfferWallRewardDialogTags 
    {
        public GameObject m_OkControl;
        public GameObject m_Glow;
        public GameObject m_CashIcon;
        
        public Text m_CashText;
        public Text m_Desc;
        public Text m_Header;
		
		public GameObject m_CloseControl;
		public GameObject m_MysteryGift;
		public Text m_PlayText;
		public GameObject m_Tv;
    };
}
