/*
 * Holds one collection entry's group, gift icon, star glow and count label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	[System.Serializable]
	public struct EntityCollectionTags
	{
		public GameObject   m_Group;
		public GameObject          m_GiftIcon;
        public GameObject   m_StarGlow;
        public Text         m_CountText;
	};
}
