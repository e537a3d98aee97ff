/*
 * Collects into one serializable struct the rate scene's background, welcome and glow objects,
 * three choice controls with their labels, the description, thanks, gift count and header labels,
 * and its animations.
 */
using UnityEngine;
using UnityEngine.UI;
using RateNowSceneLocalization = SCLocalization.StringIndex;

namespace StarChef
{
    [System.Serializable]
    public struct RateNowSceneTags 
    {
        public GameObject m_Bg;
        public GameObject m_Welcome;
        public GameObject m_RayGlow;
        public GameObject m_GoodiesIcon;
        public GameObject m_RateControl;
        public GameObject m_NeverAskControl;
        public GameObject m_RemindLaterControl;
        
        public Text m_RateUsDesc;
        public Text m_ThankyouText;
        public Text m_GiftCountText;
        public Text m_RateText;
        public Text m_NeverAskText;
        public Text m_RemindLaterText;
        public Text m_HeaderText;
        public GameObject m_StarGlowAnim;
        /// <summary>
        /// The length comes from the Inspector and may be zero.
        /// </summary>
        public GameObject[] m_SparkleAnims;
    };
}
