/*
 * Collects the reminder dialog's two headers, description, close button, and login buttons with
 * their labels and connect icons into one serializable struct.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayServicesLocalization = SCLocalization.StringIndex;
using SCKeyValue       = SCKeyValueName.eKeyValueName;

namespace StarChef
{
    [System.Serializable]
    public struct GPGSorFacebookReminderDialogTags 
    {
        public Text m_HeaderText1;

        public Text m_DescText;
        public GameObject m_CloseBtn;
        public Text m_HeaderText2;

        public GameObject m_FacebookLoginButton;
        public Text       m_FacebookLoginText;
        public GameObject m_GPGSLoginButton;
        public Text       m_GPGSLoginText;
        public GameObject m_PlayConnectIcon;
        public GameObject m_GCConnectIcon;
        
        /// <summary>
        /// A second GPGS login button, label and pair of connect icons, separate from the set
        /// above. Each field is its own reference and needs its own assignment.
        /// </summary>
        public GameObject m_GPGSLoginAltButton;
        public Text       m_GPGSLoginAltText;
        public GameObject m_PlayConnectAltIcon;
        public GameObject m_GCConnectAltIcon;
    };
}
