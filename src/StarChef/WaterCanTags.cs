/*
 * Groups a water can's base object, fill image and tick object into a serializable struct for
 * Inspector assignment.
 */
namespace StarChef
{
    using UnityEngine;
    using UnityEngine.UI;
    using System;

    [System.Serializable]
    public struct WaterCanTags
    {
        public GameObject m_Base;
        public Image m_Fill;
        public GameObject m_Tick;
    }
}
