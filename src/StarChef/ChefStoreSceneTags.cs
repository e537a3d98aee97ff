/*
 * Holds the chef store scene's hand animation, list, close control, header label and tip label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	[System.Serializable]
	public struct ChefStoreSceneTags{
		public GameObject	m_HandAnim;
		public GameObject	m_SceneList;
		public GameObject	m_SceneClose;
		public Text			m_HeaderText;
		public Text			m_TipText;
	};
}
