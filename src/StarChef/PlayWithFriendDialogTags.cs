/*
 * Collects the play-with-friend dialog's references into a serializable struct: close and Facebook
 * connect controls, a ray glow, cash and Facebook icons, two sparkle animations and its labels.
 */
using UnityEngine;
using UnityEngine.UI;
using PlayWithFriendDialogLocalization = SCLocalization.StringIndex;

namespace StarChef
{
    [System.Serializable]
    public struct PlayWithFriendDialogTags 
    {
        public GameObject m_CloseControl;
        public GameObject m_RayGlowAnim;
        public GameObject m_CashIcon;
        public GameObject m_FBConnectControl;
        public GameObject m_FBConnectIcon;
        public Text m_ConnectText;
        public Text m_CashText;
        public Text m_FBBonusText;
        public Text m_DescriptionText;
        public Text m_AlertText;
        public Text m_HeaderText;
        /// <summary>
        /// These four labels use an m prefix rather than m_, and they are serialized under exactly
        /// these names.
        /// </summary>
        public Text mExchangeText;
        public Text mSaveGameText;
        public Text mMultipleDevicesText;
        public Text mWontSpamText;
        public GameObject m_SparkleAnim1;
        public GameObject m_SparkleAnim2;
    }
}
