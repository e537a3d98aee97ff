/*
 * Holds the notification selection dialog's list, close control and header label for Inspector
 * assignment.
 */
using UnityEngine;
using UnityEngine.UI;
using SCLocalNotificationDialogLocalization = SCLocalization.StringIndex;

namespace StarChef
{
    [System.Serializable]
    public struct LocalNotificationSelectionDialogTags 
    {
        public GameObject m_List;
        public GameObject m_Close;
        public Text       m_HeaderText;
    };
}
