/*
 * Types for a restaurant like dialog: its two tabs, the periods for visitor counts, and a
 * serializable struct of scene references.
 */
using UnityEngine;

namespace StarChef
{
	public enum RestaurantLikeDialogTab
	{
		eAdmirer = 0,
		eStats = 1,
	}
	
	/// <summary>
	/// eInfoCount equals the number of members before it, 3, so it can size an array indexed by
	/// eDaily, eWeekly and eTotal.
	/// </summary>
	public enum RestaurantVisitors
	{
		eDaily = 0,
		eWeekly = 1,
		eTotal = 2,
		eInfoCount = 3,
	}
	
	/// <summary>
	/// Serializable lets Unity store these fields when the struct is a field of a serialized
	/// component, so they are assigned in the Inspector.
	/// </summary>
	[System.Serializable]
	public struct RestaurantLikeDialogTags
	{
		public GameObject m_Trophy;
		public GameObject m_CloseButton;
		
		public UnityEngine.UI.Text m_SubHeaderText;
		public UnityEngine.UI.Text m_AlertText;
		public UnityEngine.UI.Text m_HeaderText;
		public UnityEngine.UI.Text m_CountText;
		
		public GameObject m_AdmirerTab;
		public GameObject m_StatsTab;
		public GameObject m_AdmirerIcon;
		public GameObject m_StatsIcon;
		public GameObject m_AdmirersList;
		public GameObject m_StatsList;
	}
}
