/*
 * Wraps the overlay's single message label for Inspector assignment.
 */
using UnityEngine;
using UnityEngine.UI;
using OverlayMessageLocalizatoon = SCLocalization.StringIndex;

namespace StarChef
{
    [System.Serializable]
    public struct OverlayMessageTags 
    {
        public Text m_Message;
    }
}
