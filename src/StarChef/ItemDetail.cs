/*
 * Holds a location-or-type label, a name-or-reward label and an image.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    [System.Serializable]
    public struct ItemDetail 
    {
        public Text     m_LocationOrType;
        public Text     m_ItemNameOrReward;
		public Image   m_ItemImage;
    }
}
