/*
 * Groups the invite scene's Facebook and mail controls with their icons and labels, plus the close
 * control and header, into a serializable struct.
 */
using UnityEngine;
using UnityEngine.UI;
using InviteFriendSceneLocalization = SCLocalization.StringIndex;

namespace StarChef
{
    [System.Serializable]
    public struct InviteFriendSceneTags 
    {
        public GameObject m_FBControl;
        public GameObject m_FBIcon;
        public GameObject m_CloseControl;
        public GameObject m_MailControl;
        public GameObject m_MailIcon;
        public Text m_MailText;
        public Text m_FBText;
        public Text m_HeaderText;
    };
}
