/*
 * Holds the goodies limit dialog's OK control, glow, pack image and its collect, header and
 * description labels as one serializable struct.
 */
using UnityEngine;
using UnityEngine.UI;
using SCIncreasedGoodiesMaxCountLocalization = SCLocalization.StringIndex;

namespace StarChef
{
    [System.Serializable]
    public struct IncreasedGoodiesMaxCountTags 
    {
        public GameObject m_Ok;
        public Text m_Collect;
        public GameObject m_Glow;			
        public GameObject m_GoodiesPack;
        public Text m_Header;
        public Text m_Description;
    }
}
