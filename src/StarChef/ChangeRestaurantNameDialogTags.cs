/*
 * Collects the rename dialog's labels, buttons, input field and holder object into one
 * serializable struct that is assigned through the Unity Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    [System.Serializable]
    public struct ChangeRestaurantNameDialogTags 
    {
        public Text m_HeaderText;
        public GameObject m_OkBtn;
        public Text m_OkText;
        public Text m_RestNameText;
		public DynamicTextImage m_RestNameTextAlt;
        public GameObject m_CloseBtn;
        public Button m_InputTextBtn;
        public InputField m_InputField; 
        public GameObject m_DialogHolderGO;
    };
}
