/*
 * Has the same three fields as ItemDetail but is a distinct type, so neither converts to the
 * other.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    [System.Serializable]
    public struct NextLevel_ItemDetail 
    {
        public Text     m_LocationOrType;
        public Text     m_ItemNameOrReward;
		public Image   m_ItemImage;
    }
}
