/*
 * Serializable references for a yes/no alert dialog: two controls with their labels, plus header
 * and description texts.
 */
using UnityEngine;

namespace StarChef
{
	[System.Serializable]
	public struct SyncAlertDialogTags
	{
		public GameObject m_NoControl;
		public UnityEngine.UI.Text m_NoText;
		
		public GameObject m_YesControl;
		public UnityEngine.UI.Text m_YesText;
		
		public UnityEngine.UI.Text m_Header;
		public UnityEngine.UI.Text m_Desc;
	}

}
