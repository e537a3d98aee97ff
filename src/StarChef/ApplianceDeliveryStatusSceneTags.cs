/*
 * Groups the references for one appliance delivery status view into a serializable struct, so a
 * Unity component that holds it as a field can have each reference assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using SCApplianceDeliverySceneLocalization = SCLocalization.StringIndex;

namespace StarChef
{
    [System.Serializable]
    public struct ApplianceDeliveryStatusSceneTags
    {
        public GameObject    m_Image1;
        public UnityEngine.UI.Image m_DefaultProgressBar;
        public UnityEngine.UI.Image m_PilProgressBar;
        public GameObject    m_CashIcon;
        public UnityEngine.UI.Button  m_InsantDeliveryButton;
        public UnityEngine.UI.Text    m_TimeRemainingText;
        public UnityEngine.UI.Text    m_InsantDeliverText;
        public UnityEngine.UI.Text    m_NameText;
    };
}
