/*
 * Holds a currency panel's button, its three currency icons and its amount label as one
 * serializable struct for Inspector assignment.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    [System.Serializable]
    public struct ButtonPanelDetails
    {
        public GameObject m_CurrencyPanelButton;
        public GameObject m_CurrencyPanelCashIcon;
        public GameObject m_CurrencyPanelChefHatsIcon;
        public GameObject m_CurrencyPanelCoinIcon;
        public Text       m_CurrencyPanelAmountText;
    };
}
