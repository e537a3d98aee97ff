using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The offer packs and booster packs of the in-app store: the "offer_store" and
	/// "booster_packs" lists of the inapp_details bundle, plus those that segment messages add
	/// (which replace a pack of the same id).
	/// </summary>
	public class SCInAppOfferConfigManager
	{
		private static SCInAppOfferConfigManager _instance;
		protected List<SCOfferStore> mOfferStores = new List<SCOfferStore>();
		protected List<SCBoosterPackInfo> mBoosterPackInfos = new List<SCBoosterPackInfo>();

		public static SCInAppOfferConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCInAppOfferConfigManager();
				}
				return _instance;
			}
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mOfferStores.Clear();
			mBoosterPackInfos.Clear();
			LoadOfferPacksFromJson(inJsonValue, (int)SCOfferSourceType.eSCOfferSourceServer, -1);
			LoadBoosterPacksFromJson(inJsonValue, (int)SCOfferSourceType.eSCOfferSourceServer, -1);
		}

		public void LoadOfferPacksFromJson(Dictionary<string, object> inJsonValue, int inSource, int inSourceId)
		{
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "offer_store"))
			{
				SCOfferStore offer = new SCOfferStore();
				offer.InitFromJSON(entry);
				offer.SetOfferSource(inSource);
				offer.SetOfferSourceId(inSourceId);
				mOfferStores.RemoveAll(inOld => inOld.GetOfferStoreID() == offer.GetOfferStoreID());
				mOfferStores.Add(offer);
			}
		}

		public void LoadBoosterPacksFromJson(Dictionary<string, object> inJsonValue, int inSource, int inSourceId)
		{
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "booster_packs"))
			{
				SCBoosterPackInfo pack = new SCBoosterPackInfo();
				pack.InitFromJSON(entry);
				pack.SetOfferSource(inSource);
				pack.SetOfferSourceId(inSourceId);
				mBoosterPackInfos.RemoveAll(inOld => inOld.GetId() == pack.GetId());
				mBoosterPackInfos.Add(pack);
			}
		}

		public List<SCBoosterPackInfo> GetBoosterPackInfos()
		{
			return mBoosterPackInfos;
		}

		/// <summary>
		/// Null for an id no offer has.
		/// </summary>
		public SCOfferStore GetOfferStoreDetailsForID(string inPackId)
		{
			return mOfferStores.Find(inOffer => inOffer.GetOfferStoreID() == inPackId);
		}

		/// <summary>
		/// The offers the store's offer tab lists: those marked for display and active now.
		/// </summary>
		public List<string> GetAvailablePackIds()
		{
			List<string> ids = new List<string>();
			foreach (SCOfferStore offer in mOfferStores)
			{
				if (offer.GetOfferShouldDisplay() && offer.IsActive())
				{
					ids.Add(offer.GetOfferStoreID());
				}
			}
			return ids;
		}

		public List<string> GetAllGeneralOfferPackIds()
		{
			List<string> ids = new List<string>();
			foreach (SCOfferStore offer in mOfferStores)
			{
				if (offer.GetOfferType() == (uint)SCOfferType.eSCOfferTypeGeneral)
				{
					ids.Add(offer.GetOfferStoreID());
				}
			}
			return ids;
		}

		/// <summary>
		/// The starter pack that unlocks at inLevel; empty when there is none.
		/// </summary>
		public string GetStarterPackIdForLevel(uint inLevel)
		{
			SCOfferStore offer = mOfferStores.Find(inOffer => inOffer.GetOfferType() == (uint)SCOfferType.eSCOfferTypeStarter
				&& inOffer.GetOfferPackUnlockAtLevel() == inLevel);
			return offer != null ? offer.GetOfferStoreID() : string.Empty;
		}

		public bool IsOfferExistForLevel(uint inLevel)
		{
			return mOfferStores.Exists(inOffer => inOffer.GetOfferPackUnlockAtLevel() == inLevel);
		}

		public bool IsStarterPack(string inPackId)
		{
			SCOfferStore offer = GetOfferStoreDetailsForID(inPackId);
			return offer != null && offer.GetOfferType() == (uint)SCOfferType.eSCOfferTypeStarter;
		}

		public bool IsComboOffer(string inPackId)
		{
			SCOfferStore offer = GetOfferStoreDetailsForID(inPackId);
			return offer != null && offer.IsComboOffer();
		}

		/// <summary>
		/// The offer type of the pack; 0 for an unknown id.
		/// </summary>
		public uint GetOfferPackTpye(string inPackId)
		{
			SCOfferStore offer = GetOfferStoreDetailsForID(inPackId);
			return offer != null ? offer.GetOfferType() : 0;
		}

		/// <summary>
		/// A new list of the offers that name inLanguageKey; null when none does.
		/// </summary>
		public SCInAppOfferStoreInfo GetOfferStoresWithLanguageKey(string inLanguageKey)
		{
			SCInAppOfferStoreInfo offers = new SCInAppOfferStoreInfo();
			foreach (SCOfferStore offer in mOfferStores)
			{
				if (offer.DoesLanguageKeyExist(inLanguageKey))
				{
					offers.Add(offer);
				}
			}
			return offers.Count > 0 ? offers : null;
		}

		/// <summary>
		/// Tells the server the pack's state: 0 viewed, 1 bought.
		/// </summary>
		public void PostOfferInfoToServerOfId(string inPackId, int inState = 0)
		{
			PostPackState("offer", inPackId, inState);
		}

		public void PostBoosterInfoToServerOfId(int inBoosterId, int inState = 0)
		{
			PostPackState("booster", inBoosterId, inState);
		}

		protected void PostPackState(string inKind, object inId, int inState)
		{
			Dictionary<string, object> param = new Dictionary<string, object>();
			param.Add("kind", inKind);
			param.Add("id", inId);
			param.Add("state", inState);
			SCNetworkInterface.Instance().PostRequest(param, SC_MESSAGE_TYPE.SCM_INAPP_PACK_STATE, this, null, null, null, true);
		}
	}
}
