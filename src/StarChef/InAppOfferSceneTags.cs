/*
 * Pairs a one-member enum, eMaxSparkleIndex at 0, with a serializable struct that holds the offer
 * scene's three packs, text labels, close and buy controls, and animations.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public enum InAppOfferSceneSparkleIndexTag
	{
     eMaxSparkleIndex	= 0
    };
	
    [System.Serializable]
    public struct InAppOfferSceneTags {
         public GameObject m_DiscountPanel;
         public GameObject m_CashPack;
         public GameObject m_CoinPack;
         public GameObject m_GoodiesPack;
         public Text m_StarterPackText;
         public Text m_ExpiryText;
         public Text m_timeText;
         public Text m_Pack1Text;
         public Text m_Pack2Text;
         public Text m_Pack3Text;
         public Text m_DiscountPer;
         public Text m_OffText;
         public Text m_OriginalValueText;
         public Text m_OfferValueText;
         public GameObject m_CloseControl;
         public GameObject m_BuyControl;		
         public GameObject m_StarGlowAnim;
         /// <summary>
         /// The length comes from the Inspector and can be zero. Reading index 0 of an empty array
         /// throws IndexOutOfRangeException.
         /// </summary>
         public GameObject[] m_SparkleAnims;
    }
}
