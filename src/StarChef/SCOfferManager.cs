using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Runs the player's offers: makes the personal and the combo offer pack from the configured
	/// offers, starts a booster pack once it is paid for (or granted as a reward), and tells the
	/// scenes that registered when a booster pack offer ends.
	/// </summary>
	public class SCOfferManager
	{
		private static SCOfferManager _instance;
		protected Dictionary<object, CSelector> mBoosterPackOfferDidEndTargets = new Dictionary<object, CSelector>();

		public static SCOfferManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCOfferManager();
				}
				return _instance;
			}
		}

		public void SetBoosterPackOfferDidEndTarget(object inTarget, CSelector inSelector)
		{
			mBoosterPackOfferDidEndTargets[inTarget] = inSelector;
		}

		public void RemoveBoosterPackOfferDidEndTarget(object inTarget)
		{
			mBoosterPackOfferDidEndTargets.Remove(inTarget);
		}

		public void BoosterPackOfferDidEnd()
		{
			foreach (CSelector selector in new List<CSelector>(mBoosterPackOfferDidEndTargets.Values))
			{
				selector.Invoke();
			}
		}

		/// <summary>
		/// Called once the offered booster pack is paid for (by the store or in cash): it becomes
		/// active from now.
		/// </summary>
		public void BoosterPackPurchaseDidComplete()
		{
			SCUserBoosterPackInfo boosterPackInfo = SCUserDetailsManager.Instance.GetBoosterPackInfo();
			if (boosterPackInfo != null)
			{
				boosterPackInfo.SetPurchasedTime(SCGameTimeManager.Instance().GetCurrentTime());
				SCInAppOfferConfigManager.Instance.PostBoosterInfoToServerOfId(boosterPackInfo.GetId(), 1);
			}
		}

		/// <summary>
		/// Starts a booster pack given as a reward.
		/// </summary>
		public void EnableBoosterPack(SCUserBoosterPackInfo inBoosterPackInfo)
		{
			if (inBoosterPackInfo != null)
			{
				inBoosterPackInfo.SetPurchasedTime(SCGameTimeManager.Instance().GetCurrentTime());
			}
		}

		/// <summary>
		/// Adds the goodies booster packs of a segment message ("booster_p_info").
		/// </summary>
		public void LoadSegmentTargetGoodyBoosterPack(Dictionary<string, object> inConfig)
		{
			if (inConfig != null && inConfig.ContainsKey("booster_p_info"))
			{
				SCInAppOfferConfigManager.Instance.LoadBoosterPacksFromJson(inConfig["booster_p_info"] as Dictionary<string, object>,
					(int)SCOfferSourceType.eSCOfferSourceSEGTAR, -1);
			}
		}

		public bool IsComboOfferPackAvailable()
		{
			SCUserOfferStore comboOfferPack = SCUserDetailsManager.Instance.GetComboOfferPack();
			return comboOfferPack != null && comboOfferPack.CanDisplay();
		}

		/// <summary>
		/// When no combo pack is on offer, offers the first active, unlocked combo offer other
		/// than the last one.
		/// </summary>
		public void CheckAndGenerateComboOfferPack()
		{
			SCUserOfferStore comboOfferPack = SCUserDetailsManager.Instance.GetComboOfferPack();
			if (comboOfferPack != null && !comboOfferPack.CanDisplay())
			{
				SCOfferStore offer = FindOffer(comboOfferPack.GetOfferStoreID(), true, null);
				if (offer != null)
				{
					comboOfferPack.StartOffer(offer, SCGameTimeManager.Instance().GetCurrentTime());
				}
			}
		}

		/// <summary>
		/// When no personal pack is on offer, offers the first active, unlocked single-reward
		/// offer aimed at the player's in-app segment group, other than the last one, and counts it.
		/// </summary>
		public void CheckAndGeneratePersonalOfferPack()
		{
			SCUserOfferStore personalOfferPack = SCUserDetailsManager.Instance.GetPersonalOfferPack();
			if (personalOfferPack != null && !personalOfferPack.CanDisplay())
			{
				string segmentId = SCGameConfigManager.Instance().GetInAppSegGroupId().ToString();
				SCOfferStore offer = FindOffer(personalOfferPack.GetOfferStoreID(), false, segmentId);
				if (offer != null)
				{
					double now = SCGameTimeManager.Instance().GetCurrentTime();
					personalOfferPack.StartOffer(offer, now);
					SCUserDetailsManager.Instance.SetPersonalOfferPackTime(now);
					SCUserDetailsManager.Instance.SetPersonalOfferPackCount(SCUserDetailsManager.Instance.GetPersonalOfferPackCount() + 1);
				}
			}
		}

		protected SCOfferStore FindOffer(string inLastId, bool inCombo, string inSegmentId)
		{
			uint level = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			foreach (string packId in SCInAppOfferConfigManager.Instance.GetAllGeneralOfferPackIds())
			{
				SCOfferStore offer = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(packId);
				if (packId != inLastId && offer.IsComboOffer() == inCombo && offer.IsActive()
					&& offer.GetOfferPackUnlockAtLevel() <= level
					&& (inSegmentId == null || offer.GetOfferSegmentID() == inSegmentId))
				{
					return offer;
				}
			}
			return null;
		}
	}
}
