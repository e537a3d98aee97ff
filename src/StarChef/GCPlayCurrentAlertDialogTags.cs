/*
 * Holds an alert dialog's yes and no controls with their labels, plus a header and two description
 * labels, for Inspector assignment.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayServicesLocalization = SCLocalization.StringIndex;

namespace StarChef
{
    [System.Serializable]
    public struct GCPlayCurrentAlertDialogTags 
    {
        public GameObject m_NoControl;
        public Text m_NoText;
        public GameObject m_YesControl;
        public Text m_YesText;
        public Text m_Header;
        public Text m_Desc;
        public Text m_Desc2;
    };
}
