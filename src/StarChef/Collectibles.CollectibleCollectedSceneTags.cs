/*
 * Groups the references for one collected-item view: object, glow, image, indicator and count
 * label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    [System.Serializable]
    public struct CollectibleCollectedSceneTags
    {
        public GameObject m_ObjRef;
        public GameObject m_BkgGlow;
        public GameObject m_Img;
        public GameObject m_Indicator;
        public Text m_Count;
    };
}
