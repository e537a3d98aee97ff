/*
 * Bundles a chef hats panel's premium and standard icons and labels with its button, for Inspector
 * assignment.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    [System.Serializable]
    public struct ChefHatsPanelTags
    {
        public GameObject m_PremiumIcon;
        public GameObject m_StandardIcon;
        public GameObject m_Button;
        public Text       m_PremiumText;
        public Text       m_StandardText;
    };
}
