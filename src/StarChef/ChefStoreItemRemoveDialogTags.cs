/*
 * Gathers the remove-item dialog's image, its cash and count labels, three text lines and its
 * close and remove buttons into one serializable struct.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    [System.Serializable]
    public struct ChefStoreItemRemoveDialogTags 
    {
        public GameObject m_ItemImage;
        public Text       m_CashVal;
        public Text       m_ItemCount;
        public Text       m_Primary;
        public Text       m_Header;
        public Text       m_Secondary;
        public GameObject m_CloseBtn;
        public GameObject m_RemoveBtn;
    };
}
