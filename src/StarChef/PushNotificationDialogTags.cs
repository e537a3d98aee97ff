/*
 * Holds the notification prompt's allow and don't-allow controls with their labels, plus header
 * and description labels, for Inspector assignment.
 */
using UnityEngine;
using UnityEngine.UI;
using SCPushNotificatinoDialogLocalization = SCLocalization.StringIndex;
namespace StarChef
{
    [System.Serializable]
    public struct PushNotificationDialogTags 
    {
        public GameObject m_AllowControl;
        public GameObject m_DontAllowControl;
        public Text m_DescriptionText;
        public Text m_AllowText;
        public Text m_DontAllowText;
        public Text m_HeaderText;
    };
}
