/*
 * Gathers the food truck scene's list, close and speed-up controls, clock icon, header, two front
 * and back truck pairs and four labels into a serializable struct. Any reference left unassigned
 * in the Inspector stays null.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    [System.Serializable]
	public struct FoodTruckSceneTags{
		public GameObject		m_List;
		public GameObject		m_Close;
        public GameObject       m_SpeedUpBtn;
        public GameObject       m_ClockIcon;
        public GameObject       m_TruckFront1;
        public GameObject       m_TruckBack1;
        public GameObject       m_Header;
        public GameObject       m_TruckFront2;
        public GameObject       m_TruckBack2;
        
        public Text	            m_ReloadDescText;
        public Text             m_SpeedUpText;
        public Text             m_RemainingTimeText;
		public Text             m_HeaderText;
	};
}
