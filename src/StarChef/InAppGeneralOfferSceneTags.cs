/*
 * Defines the general offer scene's references: a one-member index enum with value 0, and a
 * serializable struct of pack panels, price and discount labels, actor objects, sparkle animations
 * and VIP value labels.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public enum InAppGeneralOfferSceneIndexTags
	{
		eGeneralOfferSceneMaxSparkleIndex   = 0
	};
	
	[System.Serializable]
	public struct InAppGeneralOfferSceneTags {
		public GameObject m_DiscountPanel;
		public GameObject m_CloseControl;
		public GameObject m_CashPack;
		public GameObject m_CoinPack;
		public GameObject m_GoodiePack;
		public Text	 m_OfferPackHdrText;
		public Text	 m_CashPackText;
		public Text	 m_CoinPackText;
		public Text	 m_GoodiePackText;
		public Text	 m_ExpiresText;
		public Text	 m_TimeText;
		public Text	 m_DiscountPer;
		public Text	 m_OffText;
		public Text	 m_OriginalValueText;
		public Text	 m_OfferValueText;
		
		public GameObject m_ActorMatt;
		public GameObject m_ActorNicole;
		public GameObject m_ActorHector;
		public ActorImages[]  m_ActorImages;
		
		public GameObject   m_BuyControl;
		/// <summary>
		/// The array takes its length from the Inspector and may be empty, so code must check
		/// Length before indexing.
		/// </summary>
		public GameObject[] m_SparkleAnims;
        public Text mVipInappCoinValue;
        public Text mVipBenefitCoinPercent;
        public Text mVipInappCashValue;
        public Text mVipBenefitCashPercent;
        public Text mVipInappGoodiesValue;
        public Text mVipBenefitGoodiesPercent;
	}
}
