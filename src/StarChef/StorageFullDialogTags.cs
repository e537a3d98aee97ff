/*
 * Serializable references for a storage-full dialog: OK, store and close controls with their
 * labels, header and description texts, and a storage image.
 */
using UnityEngine;

namespace StarChef
{
	[System.Serializable]
	public struct StorageFullDialogTags
	{
		public GameObject m_OkControl;
		public UnityEngine.UI.Text m_OkText;
		
		public GameObject m_StoreControl;
		public UnityEngine.UI.Text m_StoreText;
		
		public GameObject m_CloseControl;
		public UnityEngine.UI.Text m_HeaderText;
		
		public UnityEngine.UI.Text m_Header;
		public UnityEngine.UI.Text m_DescFriend;
		public UnityEngine.UI.Text m_Description2;
		public GameObject m_StorageImage;
		public UnityEngine.UI.Text mDescriptionText;
	}

}
