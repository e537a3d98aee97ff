/*
 * Collects the fortune hut screen's scene references into one serializable struct. It covers the
 * character and hut, the intro, selection and wait panels with their labels, three bowl buttons
 * with tutorial arrows, and the reveal dialog. Unity fills the fields from the Inspector, so a
 * reference left empty stays null until code assigns it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    [System.Serializable]
    public struct FortuneHutTags
    {
        public GameObject m_CloseButton;
        public GameObject m_Character;
        public GameObject m_CharacterHat;
        public GameObject m_hut_bg;
        public GameObject m_Shadow;

        public GameObject m_SelectionPanel;
        public GameObject m_OrigamiAnim11;
        public GameObject m_OrigamiAnim21;
        public GameObject m_OrigamiAnim12;
        public GameObject m_OrigamiAnim22;

        public GameObject m_IntroPanel;
        public Text m_IntroPanelHeaderText;
        public Text m_IntroPanelDescriptionText;
        public GameObject m_IntroPanelPlayButton;

        /// <summary>
        /// Both gift box arrays take their length from the Inspector, and nothing here ties the two
        /// lengths together, so index each array within its own Length.
        /// </summary>
        public GameObject[] m_SelectionPanelGiftBox;
		public GameObject[] m_SelectionPanelGiftBoxImage;

        public Text         m_SelectionPanelHeaderText;
        public Text         m_SelectionPanelORText;
        public Text         m_SelectionPanelCashDescriptionText;
        public Text         m_SelectionPanelChefHatsDescriptionText;
		public Text			m_SelectionPanelCashAltDescriptionText;
        public GameObject   m_SelectionPanelCashPanel;
        public GameObject   m_SelectionPanelChefHatsPanel;
		public GameObject	m_SelectionPanelCashAltPanel;

        public GameObject m_WaitPanel;
		public GameObject m_WaitBoard;
        public Text       m_WaitPanelHeaderText;
        public Text       m_WaitPanelDescriptionText;
		
		public Button     m_BowlTap01;
		public Button     m_BowlTap02;
		public Button     m_BowlTap03;
		public GameObject m_TutArrow01;
		public GameObject m_TutArrow02;
		public GameObject m_TutArrow03;

        public GameObject m_RevealDialogBg;
        public Text       m_RevealDialogText;
    }
}
