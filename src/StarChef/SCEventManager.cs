/*
 * Collects the game's analytics reporting into one shared object. Each public Send method turns a
 * gameplay, social, ad or store action into one or more Apsalar events, and some of them also feed
 * SegTar, Facebook app events, Localytics or network posts. Many methods store a label through
 * SCUserDetailsManager.SetLastEventTriggered, and SendInAppEvents reads that label back into its
 * payer-state metadata, so the order of calls changes what a purchase reports. Localytics counters
 * go through SendLocalyticsEventWithAttribute(s), which fold values into stored per-user state and
 * then flush them under per-event limits. The only state held here is the bypass pair, which
 * SetBypassGlobalVariables must fill before SendBypassWithCashEvents reads and resets it.
 */
namespace StarChef
{
	using System;
	using System.Text;
	using System.Collections.Generic;
	using Neuron;
	using UnityEngine;
	using UnityEngine.UI;
	using Facebook.Unity;

	/// <summary>
	/// Apart from the two bypass fields, every value read or written here lives in other managers
	/// such as SCUserDetailsManager, SCEventConfigManager and PlayerPrefs, so two calls see the
	/// same data only through those managers.
	/// </summary>
	class SCEventManager
	{
		/// <summary>
		/// Name of the object being bypassed. SetBypassGlobalVariables sets it, and
		/// SendBypassWithCashEvents reports it and then resets it to empty.
		/// </summary>
		private string m_InstantBypassObject;
		/// <summary>
		/// Bypass category code picked by SetBypassGlobalVariables. 0 is the reset value and
		/// matches no case in SendBypassWithCashEvents, so for it only the LevelvsBypassWithCash
		/// event is sent.
		/// </summary>
		private int m_InstantBypassType;

		/// <summary>
		/// Created once when the type is first used. The private constructor leaves Instance as the
		/// only way in, and all bypass state lives on this single object.
		/// </summary>
		private static readonly SCEventManager instance = new SCEventManager();

		/// <summary>
		/// Returns the one object the static initializer built, on every call. There is no lazy
		/// creation, so no extra locking is needed to get it.
		/// </summary>
		public static SCEventManager Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// Starts with no pending bypass, which is the same state SendBypassWithCashEvents returns
		/// to after each report.
		/// </summary>
		private SCEventManager()
		{
			m_InstantBypassObject = string.Empty;
			m_InstantBypassType = 0;
		}

		~SCEventManager()
		{

		}

		public void SendEvent(string eventName, string eventPayLoad)
		{
		}

		/// <summary>
		/// Sends the raw name to Apsalar and records it as the last event. If Localytics event 2
		/// may log, it also sends the name split at its first dot, e.g. "Intro.Step3" becomes
		/// attribute "Intro" = "Step3".
		/// </summary>
		public void SendTutorialEvent(string eventName, string eventPayLoad = "")
		{
			// The Apsalar event and the last-event record go out before the Localytics check, so
			// they are sent even when Localytics event 2 is not configured or cannot log.
			Apsalar.SendEvent(eventName);
			SCUserDetailsManager.Instance.SetLastEventTriggered(eventName);

			// A null lookup or CanLog() returning false skips the split below completely, so the
			// need for a dot in the name applies only when this branch runs.
			SCEventInfo eventInfo = SCEventConfigManager.Instance.GetLocalyticsEventInfo(2);
			if( eventInfo != null && eventInfo.CanLog() )
			{
				// The name must contain a dot. With IndexOf returning -1, Substring(0, -1) throws
				// ArgumentOutOfRangeException.
				int dotIndex = eventName.IndexOf('.');
				string attribName = eventName.Substring(0, dotIndex);
				// Takes everything after the first dot. "A.B.C" gives key "A" and value "B.C".
				string attribValue = eventName.Substring((attribName.Length + 1), eventName.Length - attribName.Length - 1);
				// This is a fresh one-entry dictionary on every call. SendLocalyticsEvent tags it
				// directly, so it never enters the stored per-user state that
				// SendLocalyticsEventWithID counts and limits.
				Dictionary<string, string> attribDictionary = new Dictionary<string, string>();
				attribDictionary.Add(attribName, attribValue);
				SendLocalyticsEvent(eventInfo.GetName(), attribDictionary);
			}
		}

		/// <summary>
		/// Does the same two steps that open SendTutorialEvent and that make up
		/// SendNonAssignedEvent. The raw name goes to Apsalar and becomes the last event that a
		/// later SendInAppEvents call puts into its metadata.
		/// </summary>
		public void SendApsalarEvent(string eventName, string eventPayLoad)
		{
			Apsalar.SendEvent(eventName);
			SCUserDetailsManager.Instance.SetLastEventTriggered(eventName);
		}

		/// <summary>
		/// Reports one store purchase attempt to Apsalar, records payer-state metadata, and for
		/// successful purchases also sends a SegTar in-app event when SegTar is enabled. packType 1
		/// and 2 are branched on offerPackType, and 3 is a goodies pack.
		/// </summary>
		public void SendInAppEvents(string packName, string boxName, uint packType, uint boughtCount, double cost, double localCost, string localCurrency, bool purchaseSuccess, string packID, uint offerPackType)
		{
			//Apsalar
			string pack_name = packName.Replace(" ", "_");

			// The level is read once and cast to int. It is used both for the IAP event value and
			// for the payer-state metadata below, so both describe the same level.
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Pack types 1 and 2 share one branch, and the event name and suffix come only from
			// offerPackType. This branch does not check purchaseSuccess, so failed attempts on
			// these pack types are reported here too, and unknown offer types send no IAP event.
			if (packType == 1 || packType == 2)
			{
				switch (offerPackType)
				{
				case 0: //Pack.TYPE_NORMAL
					// Example: packID "p10" with offer type 0 at level 7 sends IAP_Purchases with
					// "p10_Normal" and "level_007".
					Apsalar.SendEvent("IAP_Purchases", Neuron.CUtilities.CStringWithFormat("%s_Normal", packID), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					break;
				case 1: //Pack.TYPE_STARTER_PACK:
					Apsalar.SendEvent("IAP_Purchases", Neuron.CUtilities.CStringWithFormat("%s_Starter", packID), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					break;
				case 2: //Pack.TYPE_OFFERPACK:
					// Offer and booster packs go under IAP_Offer, while normal and starter packs
					// above go under IAP_Purchases. Any change to the grouping has to keep the two
					// event names apart.
					Apsalar.SendEvent("IAP_Offer", Neuron.CUtilities.CStringWithFormat("%s_Offer", packID), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					break;
				case 3: //Pack.TYPE_SPECIAL_PACK:
					Apsalar.SendEvent("IAP_Offer", Neuron.CUtilities.CStringWithFormat("%s_Booster", packID), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					break;
				default:
					break;
				}
			}
			else if (packType == 3) //goodies
			{
				if (purchaseSuccess)
				{
					// Goodies packs are reported only on success, and they use the underscore form
					// of the pack name built at the top of the method.
					Apsalar.SendEvent(SCEventNames.INAPP_TRADE_GOODIES_PACK_PURCHASE_SUCCESS_APSALAR, "goodies_pack_name", pack_name);
				}
			}

			if (purchaseSuccess)
			{
				SCEventInfo eventInfo = null;
				eventInfo = SCEventConfigManager.Instance.GetLocalyticsEventInfo(11);
			}

			// All of these are read before the purchase counter is advanced below, so the metadata
			// and the Purchase_NNN label both describe the state at the moment of this call.
			int inAppPurchaseCount = SCUserDetailsManager.Instance.GetInAppPurchaseNumber();
			int daysSinceLastPurchase = SCUserDetailsManager.Instance.GetDaysSinceLastInappPurchase();
			int daysSinceInstallation = SCUserDetailsManager.Instance.GetDaysSinceInstall();
			// This is whatever label the most recent SetLastEventTriggered call stored, for
			// example "LevelCompleted" from SendLevelCompletedEvents or "Social_interations" from
			// a gift event.
			string lastEventString = SCUserDetailsManager.Instance.GetLastEventTriggered();
			int cashBalance = SCUserDetailsManager.Instance.GetCashCount();
			int coinBalance = SCUserDetailsManager.Instance.GetCoinsCount();
			// Payer-state metadata in the order pack, cost (truncated to int), level, days since
			// install, days since last purchase, coins, cash, last event. Example: "Big
			// Box_4_12_30_5_900_20_LevelCompleted". The pack name keeps its spaces here.
			string metaDataCombo = Neuron.CUtilities.CStringWithFormat("%s_%d_%d_%d_%d_%d_%d_%s", packName, (int)cost, currentLevelNumber, daysSinceInstallation, daysSinceLastPurchase, coinBalance, cashBalance, lastEventString);
			// The purchase counter is zero-padded to three digits, so the 7th call is
			// "Purchase_007".
			string inGameEevent = Neuron.CUtilities.CStringWithFormat("Purchase_%03d", inAppPurchaseCount);
			Apsalar.SendEvent("Payer_States", inGameEevent, metaDataCombo);
			// The counter is advanced on every call, whether purchaseSuccess is true or false.
			SCUserDetailsManager.Instance.SetInAppPurchaseNumber(inAppPurchaseCount + 1);

			// SegTar reporting needs both the config flag and a successful purchase. Failed
			// purchases stop at the Apsalar events above.
			if( SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() && purchaseSuccess )
			{
				SegTar.STEInAppEvent inappEventData = new global::SegTar.STEInAppEvent();
				
				// Both IDs start empty, so SegTar gets an empty productID unless the bundle check
				// below matches.
				string currentBodleID = "";
				string productIDNS = "";
				
				// currentBodleID is set only when packID already contains the bundle identifier.
				// In every other case productIDNS stays empty.
				if( packID.Contains(SCUtilities.GetBundleIdentifier()) == true )
				{
					currentBodleID = SCUtilities.GetBundleIdentifier() + "." + packID;
				}
				
				string localBundle = SCUtilities.GetBundleIdentifier();
				
				// Worked case with bundle "a.b" and packID "a.b.gems": currentBodleID becomes
				// "a.b.a.b.gems", IndexOf returns 0, and Substring(4) leaves "a.b.gems". When the
				// check above did not match, currentBodleID is still empty and IndexOf returns -1.
				int idx = currentBodleID.IndexOf( localBundle );
				
				if (idx!=-1)
				{
					// Strips the bundle prefix plus the dot that was added, so productIDNS ends up
					// equal to packID whenever packID contains the bundle identifier.
					productIDNS = currentBodleID.Substring(localBundle.Length+1);
				}
				
				// Uses the same pack-type and offer-type split as the Apsalar branch at the top.
				// Each case fills the same fields and differs only in eventName, so a new offer
				// type needs a case here and one there.
				if (packType == 1 || packType == 2)
				{
					switch (offerPackType)
					{
					case 0: //Pack.TYPE_NORMAL
						inappEventData.eventName = "Normal_Pack_Purchased";
						inappEventData.productName = packName;
						// The currency is always reported as "USD" with the cost passed in.
						// localCost and localCurrency are not sent here.
						inappEventData.currencyCode = "USD";
						inappEventData.productID = productIDNS;
						// Each call reports a quantity of 1 whatever boughtCount holds, and
						// productCost is the cost argument as given.
						inappEventData.productQuanity = 1;
						
						inappEventData.productCost = cost;
						
						SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendInAppEvent(inappEventData);
						break;
					case 1: //Pack.TYPE_STARTER_PACK:
						inappEventData.eventName = "Starter_Pack_Purchased";
						inappEventData.productName = packName;
						inappEventData.currencyCode = "USD";
						inappEventData.productID = productIDNS;
						inappEventData.productQuanity = 1;
						
						inappEventData.productCost = cost;
						
						SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendInAppEvent(inappEventData);
						break;
					case 2: //Pack.TYPE_OFFERPACK:
						inappEventData.eventName = "Offer_Pack_Purchased";
						inappEventData.productName = packName;
						inappEventData.currencyCode = "USD";
						inappEventData.productID = productIDNS;
						inappEventData.productQuanity = 1;
						
						inappEventData.productCost = cost;
						
						SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendInAppEvent(inappEventData);
						break;
					case 3: //Pack.TYPE_SPECIAL_PACK:
						inappEventData.eventName = "Booster_Pack_Purchased";
						inappEventData.productName = packName;
						inappEventData.currencyCode = "USD";
						inappEventData.productID = productIDNS;
						inappEventData.productQuanity = 1;
						
						inappEventData.productCost = cost;
						
						SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendInAppEvent(inappEventData);
						break;
					default:
						break;
					}
				}
			}
		}

		public void SendInAppStoreEnterEvent(bool entered)
		{
		}

		public void SendInAppStorePackTappedEvent(int packType, string packName)
		{
			string pack_name = packName.Replace(" ", "_");
			string inAppStoreNameAttrib = string.Empty;
		}

		public void SendInAppStorePackPurchasedEvent(int packType, string packName, double packCost, bool purchase_success)
		{
			// Spaces become underscores, so "Big Box" is reported as "Big_Box". The same
			// underscore form is what reaches the SegTar cancellation below.
			string pack_name = packName.Replace(" ", "_");
			string storePurchaseNameAttrib = string.Empty;
			string storePurchaseValueAttrib = string.Empty;

			// Only pack types 1 and 2 report anything: 1 is labelled cash_store and 2 coin_store.
			// Any other type sends nothing, whether the purchase succeeded or was cancelled.
			if (purchase_success)
			{
				if (packType == 1)
				{
					Apsalar.SendEvent(SCEventNames.INAPP_STORE_PURCHASE_SUCCESS_APSALAR, "cash_store", pack_name);
				}
				else if (packType == 2)
				{
					Apsalar.SendEvent(SCEventNames.INAPP_STORE_PURCHASE_SUCCESS_APSALAR, "coin_store", pack_name);
				}
			}
			else
			{
				if (packType == 1)
				{
					// The SegTar cancellation goes out before the Apsalar event, and only for pack
					// types 1 and 2.
					SendPackPurchaseCancelledEvent(packType, packCost, pack_name);
					Apsalar.SendEvent(SCEventNames.INAPP_STORE_PURCHASE_CANCELLED_APSALAR, "cash_store", pack_name);
				}
				else if (packType == 2)
				{
					SendPackPurchaseCancelledEvent(packType, packCost, pack_name);
					Apsalar.SendEvent(SCEventNames.INAPP_STORE_PURCHASE_CANCELLED_APSALAR, "coin_store", pack_name);
				}
			}
		}
		
		public void SendIndividualInAppEvents(int packType, int packNum, int currencyBeforeInApp, int cash_before_goodie_purchase = 0)
		{
			// Each case builds its own event name and attaches the current level together with the
			// balance the caller passes in from before the purchase. The extra
			// cash_before_goodie_purchase value goes out only for goodie packs (3) and chef-hat
			// packs (6).
			switch (packType)
			{
			case 1:
			{
				string cashPurchaseEvent = Neuron.CUtilities.CStringWithFormat("Cash_pack_{0}.purchsed", packNum);
				Apsalar.SendEvent(cashPurchaseEvent, "level_purchased", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber(), "cash_before_purchase", currencyBeforeInApp);
			}
			break;
			case 2:
			{
				string coinPurchaseEvent = Neuron.CUtilities.CStringWithFormat("Coin_pack_{0}.purchsed", packNum);
				Apsalar.SendEvent(coinPurchaseEvent, "level_purchased", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber(), "coin_before_purchase", currencyBeforeInApp);
			}
			break;
			case 3:
			{
				string goodiePurchaseEvent = Neuron.CUtilities.CStringWithFormat("Goodie_pack_{0}.purchsed", packNum);
				Apsalar.SendEvent(goodiePurchaseEvent, "level_purchased", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber(), "goodie_before_purchase", currencyBeforeInApp, "cash_before_goodie_purchase", cash_before_goodie_purchase);
			}
			break;
			// Type 4 is accepted and sends nothing.
			case 4: //Pack.TYPE_PASSWORD_PACK:
				break;
			case 5:
			{
				// Personal packs use one fixed event name, with no pack number in it.
				string personalPackPurchaseEvent = "Personal_pack.purchsed";
				Apsalar.SendEvent(personalPackPurchaseEvent, "level_purchased", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber(), "cash_before_purchase", currencyBeforeInApp);
			}
			break;
			case 6:
			{
				string chefHatPurchaseEvent = Neuron.CUtilities.CStringWithFormat("ChefHats_pack_{0}.purchsed", packNum);
				Apsalar.SendEvent(chefHatPurchaseEvent, "level_purchased", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber(), "chef_hats_before_purchase", currencyBeforeInApp, "cash_before_chef_hats_purchase", cash_before_goodie_purchase);
			}
			break;
			default:
				break;
			}
		}
		
		public void SendStarterPackPurchaseEvents(string packName, double duration, bool purchase_success)
		{
			string pack_name = packName.Replace(" ", "_");
			string starterPackNameAttrib = string.Empty;
			string starterPackValueAttrib = string.Empty;

			// A successful purchase reports the current level and the duration the pack was shown.
			// A closed pack reports only its underscore name, so duration is sent only on success.
			if (purchase_success)
			{
				Apsalar.SendEvent(SCEventNames.STARTER_PACK_PURCHASED_APSALAR, "level_purchased", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber(), "purchased_duration", duration);
			}
			else
			{
				Apsalar.SendEvent(SCEventNames.STARTER_PACK_CLOSED_APSALAR, "pack_name", pack_name);
			}
		}

		public void SendOfferPackPurchasedEvent(string packName)
		{
			uint currentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// The level is appended without padding, so "Gold" at level 12 becomes "Gold_lvl12".
			// This differs from the three-digit level_NNN form used by most other events.
			string pack_name = Neuron.CUtilities.CStringWithFormat("%s_lvl%d", packName, (int)currentLevelNumber);
			Apsalar.SendEvent(SCEventNames.OFFER_PACK_PURCHASED_APSALAR, "offer_packs", pack_name, null);
		}
		
		public void SendFirstPurchaseEvent()
		{
			// Apsalar always gets the plain FirstPurchase event. The SegTar one-time version goes
			// out only when SendGrowFirstPurchaseEvent finds SegTar events enabled.
			Apsalar.SendEvent("FirstPurchase");
			SendGrowFirstPurchaseEvent();
		}
		
		/// <summary>
		/// Only the goodies currency sends anything. The cash and coin branches are empty.
		/// </summary>
		public void SendVirtualItemPurchaseEvent(string virtualItem, string virtualCurrency, int cost, int quantity)
		{
			string item_name = virtualItem.Replace(" ", "_");
			// The bucket is chosen from cost times quantity. Cost 4 at quantity 3 gives 12, which
			// is "11_20".
			int finalValue = cost * quantity;
			
			// string.Compare with two arguments is case-sensitive and culture-sensitive, so
			// virtualCurrency has to match the SCEventNames constant exactly, case included, to
			// take a branch.
			if (string.Compare(SCEventNames.VIRTUAL_CURRENCY_CASH, virtualCurrency) == 0)
			{}
			else if(string.Compare(SCEventNames.VIRTUAL_CURRENCY_COINS, virtualCurrency) == 0)
			{
				
			}
			else if (string.Compare(SCEventNames.VIRTUAL_CURRENCY_GOODIES, virtualCurrency) == 0)
			{
				string goodiesRange = string.Empty;
				
				// Upper bounds are inclusive, so exactly 5 gives "0_5" and 6 starts "6_10". A
				// product of zero or below also falls in "0_5".
				if (finalValue <= 5)
				{
					goodiesRange = "0_5";
				}
				else if(finalValue<=10)
				{
					goodiesRange = "6_10";
				}
				else if(finalValue<=20)
				{
					goodiesRange = "11_20";
				}
				else if(finalValue<=30)
				{
					goodiesRange = "21_30";
				}
				else if(finalValue<=40)
				{
					goodiesRange = "31_40";
				}
				else if(finalValue<=50)
				{
					goodiesRange = "41_50";
				}
				else if(finalValue<=75)
				{
					goodiesRange = "51_75";
				}
				else if(finalValue<=100)
				{
					goodiesRange = "76_100";
				}
				else if(finalValue<=150)
				{
					goodiesRange = "101_150";
				}
				else if(finalValue<=200)
				{
					goodiesRange = "151_200";
				}
				else if(finalValue<=300)
				{
					goodiesRange = "201_300";
				}
				else if(finalValue<=500)
				{
					goodiesRange = "301_500";
				}
				else if(finalValue<=1000)
				{
					goodiesRange = "501_1000";
				}
				else
				{
					goodiesRange = "Greater_than_1000";
				}
				
				// The underscore item name and the bucket go to Apsalar. The goodies-consumed fun
				// nugget follows with zero counts, which that attribute does not read.
				Apsalar.SendEvent("Goodies.Sink.New", item_name, goodiesRange);
				SendFunNuggetsEvent((int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_GOODIES_CONSUMED, 0, 0);

			}
		}
		
		#region Simple Event based on Entity Purchase
		/// <summary>
		/// Reports a virtual item purchase by entity type. For appliance-style types with a
		/// non-negative entityID that currently has a sale, the _SALE events are sent instead of
		/// the regular ones.
		/// </summary>
		public void SendSimplePurchaseEvent(int type, string purchsedName, int entityID = -1)
		{
			// Spaces are replaced before any event is built, so every Apsalar value below,
			// including the gd_ garden variants, carries the underscore form.
			purchsedName = purchsedName.Replace(" ", "_");
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

			switch (type)
			{
			case 1:
				{
					// entityID -1 is the default and means no sale lookup is done.
					if (entityID != -1 && SCSalesManager.Instance.HasAnyOffersForAppliances() && SCSalesManager.Instance.HasAnyOffersForApplianceWithId(entityID))
					{
						Apsalar.SendEvent("Virtual.Item.Purchased_SALE", "Appliances", purchsedName);
						Apsalar.SendEvent("LevelvsAppliances_SALE", purchsedName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					}
					else
					{
						// The regular path also records the last event and fires fun-nuggets
						// attribute 1. The sale path for this type does neither, so after a sale
						// purchase the previous last event stays in place.
						Apsalar.SendEvent("Virtual.Item.Purchased", "Appliances", purchsedName);
						Apsalar.SendEvent("LevelvsAppliances", purchsedName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
						SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_Appliances");
						SendFunNuggetsEvent(1);
					}
					break;
				}
			case 2:
				{
					Apsalar.SendEvent("Virtual.Item.Purchased", "Staff", purchsedName);
					Apsalar.SendEvent("LevelvsStaff", purchsedName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					// Staff passes zero counts explicitly. The other types rely on the default
					// arguments, which are also zero.
					SendFunNuggetsEvent(3, 0, 0);
					SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_Staff");
					break;
				}
			case 3:
				{
					Apsalar.SendEvent("Virtual.Item.Purchased", "Backyard_seed", purchsedName);
					// Unlike the other types, this level event puts the padded level before the
					// item name.
					Apsalar.SendEvent("LevelvsBackyardHarvest", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber), purchsedName);
					SendFunNuggetsEvent(12);
					SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_backyardseed");
					break;
				}
			case 4:
				{
					Apsalar.SendEvent("Virtual.Item.Purchased", "Table", purchsedName);
					Apsalar.SendEvent("LevelvsTables", purchsedName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					SendFunNuggetsEvent(4);
					SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_Table");
					break;
				}
			case 5:
				{
					// Restaurant wall decor uses the same three-part sale test as type 1. It
					// checks HasAnyOffersForApplianceWithId with this entity's ID even though the
					// item is decor.
					if (entityID != -1 && SCSalesManager.Instance.HasAnyOffersForAppliances() && SCSalesManager.Instance.HasAnyOffersForApplianceWithId(entityID))
					{
						Apsalar.SendEvent("Virtual.Item.Purchased_SALE", "Rest.Wall.Decor", purchsedName);
						Apsalar.SendEvent("LevelvsRest.Wall.Decors_SALE", purchsedName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					}
					else
					{
						// Without a sale this records the last event and fires fun-nuggets
						// attribute 7. Restaurant floor decor below uses the same attribute.
						Apsalar.SendEvent("Virtual.Item.Purchased", "Rest.Wall.Decor", purchsedName);
						Apsalar.SendEvent("LevelvsRest.Wall.Decors", purchsedName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
						SendFunNuggetsEvent(7);
						SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_RestWallDecor");
					}
					break;
				}
			case 6:
				{
					if (entityID != -1 && SCSalesManager.Instance.HasAnyOffersForAppliances() && SCSalesManager.Instance.HasAnyOffersForApplianceWithId(entityID))
					{
						Apsalar.SendEvent("Virtual.Item.Purchased_SALE", "Rest.Floor.Decor", purchsedName);
						Apsalar.SendEvent("LevelvsRest.Floor.Decors_SALE", purchsedName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					}
					else
					{
						Apsalar.SendEvent("Virtual.Item.Purchased", "Rest.Floor.Decor", purchsedName);
						Apsalar.SendEvent("LevelvsRest.Floor.Decors", purchsedName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
						SendFunNuggetsEvent(7);
						SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_RestFloorDecor");
					}
					break;
				}
			case 7:
				{
					if (entityID != -1 && SCSalesManager.Instance.HasAnyOffersForAppliances() && SCSalesManager.Instance.HasAnyOffersForApplianceWithId(entityID))
					{
						Apsalar.SendEvent("Virtual.Item.Purchased_SALE", "Kitchen.Wall.Decor", purchsedName);
						Apsalar.SendEvent("LevelvsKitchen.Wall.Decor_SALE", purchsedName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					}
					else
					{
						// Kitchen wall and kitchen floor decor both fire fun-nuggets attribute 6.
						// Their last-event labels are lower-case forms such as
						// "Virtual.Item.Purchased_kitchenwallDecor".
						Apsalar.SendEvent("Virtual.Item.Purchased", "Kitchen.Wall.Decor", purchsedName);
						Apsalar.SendEvent("LevelvsKitchen.Wall.Decor", purchsedName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
						SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_kitchenwallDecor");
						SendFunNuggetsEvent(6);
					}
					break;
				}
			case 8:
				{
					if (entityID != -1 && SCSalesManager.Instance.HasAnyOffersForAppliances() && SCSalesManager.Instance.HasAnyOffersForApplianceWithId(entityID))
					{
						Apsalar.SendEvent("Virtual.Item.Purchased_SALE", "Kitchen.Floor.Decor", purchsedName);
						Apsalar.SendEvent("LevelvsKitchen.Floor.Decor_SALE", purchsedName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					}
					// For this type, and for 9, 16 and 17, the regular events and the last-event
					// update are sent whether or not the sale events were also sent.
					Apsalar.SendEvent("Virtual.Item.Purchased", "Kitchen.Floor.Decor", purchsedName);
					Apsalar.SendEvent("LevelvsKitchen.Floor.Decor", purchsedName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_kitchenfloorDecor");
					SendFunNuggetsEvent(6);
					break;
				}
			case 9:
				{
					if (entityID != -1 && SCSalesManager.Instance.HasAnyOffersForAppliances() && SCSalesManager.Instance.HasAnyOffersForApplianceWithId(entityID))
					{
						// Backyard decor sends only the _SALE purchase event on sale, and no
						// LevelvsX event on either path.
						Apsalar.SendEvent("Virtual.Item.Purchased_SALE", "Backyard.Decor", purchsedName);
					}
					Apsalar.SendEvent("Virtual.Item.Purchased", "Backyard.Decor", purchsedName);
					SendFunNuggetsEvent(5);
					SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_backyardDecor");
					break;
				}
			case 10:
				{
					// Terrain plots are never checked for a sale. They always send the purchase
					// event, a LevelvsTerrain.plot event and fun-nuggets attribute 2.
					Apsalar.SendEvent("Virtual.Item.Purchased", "Terrain.plot", purchsedName);
					Apsalar.SendEvent("LevelvsTerrain.plot", purchsedName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					SendFunNuggetsEvent(2);
					SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_terrainplot");
					break;
				}
			case 11:
				{
					// Farm soil, goodies, ingredients and chef hats send only the purchase event
					// and the last-event label, with no level event and no fun nugget.
					Apsalar.SendEvent("Virtual.Item.Purchased", "Backyard.farm_soil", purchsedName);
					SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_farmsoil");
					break;
				}
			case 12:
				{
					Apsalar.SendEvent("Virtual.Item.Purchased", "Goodies", purchsedName);
					SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_goodies");
					break;
				}
			case 13:
				{
					Apsalar.SendEvent("Virtual.Item.Purchased", "Ingrediants", purchsedName);
					SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_ingrediant");
					break;
				}
			case 14:
				{
					// The category label "Special Objects" keeps its space, because only
					// purchsedName was rewritten at the top.
					Apsalar.SendEvent("Virtual.Item.Purchased", "Special Objects", purchsedName);
					Apsalar.SendEvent("LevelvsUtilities", purchsedName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					SendFunNuggetsEvent(24);
					SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_spObjects");
					break;
				}
			case 15:
				{
					Apsalar.SendEvent("Virtual.Item.Purchased", "GardenTable", purchsedName);
					// Garden tables are logged under the same LevelvsTables name, with a "gd_"
					// prefix on the item name to tell them apart.
					Apsalar.SendEvent("LevelvsTables", Neuron.CUtilities.CStringWithFormat("gd_%s", purchsedName), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					SendFunNuggetsEvent(4);
					SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_gardentable");
					break;
				}
			case 16:
				{
					// Garden decor uses the gd_ prefix on both the sale events and the regular
					// events, so garden items share the restaurant LevelvsX names but stay apart
					// from them.
					if (entityID != -1 && SCSalesManager.Instance.HasAnyOffersForAppliances() && SCSalesManager.Instance.HasAnyOffersForApplianceWithId(entityID))
					{
						Apsalar.SendEvent("Virtual.Item.Purchased_SALE", "GardenRest.Wall.Decor", purchsedName);
						Apsalar.SendEvent("LevelvsRest.Wall.Decors_SALE", Neuron.CUtilities.CStringWithFormat("gd_%s", purchsedName), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					}
					Apsalar.SendEvent("Virtual.Item.Purchased", "GardenRest.Wall.Decor", purchsedName);
					Apsalar.SendEvent("LevelvsRest.Wall.Decors", Neuron.CUtilities.CStringWithFormat("gd_%s", purchsedName), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					SendFunNuggetsEvent(8);
					SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_gardenwall");
					break;
				}
			case 17:
				{
					if (entityID != -1 && SCSalesManager.Instance.HasAnyOffersForAppliances() && SCSalesManager.Instance.HasAnyOffersForApplianceWithId(entityID))
					{
						Apsalar.SendEvent("Virtual.Item.Purchased_SALE", "GardenRest.Floor.Decor", purchsedName);
						Apsalar.SendEvent("LevelvsRest.Floor.Decors_SALE", Neuron.CUtilities.CStringWithFormat("gd_%s", purchsedName), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					}
					Apsalar.SendEvent("Virtual.Item.Purchased", "GardenRest.Floor.Decor", purchsedName);
					Apsalar.SendEvent("LevelvsRest.Floor.Decors", Neuron.CUtilities.CStringWithFormat("gd_%s", purchsedName), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
					SendFunNuggetsEvent(8);
					SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_gardenfloor");
					break;
				}
			case 18:
				{
					Apsalar.SendEvent("Virtual.Item.Purchased", "ChefHats", purchsedName);
					SCUserDetailsManager.Instance.SetLastEventTriggered("Virtual.Item.Purchased_chefhat");
					break;
				}
			// Unknown types send nothing and leave the last event unchanged.
			default:
				break;
			}
		}
		#endregion
		
		#region Sending Events based on Social factors
		public void SendSocialGiftSentRecievedEvents(bool giftSent = false, bool giftRecieved = false, bool isBot = false)
		{
			// The last event is set before the flags are checked, so even a call with both flags
			// false records Social_interations while sending nothing.
			SCUserDetailsManager.Instance.SetLastEventTriggered("Social_interations");
			// A sent gift takes precedence. When both flags are true, only the sent event goes
			// out.
			if (giftSent)
			{
				if (isBot)
				{
					Apsalar.SendEvent("Social_interations", "Bot", "Gift_Sent_to_bot");
				}
				else
				{
					Apsalar.SendEvent("Social_interations", "Friend", "Gift_Sent_to_friend");
				}
			}
			else if (giftRecieved)
			{
				if (isBot)
				{
					Apsalar.SendEvent("Social_interations", "Bot", "Gift_recv_by_bot");
				}
				else
				{
					Apsalar.SendEvent("Social_interations", "Friend", "Gift_recv_by_friend");
				}
			}
		}
		
		public void SendSocialAddFriendEvent(int friendCount)
		{
			// A friend count of zero or below sends nothing. This method never touches the last
			// event.
			if (friendCount > 0)
			{
				Apsalar.SendEvent("Social_interations", "Friend", "Added_friend", "Friend_count", friendCount);
			}
		}
		
		public void SendGameCenterFriedsAddedEvent(int friendCount)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("GameCenterFriends");
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// friendCount comes after the padded level, so 3 friends at level 5 sends "level_005"
			// and then 3.
			Apsalar.SendEvent("GameCenterFriends", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber), friendCount);
		}
		
		public void SendSocialAskedFriendEvent(bool isBot)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("Social_interations");
			if (isBot)
			{
				Apsalar.SendEvent("Social_interations", "Bot", "Asked_goodie");
			}
			else
			{
				Apsalar.SendEvent("Social_interations", "Friend", "Asked_friend");
			}
		}

		public void SendSocialRequestForHelpEvent(int helpType, string entityName)
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			SCUserDetailsManager.Instance.SetLastEventTriggered("Social_Request_help");
			
			// Each help type sends one Apsalar event and adds 1 to its own attribute (1, 2 or 3)
			// of Localytics event 4. Catering puts "Cat_" in front of the entity name. Unknown
			// types still record the last event but send nothing.
			switch (helpType)
			{
			case 1://Restaurants.TYPE_WATER:
				Apsalar.SendEvent("Social_Request_help", entityName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				// Whether this 1 is added to a stored total or replaces it depends on the interval
				// configured for event 4, as decided in SendLocalyticsEventWithAttribute.
				SendLocalyticsEventWithAttribute(4, 1, 1);
				break;
			case 2://Restaurants.TYPE_COOKING:
				Apsalar.SendEvent("Social_Request_help", entityName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				SendLocalyticsEventWithAttribute(4, 2, 1);
				break;
			case 3://Restaurants.TYPE_CATER:
				Apsalar.SendEvent("Social_Request_help", Neuron.CUtilities.CStringWithFormat("Cat_%s", entityName), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				SendLocalyticsEventWithAttribute(4, 3, 1);
				break;
			default:
				break;
			}
		}

		public void SendSocialHelpedFriendEvent(int helpType, string entityName)
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			SCUserDetailsManager.Instance.SetLastEventTriggered("Social_Helped_request");
			// The fun nugget fires before the switch, so unknown help types still count as a
			// restaurant helped. Helped requests use attributes 4 to 6 of event 4, after the
			// request attributes 1 to 3 used by SendSocialRequestForHelpEvent.
			SendFunNuggetsEvent((int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_RESTAURENTS_HELPED);

			switch (helpType)
			{
			case 1://Restaurants.TYPE_WATER:
				Apsalar.SendEvent("Social_Helped_request", entityName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				SendLocalyticsEventWithAttribute(4, 4, 1);
				break;
			case 2://Restaurants.TYPE_COOKING:
				Apsalar.SendEvent("Social_Helped_request", entityName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				SendLocalyticsEventWithAttribute(4, 5, 1);
				break;
			case 3://Restaurants.TYPE_CATER:
				Apsalar.SendEvent("Social_Helped_request", Neuron.CUtilities.CStringWithFormat("Cat_%s", entityName), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				SendLocalyticsEventWithAttribute(4, 6, 1);
				break;
			default:
				break;
			}
		}
		#endregion
		
		#region Tutorial Events
		
		/// <summary>
		/// Both tutorial methods reach only SegTar, and only when it is enabled. The start event
		/// carries numericValue 1, while the completion event sets only the name.
		/// </summary>
		public void SendTutorialStartEvent(string name)
		{
			SendGrowGenericEvent(name);
		}
		public void SendTutorialCompleteEvent(string name)
		{
			SendGrowTutorialCompleteEvent(name);
		}
		
		#endregion
		
		#region CurrencyBased
		/// <summary>
		/// levelNumber comes from the caller rather than from the stored current level. Cash, coins
		/// and goodies are bucketed once from the current balances, and those labels are reused in
		/// every event below.
		/// </summary>
		public void SendLevelCompletedEvents(int levelNumber, bool isCompleted)
		{
			string levelCash = string.Empty;
			string levelCoins = string.Empty;
			string levelGoodies = string.Empty;
			
			int cashBalance = SCUserDetailsManager.Instance.GetCashCount();
			// Balance buckets use inclusive upper bounds. 5 gives "0_5", 6 gives "6_10", and
			// negatives also land in "0_5".
			if (cashBalance <= 5)
			{
				levelCash = "0_5";
			}
			else if (cashBalance <= 10)
			{
				levelCash = "6_10";
			}
			else if (cashBalance <= 20)
			{
				levelCash = "11_20";
			}
			else if (cashBalance <= 50)
			{
				levelCash = "21_50";
			}
			else if (cashBalance <= 100)
			{
				levelCash = "51_100";
			}
			else if (cashBalance <= 200)
			{
				levelCash = "101_200";
			}
			else if (cashBalance <= 300)
			{
				levelCash = "201_300";
			}
			else if (cashBalance <= 400)
			{
				levelCash = "301_400";
			}
			else if (cashBalance <= 500)
			{
				levelCash = "401_500";
			}
			else if (cashBalance <= 750)
			{
				levelCash = "501_750";
			}
			else if (cashBalance <= 1000)
			{
				levelCash = "751_1000";
			}
			else if (cashBalance <= 2000)
			{
				levelCash = "1001_2000";
			}
			else if (cashBalance <= 3000)
			{
				levelCash = "2001_3000";
			}
			else if(cashBalance<=5000)
			{
				levelCash = "3001_5000";
			}
			else if(cashBalance<=7500)
			{
				levelCash = "5001_7500";
			}
			else if (cashBalance <= 10000)
			{
				levelCash = "7501_10000";
			}
			else if (cashBalance <= 20000)
			{
				levelCash = "10001_20000";
			}
			else if (cashBalance <= 50000)
			{
				levelCash = "20001_50000";
			}
			else
			{
				levelCash = "Greater_than_50000";
			}
			
			
			// Coins use a wider ladder than cash and top out at "Greater_than_100000". For example
			// 4500 coins gives "4001_5000", while 4500 cash above gives "3001_5000".
			int coinsBalance = SCUserDetailsManager.Instance.GetCoinsCount();
			if (coinsBalance <= 5)
			{
				levelCoins = "0_5";
			}
			else if (coinsBalance <= 10)
			{
				levelCoins = "6_10";
			}
			else if (coinsBalance <= 20)
			{
				levelCoins = "11_20";
			}
			else if (coinsBalance <= 50)
			{
				levelCoins = "21_50";
			}
			else if (coinsBalance <= 100)
			{
				levelCoins = "51_100";
			}
			else if (coinsBalance <= 200)
			{
				levelCoins = "101_200";
			}
			else if (coinsBalance <= 500)
			{
				levelCoins = "201_500";
			}
			else if (coinsBalance <= 1000)
			{
				levelCoins = "501_1000";
			}
			else if (coinsBalance <= 2000)
			{
				levelCoins = "1001_2000";
			}
			else if (coinsBalance <= 3000)
			{
				levelCoins = "2001_3000";
			}
			else if (coinsBalance <= 4000)
			{
				levelCoins = "3001_4000";
			}
			else if (coinsBalance <= 5000)
			{
				levelCoins = "4001_5000";
			}
			else if (coinsBalance <= 7500)
			{
				levelCoins = "5001_7500";
			}
			else if (coinsBalance <= 10000)
			{
				levelCoins = "7501_10000";
			}
			else if (coinsBalance <= 15000)
			{
				levelCoins = "10001_15000";
			}
			else if (coinsBalance <= 20000)
			{
				levelCoins = "15001_20000";
			}
			else if (coinsBalance <= 25000)
			{
				levelCoins = "20001_25000";
			}
			else if (coinsBalance <= 30000)
			{
				levelCoins = "25001_30000";
			}
			else if (coinsBalance <= 40000)
			{
				levelCoins = "30001_40000";
			}
			else if (coinsBalance <= 50000)
			{
				levelCoins = "40001_50000";
			}
			else if (coinsBalance <= 75000)
			{
				levelCoins = "50001_75000";
			}
			else if (coinsBalance <= 100000)
			{
				levelCoins = "75001_100000";
			}
			else
			{
				levelCoins = "Greater_than_100000";
			}
			
			
			// Goodies use the same ladder as the goodies buckets in SendVirtualItemPurchaseEvent.
			// For example 60 gives "51_75", and 1001 or more gives "Greater_than_1000".
			int goodiesbalance = SCUserDetailsManager.Instance.GetGoodiesCount();
			if (goodiesbalance <= 5)
			{
				levelGoodies = "0_5";
			}
			else if (goodiesbalance <= 10)
			{
				levelGoodies = "6_10";
			}
			else if (goodiesbalance <= 20)
			{
				levelGoodies = "11_20";
			}
			else if (goodiesbalance <= 30)
			{
				levelGoodies = "21_30";
			}
			else if (goodiesbalance <= 40)
			{
				levelGoodies = "31_40";
			}
			else if (goodiesbalance <= 50)
			{
				levelGoodies = "41_50";
			}
			else if (goodiesbalance <= 75)
			{
				levelGoodies = "51_75";
			}
			else if (goodiesbalance <= 100)
			{
				levelGoodies = "76_100";
			}
			else if (goodiesbalance <= 150)
			{
				levelGoodies = "101_150";
			}
			else if (goodiesbalance <= 200)
			{
				levelGoodies = "151_200";
			}
			else if (goodiesbalance <= 300)
			{
				levelGoodies = "201_300";
			}
			else if (goodiesbalance <= 500)
			{
				levelGoodies = "301_500";
			}
			else if (goodiesbalance <= 1000)
			{
				levelGoodies = "501_1000";
			}
			else
			{
				levelGoodies = "Greater_than_1000";
			}
			
			string cashBal = levelCash;
			string coinBal = levelCoins;
			string goodBal = levelGoodies;
			
			if (isCompleted)
			{
				// Example: completing level 9 with 42 cash, 150 coins and 8 goodies sends 9,
				// "21_50", "101_200" and "6_10".
				Apsalar.SendEvent("LevelCompleted", "level_number", levelNumber, "cash", cashBal, "coins", coinBal, "goodies", goodBal);
			}
			
			// The last event is set whether or not the level was completed.
			SCUserDetailsManager.Instance.SetLastEventTriggered("LevelCompleted");
			
			#region IF LEVEL GT 16
			// Per-level events are sent for every level up to 16, then only for multiples of 5 up
			// to 60 (20, 25, ..., 60), and never above 60.
			if (isCompleted)
			{
				if (levelNumber <= 16)
				{
					Apsalar.SendEvent(Neuron.CUtilities.CStringWithFormat("Level%d_Completed", levelNumber), "cash", cashBal, "coins", coinBal, "goodies", goodBal);
				}
				else if (levelNumber <= 60)
				{
					if (levelNumber % 5 == 0)
					{
						Apsalar.SendEvent(Neuron.CUtilities.CStringWithFormat("Level%d_Completed", levelNumber), "cash", cashBal, "coins", coinBal, "goodies", goodBal);
					}
				}
				
				// These three LevelvsX events go out for every completed level, including levels
				// above 60 that get no per-level event.
				Apsalar.SendEvent("LevelvsCash", cashBal, Neuron.CUtilities.CStringWithFormat("level_%03d", levelNumber));
				Apsalar.SendEvent("LevelvsCoins", coinBal, Neuron.CUtilities.CStringWithFormat("level_%03d", levelNumber));
				Apsalar.SendEvent("LevelvsGoodies", goodBal, Neuron.CUtilities.CStringWithFormat("level_%03d", levelNumber));
				// The Payers_ variants are sent only when CanShowChartboostAds() returns false.
				if (!SCUserDetailsManager.Instance.CanShowChartboostAds())
				{
					Apsalar.SendEvent("Payers_LevelvsCash", cashBal, Neuron.CUtilities.CStringWithFormat("level_%03d", levelNumber));
					Apsalar.SendEvent("Payers_LevelvsCoins", coinBal, Neuron.CUtilities.CStringWithFormat("level_%03d", levelNumber));
					Apsalar.SendEvent("Payers_LevelvsGoodies", goodBal, Neuron.CUtilities.CStringWithFormat("level_%03d", levelNumber));
				}
			}
			#endregion
			if( SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() && isCompleted )
			{
				SegTar.STEvent levelCompleteTarEvent = new global::SegTar.STEvent();
				
				levelCompleteTarEvent.eventName = "Level_Completed";
				
				// numericValue carries the completed level, and textValue the same number as text,
				// e.g. "Level_9".
				levelCompleteTarEvent.numericValue = levelNumber;
				levelCompleteTarEvent.textValue = "Level_" + levelNumber;
				// Only the cash and coin ranges go into the SegTar attributes. The goodies range
				// is not part of this event.
				Dictionary<string, object> attrib = new Dictionary<string, object>();
				attrib.Add("CashRange", levelCash);
				attrib.Add("CoinRange", levelCoins);
				int days = SCUserDetailsManager.Instance.GetDaysSinceInstall();
				string day = "Day_"+days;
				// The attribute key itself carries the day count. Day 12 adds the key "Day_12"
				// with the value 12.
				attrib.Add(day, days);
				levelCompleteTarEvent.attributes = attrib;
				
				SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendEvent(levelCompleteTarEvent);
				
				SegTar.STEUserEvent testEvent = new global::SegTar.STEUserEvent();
				// The user snapshot is labelled with the next level. Completing level 9 sends
				// level 10 with the current balances.
				uint inputLevel = (uint)(levelNumber + 1);
				// GetLevelInfoDict reads the balances at this moment, so a currency change made
				// after this call is not in the snapshot.
				testEvent.details = Instance.GetLevelInfoDict(inputLevel);
				SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendUserEvent(testEvent);
			}
			// The Facebook AchievedLevel event is logged even when isCompleted is false.
			Dictionary<string, object> eventParameters = new Dictionary<string, object>();
			// Facebook gets the raw level number under the SDK's standard Level parameter, without
			// any buckets.
			eventParameters.Add(AppEventParameterName.Level, levelNumber);
			FB.LogAppEvent(AppEventName.AchievedLevel, parameters : eventParameters);
			if (isCompleted)
			{
				// Localytics event 1 is tagged directly through SendLocalyticsEvent. That skips
				// the per-user count and limit applied in SendLocalyticsEventWithID, so each
				// completion tags once whenever CanLog() allows it.
				SCEventInfo eventInfo = SCEventConfigManager.Instance.GetLocalyticsEventInfo(1);
				if( eventInfo != null && eventInfo.CanLog() )
				{
					Dictionary<string, string> attribDictionary = new Dictionary<string, string>();
					attribDictionary.Add("Completed_Level",  levelNumber.ToString());
					// Days are padded to four digits: 3 becomes "Day_0003".
					attribDictionary.Add("Dayz_Since_Install", Neuron.CUtilities.CStringWithFormat("Day_%04d", SCUserDetailsManager.Instance.GetDaysSinceInstall()) );
					
					SendLocalyticsEvent(eventInfo.GetName(), attribDictionary);
				}
			}
		}
		
		public void SendStarUpGoalEvent( int starLevel)
		{
			// Star level 1 and unknown star levels send no Apsalar event. They still record the
			// last event and tag Localytics event 3 below.
			switch (starLevel)
			{
			case 1:
				break;
			case 2:
				Apsalar.SendEvent(SCEventNames.STAR_LEVEL_2_ACHIVED_APSALR, "level_number", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 3:
				Apsalar.SendEvent(SCEventNames.STAR_LEVEL_3_ACHIVED_APSALR, "level_number", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 4:
				Apsalar.SendEvent(SCEventNames.STAR_LEVEL_4_ACHIVED_APSALR, "level_number", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 5:
				Apsalar.SendEvent(SCEventNames.STAR_LEVEL_5_ACHIVED_APSALR, "level_number", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			default:
				break;
			}
			SCUserDetailsManager.Instance.SetLastEventTriggered("Starup.Achieved");
			
			// Tagged directly with SendLocalyticsEvent, so repeated star-ups are not held back by
			// the stored-attribute limits.
			SCEventInfo eventInfo = SCEventConfigManager.Instance.GetLocalyticsEventInfo(3);
			if( eventInfo != null && eventInfo.CanLog() )
			{
				Dictionary<string, string> attribDictionary = new Dictionary<string, string>();
				// The star level is padded to two digits, e.g. star level 3 gives "Star_03".
				attribDictionary.Add("Star_Up_Achieved", Neuron.CUtilities.CStringWithFormat("Star_%02d", starLevel) );
				SendLocalyticsEvent(eventInfo.GetName(), attribDictionary);
			}
		}

		public void SendStarUpIndividualGoalEvents(int starLevel, int goalType)
		{
			string goalTypeAttrib = string.Empty;
			string eventNameAttrib = string.Empty;

			switch (goalType)
			{
			case 1: //Goals.GOAL_TABLE_PLACEMENT:
				// The SCEventNames value is used as a format filled with the star level and a goal
				// label, and the result becomes the Apsalar event name itself.
				eventNameAttrib = Neuron.CUtilities.CStringWithFormat(SCEventNames.STAR_LEVEL_INDIVIDUAL_GOAL_ACHIEVED_APSALR, starLevel, "Table_place");
				Apsalar.SendEvent(eventNameAttrib, "level_number", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 2: //Goals.GOAL_REST_DECOR_PLACEMENT:
				eventNameAttrib = Neuron.CUtilities.CStringWithFormat(SCEventNames.STAR_LEVEL_INDIVIDUAL_GOAL_ACHIEVED_APSALR, starLevel, "Rest_Decor_place");
				Apsalar.SendEvent(eventNameAttrib, "level_number", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 3: //Goals.GOAL_KITCHEN_DECOR_PLACEMENT:
				eventNameAttrib = Neuron.CUtilities.CStringWithFormat(SCEventNames.STAR_LEVEL_INDIVIDUAL_GOAL_ACHIEVED_APSALR, starLevel, "KitcDecor_place");
				Apsalar.SendEvent(eventNameAttrib, "level_number", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 4: //Goals.GOAL_FARM_DECOR_PLACEMENT:
				eventNameAttrib = Neuron.CUtilities.CStringWithFormat(SCEventNames.STAR_LEVEL_INDIVIDUAL_GOAL_ACHIEVED_APSALR, starLevel, "FarmDecor_place");
				Apsalar.SendEvent(eventNameAttrib, "level_number", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 5: //Goals.GOAL_STAFF_PLACEMENT:
				eventNameAttrib = Neuron.CUtilities.CStringWithFormat(SCEventNames.STAR_LEVEL_INDIVIDUAL_GOAL_ACHIEVED_APSALR, starLevel, "Staff_place");
				Apsalar.SendEvent(eventNameAttrib, "level_number", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 6: //Goals.GOAL_TERRAIN_PLOT_PLACEMENT:
				eventNameAttrib = Neuron.CUtilities.CStringWithFormat(SCEventNames.STAR_LEVEL_INDIVIDUAL_GOAL_ACHIEVED_APSALR, starLevel, "plot_placement");
				Apsalar.SendEvent(eventNameAttrib, "level_number", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 7: //Goals.GOAL_FRIEND_ADDITION:
				eventNameAttrib = Neuron.CUtilities.CStringWithFormat(SCEventNames.STAR_LEVEL_INDIVIDUAL_GOAL_ACHIEVED_APSALR, starLevel, "friend_additions");
				Apsalar.SendEvent(eventNameAttrib, "level_number", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 8: //Goals.GOAL_UTILITY_CONSTRUCT:
				eventNameAttrib = Neuron.CUtilities.CStringWithFormat(SCEventNames.STAR_LEVEL_INDIVIDUAL_GOAL_ACHIEVED_APSALR, starLevel, "utility_construction");
				Apsalar.SendEvent(eventNameAttrib, "level_number", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 9: //Goals.GOAL_GARDEN_DECORS_PLACEMENT:
				eventNameAttrib = Neuron.CUtilities.CStringWithFormat(SCEventNames.STAR_LEVEL_INDIVIDUAL_GOAL_ACHIEVED_APSALR, starLevel, "garden_decors");
				Apsalar.SendEvent(eventNameAttrib, "level_number", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 10: //Goals.GOAL_APPLIANCE_ADDITION:
				eventNameAttrib = Neuron.CUtilities.CStringWithFormat(SCEventNames.STAR_LEVEL_INDIVIDUAL_GOAL_ACHIEVED_APSALR, starLevel, "appliance_addition");
				// Goal type 10 is sent under one fixed event name with the formatted goal as a
				// value, not as its own event name like the other types.
				Apsalar.SendEvent("StarUp_Goal_Details", eventNameAttrib, (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			default:
				break;
			}
			
			// This runs after the switch, so unknown goal types still record Starup.goal.Achieved.
			SCUserDetailsManager.Instance.SetLastEventTriggered("Starup.goal.Achieved");
			
			SCEventInfo eventInfo = SCEventConfigManager.Instance.GetLocalyticsEventInfo(3);
			if( eventInfo != null && eventInfo.CanLog() )
			{
				string goalTypeMultipleChoiceAttrib = string.Empty;
				// The labels here mostly match the Apsalar labels above, but the plot, friend and
				// utility labels begin with a capital letter.
				switch (goalType)
				{
				case 1: //Goals.GOAL_TABLE_PLACEMENT:
					goalTypeMultipleChoiceAttrib = "Table_place";
					break;
				case 2: //Goals.GOAL_REST_DECOR_PLACEMENT:
					goalTypeMultipleChoiceAttrib = "Rest_Decor_place";
					break;
				case 3: //Goals.GOAL_KITCHEN_DECOR_PLACEMENT:
					goalTypeMultipleChoiceAttrib = "KitcDecor_place";
					break;
				case 4: //Goals.GOAL_FARM_DECOR_PLACEMENT:
					goalTypeMultipleChoiceAttrib = "FarmDecor_place";
					break;
				case 5: //Goals.GOAL_STAFF_PLACEMENT:
					goalTypeMultipleChoiceAttrib = "Staff_place";
					break;
				case 6: //Goals.GOAL_TERRAIN_PLOT_PLACEMENT:
					goalTypeMultipleChoiceAttrib = "Plot_placement";
					break;
				case 7: //Goals.GOAL_FRIEND_ADDITION:
					goalTypeMultipleChoiceAttrib = "Friend_additions";
					break;
				case 8: //Goals.GOAL_UTILITY_CONSTRUCT:
					goalTypeMultipleChoiceAttrib = "Utility_construction";
					break;
				default:
					break;
				}
				
				// Goal types 9 and 10 have no Localytics label here, so for them only the Apsalar
				// event is sent.
				if (goalTypeMultipleChoiceAttrib != string.Empty)
				{
					Dictionary<string, string> attribDictionary = new Dictionary<string, string>();
					// The padded star level is the key and the goal label the value, e.g. star 4
					// with goal 5 gives "Star_04" = "Staff_place".
					attribDictionary.Add(Neuron.CUtilities.CStringWithFormat("Star_%02d", starLevel), goalTypeMultipleChoiceAttrib);
					SendLocalyticsEvent(eventInfo.GetName(), attribDictionary);
				}
			}
		}
		#endregion
		
		#region Whats new and other Events
		public void SendWhatsNewRecipeOrderEvent(string recipeName, bool isReceived)
		{
			string isReceivedAttrib = string.Empty;
			recipeName = recipeName.Replace(" ", "_");
		}

		public void SendRecipeCookedEvent(string applianceName, string recipeName, bool successful, bool instantCooked, int servingsCooked)
		{
			// Both names are rewritten with underscores before the event, e.g. "Hot Grill" becomes
			// "Hot_Grill".
			applianceName = applianceName.Replace(" ", "_");
			recipeName = recipeName.Replace(" ", "_");
			Apsalar.SendEvent("Appliance_recipe_cooked", applianceName, recipeName);
			SCUserDetailsManager.Instance.SetLastEventTriggered("Appliance_recipe_cooked");
		}
		
		public void SendIngrediantAddedToCartEvent(string stationName, string ingrediantName, int totalIngrediantCount)
		{
			stationName = stationName.Replace(" ", "_");
			ingrediantName = ingrediantName.Replace(" ", "_");
		}
		
		public void SendFANClick_ApsalarEvent()
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// The click source is reported with the padded level and then stored as the last
			// event. The InMobi method below follows the same pattern.
			Apsalar.SendEvent("FAN_Clicks", "level", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
			SCUserDetailsManager.Instance.SetLastEventTriggered("FAN_Clicks");
		}
		
		public void SendInMobiClick_ApsalarEvent()
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("InMobi_Clicks", "level", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
			SCUserDetailsManager.Instance.SetLastEventTriggered("InMobi_Clicks");
		}
		
		public void SendFBReferral_InviteApsalarEvent(int eventType)
		{
			// The last event is set before the type check, so types other than 1 and 2 still
			// record FB_Referrals while sending nothing.
			SCUserDetailsManager.Instance.SetLastEventTriggered("FB_Referrals");
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			if (eventType == 1)
			{
				Apsalar.SendEvent("FB_Referrals", "Conversions", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
			}
			else if (eventType == 2)
			{
				Apsalar.SendEvent("FB_Referrals", "Invite_sent", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
			}
		}
		
		public void SendUtilOpendEvent(int utilNum)
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Each utility number has its own last-event label. Unknown numbers send nothing and
			// leave the last event unchanged.
			switch (utilNum)
			{
			case 1:
				Apsalar.SendEvent("Utility_Opening", "Singer_stage", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				SCUserDetailsManager.Instance.SetLastEventTriggered("Utility_Opening_Singer");
				break;
			case 2:
				Apsalar.SendEvent("Utility_Opening", "Wine_counter", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				SCUserDetailsManager.Instance.SetLastEventTriggered("Utility_Opening_Wine");
				break;
			case 3:
				Apsalar.SendEvent("Utility_Opening", "Parking_lot", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				SCUserDetailsManager.Instance.SetLastEventTriggered("Utility_Opening_Parking");
				break;
			default:
				break;
			}
		}
		
		public void SendUserUpdateValueEvents(int level, int starLevel, int xp, int coins, int cash, int goodies, int decorPoints)
		{
		}
		
		public void SendStorageUpgradeEvents(int storageType, int upgradedCapacity, bool isSuccess)
		{
			string stoageTypeAttrib = string.Empty;
			
			// A failed upgrade reports nothing. On success the last event is set even for unknown
			// storage types that send no Apsalar event.
			if (isSuccess)
			{
				switch (storageType)
				{
				case 1://Kitchen.TYPE_STEAM_STATION
					Apsalar.SendEvent("Storage_Upgrade", "Steam_Station_upgraded_capacity", upgradedCapacity, "Steam_Station_upgraded_in_level", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
					break;
				case 2://Kitchen.TYPE_VEGIE_RACK
					Apsalar.SendEvent("Storage_Upgrade", "Vegitable_Rack_upgraded_capacity", upgradedCapacity, "Vegitable_Rack_upgraded_in_level", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
					break;
				case 3://Kitchen.TYPE_REFRIGERATOR:
					Apsalar.SendEvent("Storage_Upgrade", "Refrigerator_upgraded_capacity", upgradedCapacity, "Refrigerator_upgraded_in_level", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
					break;
				default:
					break;
				}
				
				SCUserDetailsManager.Instance.SetLastEventTriggered("Storage_Upgrade");
			}
		}
		
		public void SendInstantOptionUsedEvent(int type, string instantUsed, int instantCost)
		{
			string instantTypeUsed = string.Empty;
			instantUsed = instantUsed.Replace(" ", "_");
			
			SCUserDetailsManager.Instance.SetLastEventTriggered("Instant_Option_used");
			// LevelvsInstant and the last event go out on every call. The tutorial event below
			// also needs the level to be 4 or lower and the type to be known.
			Apsalar.SendEvent("LevelvsInstant", instantUsed, Neuron.CUtilities.CStringWithFormat("level_%03d", (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()));

			// Tutorial instant usage is reported only while the current level is 4 or lower.
			if (SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() <= 4)
			{
				switch (type)
				{
				case 1:
					Apsalar.SendEvent("Instant_used_in_tutorial", "Backyard", instantUsed);
					break;
				case 2:
					Apsalar.SendEvent("Instant_used_in_tutorial", "Cooking", instantUsed);
					break;
				case 3:
					Apsalar.SendEvent("Instant_used_in_tutorial", "Plot_construction", instantUsed);
					break;
				case 4:
					Apsalar.SendEvent("Instant_used_in_tutorial", "Appliance_construction", instantUsed);
					break;
				case 5:
					Apsalar.SendEvent("Instant_used_in_tutorial", "Storage_upgrade", instantUsed);
					break;
				case 6:
					Apsalar.SendEvent("Instant_used_in_tutorial", "Appliance_slot_unlcok", instantUsed);
					break;
				default:
					break;
				}
			}
		}
		
		public void SendCollectableReceivedEvent(int collectableType, int location)
		{
			SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)collectableType);
			// An unknown entity ID returns before anything is recorded, the last event included. A
			// found entity with an unknown location still records the last event.
			if (gameEntity == null)
				return;
			
			string location2 = string.Empty;
			SCUserDetailsManager.Instance.SetLastEventTriggered("Collectable_received");
			switch (location)
			{
			case 0:
				Apsalar.SendEvent("Collectable_received", "Serving", gameEntity.GetEntityName());
				break;
			case 1:
				Apsalar.SendEvent("Collectable_received", "Harvesting", gameEntity.GetEntityName());
				break;
			case 2:
				Apsalar.SendEvent("Collectable_received", "TerrainUnveiling", gameEntity.GetEntityName());
				break;
			case 3:
				Apsalar.SendEvent("Collectable_received", "DailyLogin", gameEntity.GetEntityName());
				break;
			case 4:
				Apsalar.SendEvent("Collectable_received", "Visted_Friend", gameEntity.GetEntityName());
				break;
			default:
				break;
			}
		}
		
		public void SendDailyLoginBonusReceivedEvent(string collectableType, int amount)
		{
			string type = string.Empty;
			collectableType = collectableType.Replace(" ", "_");
			
			// The last event is stored as RoadSideGift_Collected, while the Apsalar event uses the
			// DAILY_LOGIN_BONUS_COLLECTED name with the underscore type and the amount.
			SCUserDetailsManager.Instance.SetLastEventTriggered("RoadSideGift_Collected");
			Apsalar.SendEvent(SCEventNames.DAILY_LOGIN_BONUS_COLLECTED, collectableType, amount);
		}
		
		public void SendPushNotificationEvent(bool allowed)
		{
			string allowOrDent = string.Empty;
			
			// The bool is passed as it is, so the value sent is true or false rather than a text
			// label.
			Apsalar.SendEvent(SCEventNames.PUSH_NOTIFICATION, "Allowed", allowed);
		}

		public void SendCurrencyGivenEvent(string currencyName, double amount)
		{
			// Neither argument is bucketed or rewritten, so currencyName is sent as given, spaces
			// included.
			Apsalar.SendEvent("Currency_given_to_user", currencyName, amount);
		}
		#endregion
		
		#region protocol events

		public void SendRateNowDialogEvents(int option)
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Options 1 to 3 select the rate, remind-later and no-thanks event names from
			// SCEventNames. The level goes out as a plain int, and other options send nothing.
			switch (option)
			{
			case 1:
				Apsalar.SendEvent(SCEventNames.RATE_NOW_DIALOG_RATE_TAPPED_APSALAR, "Level", currentLevelNumber);
				break;
			case 2:
				Apsalar.SendEvent(SCEventNames.RATE_NOW_DIALOG_REMAINDLATER_TAPPED_APSALAR, "Level", currentLevelNumber);
				break;
			case 3:
				Apsalar.SendEvent(SCEventNames.RATE_NOW_DIALOG_NOTHANKS_TAPPED_APSALAR, "Level", currentLevelNumber);
				break;
			default:
				break;
			}
		}

		public void SendMaxGoodieLimitIncreaseEvents(int incresedLimit)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("Goodie_Limit_Increase");
			
			string eventNameAttrib = string.Empty;
			
			// GOODIE_LIMIT_INCREASED_APSALR is used as a format filled with the new limit to make
			// the event name. The current level is attached without padding.
			eventNameAttrib = Neuron.CUtilities.CStringWithFormat(SCEventNames.GOODIE_LIMIT_INCREASED_APSALR, incresedLimit);
			Apsalar.SendEvent(eventNameAttrib, "Goodie_Limit_Increase", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
		}

		public void SendInviteFriendEvents(int eventType)
		{
			switch (eventType)
			{
			case 1:
				Apsalar.SendEvent(SCEventNames.INVITE_FRIND_VIA_FACEBOOK_APSALR, "Level", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 2:
				Apsalar.SendEvent(SCEventNames.INVITE_FRIND_VIA_MAIL_APSALR, "Level", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			default:
				break;
			}
		}

		public void SendVisitOtherRestaurentEvents(int visitType)
		{
			// The last event is set first, so unknown visit types are recorded while sending
			// nothing.
			SCUserDetailsManager.Instance.SetLastEventTriggered("Vist_random_chef");
			switch (visitType)
			{
			case 1:
				Apsalar.SendEvent(SCEventNames.VISIT_RANDOM_CHEF_APSALR, "Level", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 2:
				Apsalar.SendEvent(SCEventNames.VISIT_FRIEND_APSALR, "Level", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 3:
				Apsalar.SendEvent(SCEventNames.VISIT_RECENT_HELPER, "Level", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			default:
				break;
			}
		}
		#endregion
		
		#region Facebook Events
		public void SendFacebookLoginEvent(bool successful, int errorCode)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("FacebookLogin");
			
			// Success sends 1 and failure sends the error code under a different label, so both
			// outcomes share the FacebookLogin event name.
			if (successful)
			{
				Apsalar.SendEvent("FacebookLogin", "Success", 1);
			}
			else
			{
				Apsalar.SendEvent("FacebookLogin", "Failure", errorCode);
			}
		}

		public void SendFacebookLoginEvents(int location)
		{
			// Only locations 1 and 2 report. This method does not touch the last event, unlike
			// SendFacebookLoginEvent.
			switch (location)
			{
			case 1:
				Apsalar.SendEvent(SCEventNames.FB_LOGIN_FROM_CHEFS_CIRCLE_APSALR, "Level", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 2:
				Apsalar.SendEvent(SCEventNames.FB_LOGIN_FROM_DIALOG_APSALR, "Level", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			default:
				break;
			}
		}
		#endregion
		
		#region Remainder Event
		public void SendRemainderDialogEvents(int remainderType)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("Remainder_dialog_shown");
			// The level is passed as the raw value from GetCurrentUserLevelNumber, not as a padded
			// level_NNN string. The last event is set before the switch.
			switch (remainderType)
			{
			case 1: //Remainders.REMAINDER_TYPE_INSTALL_MORE_TABLES
				Apsalar.SendEvent("Remainder_dialog_shown", "InstallMoreTables", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 2: //Remainders.REMAINDER_TYPE_UPGRADE_TABLES
				Apsalar.SendEvent("Remainder_dialog_shown", "UpgradeTables", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 3: //Remainders.REMAINDER_TYPE_INSTALL_MORE_PLOTS
				Apsalar.SendEvent("Remainder_dialog_shown", "InstallMoreSoilPlots", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 4: //Remainders.REMAINDER_TYPE_PLOTS_IN_CONSTRUCTION
				Apsalar.SendEvent("Remainder_dialog_shown", "ContructTerrainPlots", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 5: //Remainders.REMAINDER_TYPE_FORCE_PLOT_CONSTRUCTION
				Apsalar.SendEvent("Remainder_dialog_shown", "ForceContructTerrainPlots", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			case 6: //Remainders.REMAINDER_TYPE_SPEEDUP_CONSTRUCTING_PLOTS:
				Apsalar.SendEvent("Remainder_dialog_shown", "SpeedupConstructingTerrainPlots", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				break;
			default:
				break;
			}
		}
		
		public void SendUtilityLevelUpgradeEvents(int utilityType, int level)
		{
			string coins_Bal = string.Empty;
			
			int coinsCount = SCUserDetailsManager.Instance.GetCoinsCount();
			// Coins use the same ladder as in SendLevelCompletedEvents, e.g. 650 coins gives
			// "501_1000".
			if (coinsCount <= 5)
			{
				coins_Bal = "0_5";
			}
			else if (coinsCount <= 10)
			{
				coins_Bal = "6_10";
			}
			else if (coinsCount <= 20)
			{
				coins_Bal = "11_20";
			}
			else if (coinsCount <= 50)
			{
				coins_Bal = "21_50";
			}
			else if (coinsCount <= 100)
			{
				coins_Bal = "51_100";
			}
			else if (coinsCount <= 200)
			{
				coins_Bal = "101_200";
			}
			else if (coinsCount <= 500)
			{
				coins_Bal = "201_500";
			}
			else if (coinsCount <= 1000)
			{
				coins_Bal = "501_1000";
			}
			else if (coinsCount <= 2000)
			{
				coins_Bal = "1001_2000";
			}
			else if (coinsCount <= 3000)
			{
				coins_Bal = "2001_3000";
			}
			else if (coinsCount <= 4000)
			{
				coins_Bal = "3001_4000";
			}
			else if (coinsCount <= 5000)
			{
				coins_Bal = "4001_5000";
			}
			else if (coinsCount <= 7500)
			{
				coins_Bal = "5001_7500";
			}
			else if (coinsCount <= 10000)
			{
				coins_Bal = "7501_10000";
			}
			else if (coinsCount <= 15000)
			{
				coins_Bal = "10001_15000";
			}
			else if (coinsCount <= 20000)
			{
				coins_Bal = "15001_20000";
			}
			else if (coinsCount <= 25000)
			{
				coins_Bal = "20001_25000";
			}
			else if (coinsCount <= 30000)
			{
				coins_Bal = "25001_30000";
			}
			else if (coinsCount <= 40000)
			{
				coins_Bal = "30001_40000";
			}
			else if (coinsCount <= 50000)
			{
				coins_Bal = "40001_50000";
			}
			else if (coinsCount <= 75000)
			{
				coins_Bal = "50001_75000";
			}
			else if (coinsCount <= 100000)
			{
				coins_Bal = "75001_100000";
			}
			else
			{
				coins_Bal = "Greater_than_100000";
			}
			
			string coinsBalance = coins_Bal;
			
			// The utility's own level is built into both labels, e.g. level 3 gives
			// "level3_upgraded" and "Coin_bal_when_upgr_level3". These sit next to the user's
			// current level and the coin bucket. Unknown types send nothing and leave the last
			// event unchanged.
			switch (utilityType)
			{
			case 1://Restaurants::UTILITY_WAITER:
				Apsalar.SendEvent("Singer_stage_level_upgrade", Neuron.CUtilities.CStringWithFormat("level%d_upgraded", level), SCUserDetailsManager.Instance.GetCurrentUserLevelNumber(), Neuron.CUtilities.CStringWithFormat("Coin_bal_when_upgr_level%d", level), coinsBalance);
				SCUserDetailsManager.Instance.SetLastEventTriggered("Singer_stage_level_upgrade");
				break;
			case 2://Restaurants::UTILITY_WINE_COUNTER:
				Apsalar.SendEvent("Wine_counter_level_upgrade", Neuron.CUtilities.CStringWithFormat("level%d_upgraded", level), SCUserDetailsManager.Instance.GetCurrentUserLevelNumber(), Neuron.CUtilities.CStringWithFormat("Coin_bal_when_upgr_level%d", level), coinsBalance);
				SCUserDetailsManager.Instance.SetLastEventTriggered("Wine_counter_level_upgrade");
				break;
			case 3://Restaurants::UTILITY_PLOT:
				Apsalar.SendEvent("Parking_Lot_level_upgrade", Neuron.CUtilities.CStringWithFormat("level%d_upgraded", level), SCUserDetailsManager.Instance.GetCurrentUserLevelNumber(), Neuron.CUtilities.CStringWithFormat("Coin_bal_when_upgr_level%d", level), coinsBalance);
				SCUserDetailsManager.Instance.SetLastEventTriggered("Parking_Lot_level_upgrade");
				break;
			default:
				break;
			}
		}
		#endregion

		//Apsalar -- Bypass with cash Events
		public void SendBypassWithCashEvents(int byPassCash)
		{
			// Recorded before the switch, whatever type is stored, so even the reset value 0 marks
			// this label as the last event.
			SCUserDetailsManager.Instance.SetLastEventTriggered("Bypassed_with_Instant_Cash");
			// m_InstantBypassType and m_InstantBypassObject must be set through
			// SetBypassGlobalVariables before this call. They are read here and then reset.
			switch (m_InstantBypassType)
			{
			case 1: //SCBypassManager.BYPASS_COOK_RECIPE:
				Apsalar.SendEvent("Bypassed_with_Instant_Cash", "Cooking", m_InstantBypassObject);
				break;
			case 2: //SCBypassManager.BYPASS_LACKING_INGREDIENTS:
				Apsalar.SendEvent("Bypassed_with_Instant_Cash", "Buy_Ingrediants", m_InstantBypassObject);
				break;
			case 3: //SCBypassManager.BYPASS_HIRE_STAFF:
				Apsalar.SendEvent("Bypassed_with_Instant_Cash", "Staff_Hire", m_InstantBypassObject);
				break;
			case 4: //SCBypassManager.BYPASS_DECORATION_PURCHASE:
				Apsalar.SendEvent("Bypassed_with_Instant_Cash", "Decor_purchase", m_InstantBypassObject);
				// Only decoration purchases, utility construction and their garden variants also
				// feed the cash-sink Localytics counter, each under its own location code: 11, 3,
				// 12, 14 and 13.
				SendCashSinksByLevelEvent(11, byPassCash);
				break;
			case 5: //SCBypassManager.BYPASS_BACKYARD_HARVEST:
				Apsalar.SendEvent("Bypassed_with_Instant_Cash", "Backyard_purchase", m_InstantBypassObject);
				break;
			case 6: //SCBypassManager.BYPASS_UTILITY_CONSTRUCTION:
				Apsalar.SendEvent("Bypassed_with_Instant_Cash", "Spl_Object_upgrade", m_InstantBypassObject);
				SendCashSinksByLevelEvent(3, byPassCash);
				break;
			case 7: //SCBypassManager.BYPASS_PLOT_CONSTRUCTION:
				Apsalar.SendEvent("Bypassed_with_Instant_Cash", "Terrain_Purchase", m_InstantBypassObject);
				break;
			case 8: //SCBypassManager.BYPASS_STORAGE_UPGRADE:
				Apsalar.SendEvent("Bypassed_with_Instant_Cash", "Storage_upgrade", m_InstantBypassObject);
				break;
			case 9: //SCBypassManager.BYPASS_APPLIANCE_CONSTRUCTION:
				Apsalar.SendEvent("Bypassed_with_Instant_Cash", "Appliance_purchase", m_InstantBypassObject);
				break;
			case 10: //SCBypassManager.BYPASS_CURRENT_RECIPE_CONSTRUCTION:
				Apsalar.SendEvent("Bypassed_with_Instant_Cash", "Orders", m_InstantBypassObject);
				break;
			case 11: //SCBypassManager.BYPASS_CURRENT_CATERING_CONSTRUCTION:
				// Catering puts a prefix on the object and appends the unpadded level, e.g. object
				// "Pie" at level 8 gives "cat_Pie_Lv8".
				Apsalar.SendEvent("Bypassed_with_Instant_Cash", "Catering_Orders", Neuron.CUtilities.CStringWithFormat("cat_%s_Lv%d", m_InstantBypassObject, (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()));
				break;
			case 12: //SCBypassManager.BYPASS_DECORATION_PURCHASE_GARDEN:
				Apsalar.SendEvent("Bypassed_with_Instant_Cash", "Decor_purchase", m_InstantBypassObject);
				SendCashSinksByLevelEvent(12, byPassCash);
				break;
			// This bypass type sends only the cash-sink event, with no
			// "Bypassed_with_Instant_Cash" entry.
			case 13: //SCBypassManager.BYPASS_UTILITY_CONSTRUCTION_GARDEN:
				SendCashSinksByLevelEvent(14, byPassCash);
				break;
			case 14: //SCBypassManager.BYPASS_BACKYARD_HARVEST_GARDEN:
				Apsalar.SendEvent("Bypassed_with_Instant_Cash", "Backyard_purchase", m_InstantBypassObject);
				SendCashSinksByLevelEvent(13, byPassCash);
				break;
			default:
				break;
			}
			
			// Sent for every bypass type, including unknown ones and calls made after a reset, in
			// which case the object is empty.
			Apsalar.SendEvent("LevelvsBypassWithCash", m_InstantBypassObject, Neuron.CUtilities.CStringWithFormat("level_%03d", (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()));
			// Reset so a later bypass cannot report this one's type or object.
			m_InstantBypassType = 0;
			m_InstantBypassObject = string.Empty;
		}
		
		/// <summary>
		/// Stores what the next SendBypassWithCashEvents call reports. Only the most recent call
		/// before it counts.
		/// </summary>
		public void SetBypassGlobalVariables(string byPassObject, int byPassType)
		{
			m_InstantBypassType = byPassType;
			// The values are only stored. The next SendBypassWithCashEvents call reports them, and
			// any later Set call before it replaces them.
			m_InstantBypassObject = byPassObject;
		}
		
		public void SendRandomChefFriendAddedEvent()
		{
			// The padded level is sent as a value under "level_num".
			Apsalar.SendEvent("RandomChefFriendAdded", "level_num", Neuron.CUtilities.CStringWithFormat("level_%03d", (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()));
		}
		
		public void SendVersionNumber()
		{
			string curAppVersionInfo = SCUtilities.GetAppVersion();
		}
		
		public void SendDeviceTypeEvent()
		{
			string deviceTypeInfo = SCUtilities.GetSystemModel();
			string deviceOSInfo = SCUtilities.GetSystemVersion();
			
			// The iPad check picks only the event name. The model and OS version strings are sent
			// in both cases.
			if (SCUtilities.IsDeviceIPad())
			{
				Apsalar.SendEvent("Device_iPad", deviceTypeInfo, deviceOSInfo);
			}
			else
			{
				Apsalar.SendEvent("Device_iPhone", deviceTypeInfo, deviceOSInfo);
			}
		}


		public void SendLevelvsCashCoinSinkEvent(int currencyType, int currencySpent)
		{
			string cashSpentMultipleChoiceAttrib = string.Empty;
			string coinSpentMultipleChoiceAttrib = string.Empty;
			
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Cash (1) and coin (2) spends use the same ladders as the balances in
			// SendLevelCompletedEvents, e.g. 350 cash gives "301_400" and 350 coins gives
			// "201_500". Other currency types send nothing.
			switch (currencyType)
			{
			case 1:
				if (currencySpent <= 5)
				{
					cashSpentMultipleChoiceAttrib = "0_5";
				}
				else if (currencySpent <= 10)
				{
					cashSpentMultipleChoiceAttrib = "6_10";
				}
				else if (currencySpent <= 20)
				{
					cashSpentMultipleChoiceAttrib = "11_20";
				}
				else if (currencySpent <= 50)
				{
					cashSpentMultipleChoiceAttrib = "21_50";
				}
				else if (currencySpent <= 100)
				{
					cashSpentMultipleChoiceAttrib = "51_100";
				}
				else if (currencySpent <= 200)
				{
					cashSpentMultipleChoiceAttrib = "101_200";
				}
				else if (currencySpent <= 300)
				{
					cashSpentMultipleChoiceAttrib = "201_300";
				}
				else if (currencySpent <= 400)
				{
					cashSpentMultipleChoiceAttrib = "301_400";
				}
				else if (currencySpent <= 500)
				{
					cashSpentMultipleChoiceAttrib = "401_500";
				}
				else if (currencySpent <= 750)
				{
					cashSpentMultipleChoiceAttrib = "501_750";
				}
				else if (currencySpent <= 1000)
				{
					cashSpentMultipleChoiceAttrib = "751_1000";
				}
				else if (currencySpent <= 2000)
				{
					cashSpentMultipleChoiceAttrib = "1001_2000";
				}
				else if (currencySpent <= 3000)
				{
					cashSpentMultipleChoiceAttrib = "2001_3000";
				}
				else if (currencySpent <= 5000)
				{
					cashSpentMultipleChoiceAttrib = "3001_5000";
				}
				else if (currencySpent <= 7500)
				{
					cashSpentMultipleChoiceAttrib = "5001_7500";
				}
				else if (currencySpent <= 10000)
				{
					cashSpentMultipleChoiceAttrib = "7501_10000";
				}
				else if (currencySpent <= 20000)
				{
					cashSpentMultipleChoiceAttrib = "10001_20000";
				}
				else if (currencySpent <= 50000)
				{
					cashSpentMultipleChoiceAttrib = "20001_50000";
				}
				else
				{
					cashSpentMultipleChoiceAttrib = "Greater_than_50000";
				}
				string cashSpentChoice = cashSpentMultipleChoiceAttrib;
				Apsalar.SendEvent("LevelvsCashSink", cashSpentChoice, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				// The Payers_ copy follows the same CanShowChartboostAds() rule as the
				// level-completed balance events, so it is sent only when that check returns
				// false.
				if (!SCUserDetailsManager.Instance.CanShowChartboostAds())
				{
					Apsalar.SendEvent("Payers_LevelvsCashSink", cashSpentChoice, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				}
				break;
			case 2:
				if (currencySpent <= 5)
				{
					coinSpentMultipleChoiceAttrib = "0_5";
				}
				else if (currencySpent <= 10)
				{
					coinSpentMultipleChoiceAttrib = "6_10";
				}
				else if (currencySpent <= 20)
				{
					coinSpentMultipleChoiceAttrib = "11_20";
				}
				else if (currencySpent <= 50)
				{
					coinSpentMultipleChoiceAttrib = "21_50";
				}
				else if (currencySpent <= 100)
				{
					coinSpentMultipleChoiceAttrib = "51_100";
				}
				else if (currencySpent <= 200)
				{
					coinSpentMultipleChoiceAttrib = "101_200";
				}
				else if (currencySpent <= 500)
				{
					coinSpentMultipleChoiceAttrib = "201_500";
				}
				else if (currencySpent <= 1000)
				{
					coinSpentMultipleChoiceAttrib = "501_1000";
				}
				else if (currencySpent <= 2000)
				{
					coinSpentMultipleChoiceAttrib = "1001_2000";
				}
				else if (currencySpent <= 3000)
				{
					coinSpentMultipleChoiceAttrib = "2001_3000";
				}
				else if (currencySpent <= 4000)
				{
					coinSpentMultipleChoiceAttrib = "3001_4000";
				}
				else if (currencySpent <= 5000)
				{
					coinSpentMultipleChoiceAttrib = "4001_5000";
				}
				else if (currencySpent <= 7500)
				{
					coinSpentMultipleChoiceAttrib = "5001_7500";
				}
				else if (currencySpent <= 10000)
				{
					coinSpentMultipleChoiceAttrib = "7501_10000";
				}
				else if (currencySpent <= 15000)
				{
					coinSpentMultipleChoiceAttrib = "10001_15000";
				}
				else if (currencySpent <= 20000)
				{
					coinSpentMultipleChoiceAttrib = "15001_20000";
				}
				else if (currencySpent <= 25000)
				{
					coinSpentMultipleChoiceAttrib = "20001_25000";
				}
				else if (currencySpent <= 30000)
				{
					coinSpentMultipleChoiceAttrib = "25001_30000";
				}
				else if (currencySpent <= 40000)
				{
					coinSpentMultipleChoiceAttrib = "30001_40000";
				}
				else if (currencySpent <= 50000)
				{
					coinSpentMultipleChoiceAttrib = "40001_50000";
				}
				else if (currencySpent <= 75000)
				{
					coinSpentMultipleChoiceAttrib = "50001_75000";
				}
				else if (currencySpent <= 100000)
				{
					coinSpentMultipleChoiceAttrib = "75001_100000";
				}
				else
				{
					coinSpentMultipleChoiceAttrib = "Greater_than_100000";
				}
				string coinSpentChoice = coinSpentMultipleChoiceAttrib;
				Apsalar.SendEvent("LevelvsCoinSink", coinSpentChoice, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				if (!SCUserDetailsManager.Instance.CanShowChartboostAds())
				{
					Apsalar.SendEvent("Payers_LevelvsCoinSink", coinSpentChoice, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				}
				break;
			default:
				break;
			}
		}
		
		public void SendLevelvsChefHatSinkEvent(int chefHatType, int currencySpent)
		{
			string cashSpentType = string.Empty;
			string coinSpentType = string.Empty;
			
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			// Premium hats (type 2) and standard hats (type 1) use the same ladder and differ only
			// in the event name. Other types send nothing.
			switch (chefHatType)
			{
			case 2://ChefHat::CHEF_HAT_TYPE_PREMIUM:
				// Chef-hat spend buckets begin at 0_2 and 3_5, finer than the currency buckets.
				if (currencySpent <= 2)
				{
					cashSpentType = "0_2";
				}
				else if (currencySpent <= 5)
				{
					cashSpentType = "3_5";
				}
				else if (currencySpent <= 10)
				{
					cashSpentType = "6_10";
				}
				else if (currencySpent <= 20)
				{
					cashSpentType = "11_20";
				}
				else if (currencySpent <= 30)
				{
					cashSpentType = "21_30";
				}
				else if (currencySpent <= 40)
				{
					cashSpentType = "31_40";
				}
				else if (currencySpent <= 50)
				{
					cashSpentType = "41_50";
				}
				else if (currencySpent <= 75)
				{
					cashSpentType = "51_75";

				}
				else if (currencySpent <= 100)
				{
					cashSpentType = "76_100";
				}
				else if (currencySpent <= 250)
				{
					cashSpentType = "101_250";
				}
				else if (currencySpent <= 500)
				{
					cashSpentType = "251_500";
				}
				else if (currencySpent <= 1000)
				{
					cashSpentType = "501_1000";
				}
				else if (currencySpent <= 2000)
				{
					cashSpentType = "1001_2000";
				}
				else if (currencySpent <= 5000)
				{
					cashSpentType = "3001_5000";
				}
				else
				{
					cashSpentType = "Greater_than_5000";
				}

				string premiumCashSpentType = cashSpentType;
				Apsalar.SendEvent("LevelvsPre_ChefHatSink", premiumCashSpentType, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				break;
			case 1://ChefHat::CHEF_HAT_TYPE_STANDARD:
				if (currencySpent <= 2)
				{
					coinSpentType = "0_2";
				}
				else if (currencySpent <= 5)
				{
					coinSpentType = "3_5";
				}
				else if (currencySpent <= 10)
				{
					coinSpentType = "6_10";
				}
				else if (currencySpent <= 20)
				{
					coinSpentType = "11_20";
				}
				else if (currencySpent <= 30)
				{
					coinSpentType = "21_30";
				}
				else if (currencySpent <= 40)
				{
					coinSpentType = "31_40";
				}
				else if (currencySpent <= 50)
				{
					coinSpentType = "41_50";
				}
				else if (currencySpent <= 75)
				{
					coinSpentType = "51_75";
				}
				else if (currencySpent <= 100)
				{
					coinSpentType = "76_100";
				}
				else if (currencySpent <= 250)
				{
					coinSpentType = "101_250";
				}
				else if (currencySpent <= 500)
				{
					coinSpentType = "251_500";
				}
				else if (currencySpent <= 1000)
				{
					coinSpentType = "501_1000";
				}
				else if (currencySpent <= 2000)
				{
					coinSpentType = "1001_2000";
				}
				else if (currencySpent <= 5000)
				{
					coinSpentType = "3001_5000";
				}
				else
				{
					coinSpentType = "Greater_than_5000";
				}

				string coinSpentTypeString = coinSpentType;
				Apsalar.SendEvent("LevelvsStd_ChefHatSink", coinSpentTypeString, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				break;
			default:
				break;
			}
		}
		
		public void SendTutorialHelpDialogTappedEvent(int dialogType)
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			// Only dialog types 1 and 2 report, each with the padded level.
			switch (dialogType)
			{
			case 1:
				Apsalar.SendEvent("TutorialHelpButtonTapped", "DialogType1", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				break;
			case 2:
				Apsalar.SendEvent("TutorialHelpButtonTapped", "DialogType2", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				break;
			default:
				break;
			}
			
		}
		
		public void SendOfferPackShownEvent(string packName)
		{
			// The pack name is sent as given, without replacing spaces, together with the raw
			// level.
			Apsalar.SendEvent(SCEventNames.OFFER_PACK_SHOWN_APSALAR, packName, SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
		}
		
		public void SendIngrediantInfoButtonTappedEvent(string name)
		{
			Apsalar.SendEvent("Miscellaneous", "Ingredaint_Info_Tapped_iPhone", name);
		}
		
		public void SendTreeWitheringEvent(int potID, string TreeName)
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// The pot and tree name are put together into one value, which is sent with the
			// zero-padded level.
			Apsalar.SendEvent("Trees_Withering", Neuron.CUtilities.CStringWithFormat("{0}.Wither.Pot{1}", TreeName, potID), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
		}

		public void SendIngrediantStoreTappedEvent(string StoreName)
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Each tap also counts one ingredient-store visit in the fun nuggets.
			Apsalar.SendEvent("IngrediantStoreTapped", StoreName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
			SendFunNuggetsEvent((int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_INGREDIENTS_STORE_VISITS);
		}
		
		public void SendLevelvsDishesEvent( string dishName, int dishCount)
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// The dish count is used twice: as the dishes-served fun-nugget value and inside
			// "<dish>_<count>", e.g. "Soup" with 4 gives "Soup_4".
			SendFunNuggetsEvent((int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_DISHES_SERVED, dishCount);
			Apsalar.SendEvent("LevelvsDishes", Neuron.CUtilities.CStringWithFormat("%s_%d", dishName, dishCount), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
		}
		
		//FOOD TRUCK Event
		public void SendFoodTruckVisitEvent()
		{
			// Only the last event and the food-truck fun nugget are recorded. No FoodTruck Apsalar
			// event is sent from here.
			SCUserDetailsManager.Instance.SetLastEventTriggered("Visited_foodtruck");
			SendFunNuggetsEvent((int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_FOOD_TRUCK_DELIVERIES);//Food Truck
		}

		public void SendLikeUsImpressions(string inShareMediaType)
		{
		}
		
		public void SendFBLikeUsImpression( string inLocation)
		{
			// The location is sent as the caller gives it. This method records no last event and
			// no level.
			Apsalar.SendEvent("FBLikeUsImpressions", "location", inLocation);
		}
		
		public void SendLikeUsClicks(string inShareMediaType)
		{
			Apsalar.SendEvent("LikeUsClicks ", "media_type", inShareMediaType);
		}
		
		public void SendLikeUsCancel(string inShareMediaType)
		{
			Apsalar.SendEvent("LikeUsCancel", "media_type", inShareMediaType);
		}

		public void SendFacebookOfferInfo(int inLevel, int inOfferId)
		{
			// The offer ID is sent as a decimal string rather than a number, e.g. offer 42 at
			// level 9 gives "level_009" and "42".
			Apsalar.SendEvent("FacebookOfferClaims", Neuron.CUtilities.CStringWithFormat("level_%03d", inLevel), Neuron.CUtilities.CStringWithFormat("%d", inOfferId));
		}
		
		public void SendLocalizationInfo(int inLevel, string inLanguage)
		{
			// The language string comes before the padded level, which is the reverse of the
			// argument order.
			Apsalar.SendEvent("Localization", inLanguage, Neuron.CUtilities.CStringWithFormat("level_%03d", inLevel));
		}

		public void SendChartboostImpression()
		{
		}
		
		public void SendChartboostClick()
		{
		}
		
		public void SendLocalNotificationDisableEvent(string inId)
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Miscellaneous", "LocalNotificationDisabled", inId);
		}
		
		public void SendFacebookOpenGraphShareEvent(int type)
		{
			// Stars are read on every call but used only by the Star_Up case. Types outside 1 to
			// 10 still record the last event while sending nothing.
			int stars = (int)SCUserDetailsManager.Instance.GetStarRating();
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			SCUserDetailsManager.Instance.SetLastEventTriggered("FbOpenGraphShareEvent");
			
			if (type == 1)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent", "Level_Up", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
			}
			else if (type == 2)
			{
				// Star_Up adds the star rating to the level string, e.g. level 12 with 3 stars
				// gives "level_012_star_3".
				Apsalar.SendEvent("FbOpenGraphShareEvent", "Star_Up", Neuron.CUtilities.CStringWithFormat("level_%03d_star_%d", currentLevelNumber, stars));
			}
			else if (type == 3)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent", "Request_Help_Watering", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
			}
			else if (type == 4)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent", "Request_Help_Cooking", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
			}
			else if (type == 5)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent", "Request_Help_Catering", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
			}
			else if (type == 6)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent", "Add_Dish", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
			}
			else if (type == 7)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent", "Discover_Recipe", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
			}
			else if (type == 8)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent", "Explore_Cuisine", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
			}
			else if (type == 9)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent", "Unlock_Decor", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
			}
			else if (type == 10)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent", "Unlock_Appliance", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
			}
		}
		
		public void SendFacebookOpenGraphShareFAILEvent(int type, int errorCode)
		{
			int stars = (int)SCUserDetailsManager.Instance.GetStarRating();
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			// The failure event puts the level and error code in the middle argument and the share
			// label last, which is the reverse of the success event. It does not touch the last
			// event.
			if (type == 1)
			{
				// Example: a level-up share that fails with error 5 at level 12 sends
				// "level_012_err_5" and then "Level_Up".
				Apsalar.SendEvent("FbOpenGraphShareEvent_FAIL", Neuron.CUtilities.CStringWithFormat("level_%03d_err_%d", currentLevelNumber, errorCode), "Level_Up");
			}
			else if (type == 2)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent_FAIL", Neuron.CUtilities.CStringWithFormat("level_%03d_star_%d_err_%d", currentLevelNumber, stars, errorCode), "Star_Up");
			}
			else if (type == 3)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent_FAIL", Neuron.CUtilities.CStringWithFormat("level_%03d_err_%d", currentLevelNumber, errorCode), "Request_Help_Watering");
			}
			else if (type == 4)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent_FAIL", Neuron.CUtilities.CStringWithFormat("level_%03d_err_%d", currentLevelNumber, errorCode), "Request_Help_Cooking");
			}
			else if (type == 5)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent_FAIL", Neuron.CUtilities.CStringWithFormat("level_%03d_err_%d", currentLevelNumber, errorCode), "Request_Help_Catering");
			}
			else if (type == 6)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent_FAIL", Neuron.CUtilities.CStringWithFormat("level_%03d_err_%d", currentLevelNumber, errorCode), "Add_Dish");
			}
			else if (type == 7)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent_FAIL", Neuron.CUtilities.CStringWithFormat("level_%03d_err_%d", currentLevelNumber, errorCode), "Discover_Recipe");
			}
			else if (type == 8)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent_FAIL", Neuron.CUtilities.CStringWithFormat("level_%03d_err_%d", currentLevelNumber, errorCode), "Explore_Cuisine");
			}
			else if (type == 9)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent_FAIL", Neuron.CUtilities.CStringWithFormat("level_%03d_err_%d", currentLevelNumber, errorCode), "Unlock_Decor");
			}
			else if (type == 10)
			{
				Apsalar.SendEvent("FbOpenGraphShareEvent_FAIL", Neuron.CUtilities.CStringWithFormat("level_%03d_err_%d", currentLevelNumber, errorCode), "Unlock_Appliance");
			}
		}
		
		public void SendTerrainConstructionEvent(int TerrainID)
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// The terrain ID is not padded, e.g. terrain 7 gives "Terrain_7".
			Apsalar.SendEvent("Terrain_Const_Comp", Neuron.CUtilities.CStringWithFormat("Terrain_%d", TerrainID), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
		}
		
		public void SendLevelvsCashCoinSourceEvent(int currencyType, int currencyGained)
		{
			string cashGainedMultipleChoiceAttrib = string.Empty;
			string coinGainedMultipleChoiceAttrib = string.Empty;
			
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Mirror of SendLevelvsCashCoinSinkEvent for gains: the same two ladders, the same
			// Source event names and the same CanShowChartboostAds() rule for the Payers_ copies.
			switch (currencyType)
			{
			case 1:
				if (currencyGained <= 5)
				{
					cashGainedMultipleChoiceAttrib = "0_5";
				}
				else if (currencyGained <= 10)
				{
					cashGainedMultipleChoiceAttrib = "6_10";
				}
				else if (currencyGained <= 20)
				{
					cashGainedMultipleChoiceAttrib = "11_20";
				}
				else if (currencyGained <= 50)
				{
					cashGainedMultipleChoiceAttrib = "21_50";
				}
				else if (currencyGained <= 100)
				{
					cashGainedMultipleChoiceAttrib = "51_100";
				}
				else if (currencyGained <= 200)
				{
					cashGainedMultipleChoiceAttrib = "101_200";
				}
				else if (currencyGained <= 300)
				{
					cashGainedMultipleChoiceAttrib = "201_300";
				}
				else if (currencyGained <= 400)
				{
					cashGainedMultipleChoiceAttrib = "301_400";
				}
				else if (currencyGained <= 500)
				{
					cashGainedMultipleChoiceAttrib = "401_500";
				}
				else if (currencyGained <= 750)
				{
					cashGainedMultipleChoiceAttrib = "501_750";
				}
				else if (currencyGained <= 1000)
				{
					cashGainedMultipleChoiceAttrib = "751_1000";
				}
				else if (currencyGained <= 2000)
				{
					cashGainedMultipleChoiceAttrib = "1001_2000";
				}
				else if (currencyGained <= 3000)
				{
					cashGainedMultipleChoiceAttrib = "2001_3000";
				}
				else if (currencyGained <= 5000)
				{
					cashGainedMultipleChoiceAttrib = "3001_5000";
				}
				else if (currencyGained <= 7500)
				{
					cashGainedMultipleChoiceAttrib = "5001_7500";
				}
				else if (currencyGained <= 10000)
				{
					cashGainedMultipleChoiceAttrib = "7501_10000";
				}
				else if (currencyGained <= 20000)
				{
					cashGainedMultipleChoiceAttrib = "10001_20000";
				}
				else if (currencyGained <= 50000)
				{
					cashGainedMultipleChoiceAttrib = "20001_50000";
				}
				else
				{
					cashGainedMultipleChoiceAttrib = "Greater_than_50000";
				}
				string cashGainedChoice = cashGainedMultipleChoiceAttrib;
				Apsalar.SendEvent("LevelvsCashSource", cashGainedChoice, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				if (!SCUserDetailsManager.Instance.CanShowChartboostAds())
				{
					Apsalar.SendEvent("Payers_LevelvsCashSource", cashGainedChoice, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				}
				break;
			case 2:
				if (currencyGained <= 5)
				{
					coinGainedMultipleChoiceAttrib = "0_5";
				}
				else if (currencyGained <= 10)
				{
					coinGainedMultipleChoiceAttrib = "6_10";
				}
				else if (currencyGained <= 20)
				{
					coinGainedMultipleChoiceAttrib = "11_20";
				}
				else if (currencyGained <= 50)
				{
					coinGainedMultipleChoiceAttrib = "21_50";
				}
				else if (currencyGained <= 100)
				{
					coinGainedMultipleChoiceAttrib = "51_100";
				}
				else if (currencyGained <= 200)
				{
					coinGainedMultipleChoiceAttrib = "101_200";
				}
				else if (currencyGained <= 500)
				{
					coinGainedMultipleChoiceAttrib = "201_500";
				}
				else if (currencyGained <= 1000)
				{
					coinGainedMultipleChoiceAttrib = "501_1000";
				}
				else if (currencyGained <= 2000)
				{
					coinGainedMultipleChoiceAttrib = "1001_2000";
				}
				else if (currencyGained <= 3000)
				{
					coinGainedMultipleChoiceAttrib = "2001_3000";
				}
				else if (currencyGained <= 4000)
				{
					coinGainedMultipleChoiceAttrib = "3001_4000";
				}
				else if (currencyGained <= 5000)
				{
					coinGainedMultipleChoiceAttrib = "4001_5000";
				}
				else if (currencyGained <= 7500)
				{
					coinGainedMultipleChoiceAttrib = "5001_7500";
				}
				else if (currencyGained <= 10000)
				{
					coinGainedMultipleChoiceAttrib = "7501_10000";
				}
				else if (currencyGained <= 15000)
				{
					coinGainedMultipleChoiceAttrib = "10001_15000";
				}
				else if (currencyGained <= 20000)
				{
					coinGainedMultipleChoiceAttrib = "15001_20000";
				}
				else if (currencyGained <= 25000)
				{
					coinGainedMultipleChoiceAttrib = "20001_25000";
				}
				else if (currencyGained <= 30000)
				{
					coinGainedMultipleChoiceAttrib = "25001_30000";
				}
				else if (currencyGained <= 40000)
				{
					coinGainedMultipleChoiceAttrib = "30001_40000";
				}
				else if (currencyGained <= 50000)
				{
					coinGainedMultipleChoiceAttrib = "40001_50000";
				}
				else if (currencyGained <= 75000)
				{
					coinGainedMultipleChoiceAttrib = "50001_75000";
				}
				else if (currencyGained <= 100000)
				{
					coinGainedMultipleChoiceAttrib = "75001_100000";
				}
				else
				{
					coinGainedMultipleChoiceAttrib = "Greater_than_100000";
				}
				string coinGainedChoice = coinGainedMultipleChoiceAttrib;
				Apsalar.SendEvent("LevelvsCoinSource", coinGainedChoice, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				if (!SCUserDetailsManager.Instance.CanShowChartboostAds())
				{
					Apsalar.SendEvent("Payers_LevelvsCoinSource", coinGainedChoice, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
				}
				break;
			default:
				break;
			}
		}

		public void SendUnfriendEvent(int inLevel)
		{
			Apsalar.SendEvent("Unfriend_Random_Friend", "Unfriend", Neuron.CUtilities.CStringWithFormat("level_%03d", inLevel));
		}
		
		public void SendGiftsRandomFriend( int inLevel, int inGiftType, int inItemID, int inCount)
		{
			string name = string.Empty;
			// Cash, coins, goodies and thank-you goodies map to fixed labels. Recipes (4) and
			// ingredients (5) look the item up by inItemID and put R_ or I_ in front of its entity
			// name.
			switch (inGiftType)
			{
			case 1://SCRewards::TYPE_CASH
				name = "Cash";
				break;
			case 2://SCRewards::TYPE_COINS
				name = "Coins";
				break;
			case 3://SCRewards::TYPE_GOODIES:
				name = "Goodies";
				break;
			case 33://SCRewards::TYPE_THANKYOU_GOODIES:
				name = "Thankyou_Goodies";
				break;
			case 4://SCRewards::TYPE_RECIPE:
			{
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inItemID);
				if (gameEntity != null)
				{
					name = "R_"+gameEntity.GetEntityName();
				}
			}
			break;
			case 5://SCRewards::TYPE_INGREDIENT:
			{
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inItemID);
				if (gameEntity != null)
				{
					name = "I_"+gameEntity.GetEntityName();
				}
			}
			break;
			default:
				break;
			}
			
			// Unknown gift types, and recipe or ingredient entities that cannot be found, leave
			// name empty, so no Apsalar gift event is sent. The fun-nuggets gift count is still
			// sent.
			if (name.Length != 0)
			{
				// Example: coins with count 50 gives "Coins_50", and a recipe gives "R_<entity
				// name>_<count>".
				name = Neuron.CUtilities.CStringWithFormat("%s_%d", name, inCount);
				Apsalar.SendEvent("Gifts_Random_Friend", name, Neuron.CUtilities.CStringWithFormat("level_%03d", inLevel));
			}
			SendFunNuggetsEvent((int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_GIFT_SENT);
		}
		
		
		public void SendRecentHelpTabEvent( int eventType)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Only event types 1 and 2 report, each with the padded current level.
			switch (eventType)
			{
			case 1:
				Apsalar.SendEvent("Recent_Help_Tab", "Sent_Gift", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
				break;
			case 2:
				Apsalar.SendEvent("Recent_Help_Tab", "Visit", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
				break;
			default:
				break;
			}
		}
		
		public void SendLikeRestaurantEvent( int inLevel)
		{
			Apsalar.SendEvent("Like_Restaurant_Tapped", "Likes", Neuron.CUtilities.CStringWithFormat("level_%03d", inLevel));
			// Each like also counts one restaurant-liked fun nugget.
			SendFunNuggetsEvent((int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_RESTAURENTS_LIKED);
		}
		
		public void SendLikeRestaurantStatus( int inLikeLevel, int inLevel)
		{
			string name = string.Empty;
			// Like levels 0 to 2 map to the bronze, silver and gold labels. Other values leave
			// name empty and send nothing.
			switch (inLikeLevel)
			{
			case 0:
				name = "bronze_trophy";
				break;
			case 1:
				name = "silver_trophy";
				break;
			case 2:
				name = "gold_trophy";
				break;
			default:
				break;
			}
			
			if (name.Length != 0)
			{
				// The trophy name appears twice among the arguments, once after "Status" and once
				// just before the padded level.
				Apsalar.SendEvent("Like_Restaurant_Status", "Status", name, name, Neuron.CUtilities.CStringWithFormat("level_%03d", inLevel));
			}
		}
		
		public void SendOrderNowCallEvent( bool isFree,  string itemName)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("Order_Now");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

			// Free and paid calls differ only by the suffix on the item name, e.g. "Milk_Free" or
			// "Milk_Paid".
			if (isFree)
			{
				Apsalar.SendEvent("Order_Now_Calls", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel), Neuron.CUtilities.CStringWithFormat("%s_Free", itemName));
			}
			else
			{
				Apsalar.SendEvent("Order_Now_Calls", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel), Neuron.CUtilities.CStringWithFormat("%s_Paid", itemName));
			}
		}
		
		public void SendOrderNowPurchaseEvent(string itemName, int itemQty)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("Order_Now_purchase");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Order_Now_Purchase", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel), Neuron.CUtilities.CStringWithFormat("%s_%d", itemName, itemQty));
			// Each completed purchase also counts one Order_Now fun nugget.
			SendFunNuggetsEvent((int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_ORDER_NOW_COMPLETED);
		}
		
		public void SendCollectSourceEvent( int inCollectSource, int inAmount, int inLevel)
		{
			string name = string.Empty;
			string multipleChoiceAttrib = string.Empty;
			
			// Sources map to fixed event names: 2 is the wine counter, 6 the parking lot and 4 the
			// singer stage.
			if (inCollectSource == 2)
			{
				name = "Wine Counter [Coin Source]";
			}
			else if (inCollectSource == 6)
			{
				name = "Parking Lot [Cash Source]";
			}
			else if (inCollectSource == 4)
			{
				name = "Singer Stage [XP Source]";
			}

			// Amounts of zero or less also fall into "1_25". The event is sent only for sources 2,
			// 4 and 6, since other sources leave name empty.
			if (inAmount <= 25)
			{
				multipleChoiceAttrib = "1_25";
			}
			else if (inAmount <= 50)
			{
				multipleChoiceAttrib = "26_50";
			}
			else if (inAmount <= 100)
			{
				multipleChoiceAttrib = "51_100";
			}
			else if (inAmount <=200)
			{
				multipleChoiceAttrib = "101_200";
			}
			else if (inAmount <=300)
			{
				multipleChoiceAttrib = "201_300";
			}
			else if (inAmount <=500)
			{
				multipleChoiceAttrib = "301_500";
			}
			else if (inAmount <=1000)
			{
				multipleChoiceAttrib = "501_1000";
			}
			else if (inAmount <=1500)
			{
				multipleChoiceAttrib = "1001_1500";
			}
			else if (inAmount <=2000)
			{
				multipleChoiceAttrib = "1501_2000";
			}
			else if (inAmount <=3000)
			{
				multipleChoiceAttrib = "2001_3000";
			}
			else if (inAmount <=4000)
			{
				multipleChoiceAttrib = "3001_4000";
			}
			else if (inAmount <=5000)
			{
				multipleChoiceAttrib = "4001_5000";
			}
			else
			{
				multipleChoiceAttrib = "5001+";
			}

			if (name.Length > 0 && multipleChoiceAttrib.Length > 0)
			{
				Apsalar.SendEvent(name, multipleChoiceAttrib, Neuron.CUtilities.CStringWithFormat("level_%03d", inLevel));
			}
		}
		
		public void SendLevelvsSessionsEvent( int inLevel, int inSessions)
		{
			string multipleChoice = string.Empty; 
			
			// Session counts use their own ladder, e.g. 75 sessions gives "51_100" and 100001 or
			// more gives "100001+".
			if (inSessions <= 5)
			{
				multipleChoice = "0_5";
			}
			else if (inSessions <= 10)
			{
				multipleChoice = "6_10";
			}
			else if (inSessions <= 20)
			{
				multipleChoice = "11_20";
			}
			else if (inSessions <=50)
			{
				multipleChoice = "21_50";
			}
			else if (inSessions <=100)
			{
				multipleChoice = "51_100";
			}
			else if (inSessions <=200)
			{
				multipleChoice = "101_200";
			}
			else if (inSessions <=500)
			{
				multipleChoice = "201_500";
			}
			else if (inSessions <=1000)
			{
				multipleChoice = "501_1000";
			}
			else if (inSessions <=2000)
			{
				multipleChoice = "1001_2000";
			}
			else if (inSessions <=3000)
			{
				multipleChoice = "2001_3000";
			}
			else if (inSessions <=4000)
			{
				multipleChoice = "3001_4000";
			}
			else if (inSessions <=5000)
			{
				multipleChoice = "4001_5000";
			}
			else if (inSessions <=7500)
			{
				multipleChoice = "5001_7500";
			}
			else if (inSessions <=10000)
			{
				multipleChoice = "7501_10000";
			}
			else if (inSessions <=25000)
			{
				multipleChoice = "10001_25000";
			}
			else if (inSessions <=50000)
			{
				multipleChoice = "25001_50000";
			}
			else if (inSessions <= 75000)
			{
				multipleChoice = "50001_75000";
			}
			else if (inSessions <=100000)
			{
				multipleChoice = "75001_100000";
			}
			else
			{
				multipleChoice = "100001+";
			}

			if (multipleChoice.Length != 0)
			{
				Apsalar.SendEvent("Level_Vs_Sessions", multipleChoice, Neuron.CUtilities.CStringWithFormat("level_%03d", inLevel));
			}
		}
		
		public void SendLevelVsDayEvent( int inLevel, int inDays)
		{
			// The day count is not padded, so level 4 on day 9 sends "level_004" and "day_9".
			Apsalar.SendEvent("Level_Vs_Day_of_Install", Neuron.CUtilities.CStringWithFormat("level_%03d", inLevel), Neuron.CUtilities.CStringWithFormat("day_%d", inDays));
		}
		
		public void SendDailyLoginBonusReceivedEvent_NEW( string itemName, int itemQty)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Example: 3 "Gems" at level 5 gives "level_005" and "Gems_3".
			Apsalar.SendEvent("DailyLoginBonus_NEW", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel), Neuron.CUtilities.CStringWithFormat("%s_%d", itemName, itemQty));
		}
		
		public void SendLocalSaveEvent( int type)
		{
			// Types 1 and 2 go to different event names. Other types send nothing.
			if (type == 1)
			{
				Apsalar.SendEvent("Miscellaneous", "Local_Save", "ServerDown");
			}
			else if (type == 2)
			{
				Apsalar.SendEvent("LocalSave_Mode", "Local_Save", "SaveFailed");
			}
		}
		
		public void SendConfigSelectionEvent(int type)
		{
			// The config ID is padded to two digits here, e.g. 3 gives "Config_03".
			Apsalar.SendEvent("Game_Config", "Config", Neuron.CUtilities.CStringWithFormat("Config_%02d", type));
		}
		
		public void SendServerOpFailedEvent(int errorCode)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Miscellaneous", "ServerOperation_Failed", Neuron.CUtilities.CStringWithFormat("Err_%d", errorCode));
		}

		public void SendVideoAdsViewEvent(int rewardType, int rewardAmount, int trailNumber)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			string attrVal = string.Empty;
			
			switch (rewardType)
			{
			case 1://SCRewards::TYPE_CASH
				attrVal = ("Cash_%d_%d");
				break;
			case 2://COINS
				attrVal = ("Coins_%d_%d");
				break;
			case 3://SCRewards::TYPE_GOODIES
				attrVal = ("Goodies_%d_%d");
				break;
			default:
				attrVal = ("Reward_%d_%d");
				break;
			}
			
			// The value sent is always "Reward_<amount>_<trail>". attrVal does not feed into it.
			Apsalar.SendEvent("VideoAds_Views", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel), Neuron.CUtilities.CStringWithFormat("Reward_%d_%d", rewardAmount, trailNumber));
		}
		
		public void SendVideoAdRequestsEvent(string inAdProvider)
		{
			// Requests and impressions share the VideoAds_Fill_Rate name and differ only in the
			// last argument.
			Apsalar.SendEvent("VideoAds_Fill_Rate", inAdProvider, "Requests");
		}
		
		public void SendVideoAdImpressionsEvent(string inAdProvider)
		{
			Apsalar.SendEvent("VideoAds_Fill_Rate", inAdProvider, "Impressions");
		}
		
		public void SendTapjoyVideoAdsViewEvent(int rewardType, int rewardAmount, int trailNumber)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			string attrVal = string.Empty;
			
			switch (rewardType)
			{
			case 1://SCRewards::TYPE_CASH
				attrVal = ("Cash_%d_%d");
				break;
			case 2://COINS
				attrVal = ("Coins_%d_%d");
				break;
			case 3://SCRewards::TYPE_GOODIES
				attrVal = ("Goodies_%d_%d");
				break;
			default:
				attrVal = ("Reward_%d_%d");
				break;
			}
			
			// Same value layout as SendVideoAdsViewEvent, e.g. amount 5 on trail 2 gives
			// "Reward_5_2".
			Apsalar.SendEvent("Tapjoy_VideoAds_Views", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel), Neuron.CUtilities.CStringWithFormat("Reward_%d_%d", rewardAmount, trailNumber));
		}
		
		public void SendTapjoyOfferWallTapEvent()
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Tapjoy_Offerwall_Taps", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel), "Taps");
		}
		
		public void SendTapjoyOfferWallConversions(int rewardType, int rewardAmount)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			string attrVal = string.Empty;
			
			switch (rewardType)
			{
			case 1://SCRewards::TYPE_CASH
				attrVal = ("Cash_%d_%d");
				break;
			case 2://COINS
				attrVal = ("Coins_%d_%d");
				break;
			case 3://SCRewards::TYPE_GOODIES
				attrVal = ("Goodies_%d_%d");
				break;
			default:
				attrVal = ("Reward_%d_%d");
				break;
			}
			
			// The value is always prefixed "Cash_" whatever the reward type.
			Apsalar.SendEvent("Tapjoy_Offerwall_Conversions", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel), Neuron.CUtilities.CStringWithFormat("Cash_%d", rewardAmount));
		}
		
		public void SendSuperSonicVideoAdTVClickEvent()
		{
			// The click is recorded as the last event before it is sent. The views method below
			// records its label after sending.
			SCUserDetailsManager.Instance.SetLastEventTriggered("SuperSonice_VideoAds_click");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("SuperSonice_VideoAds", "TV_Clicks", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
		}
		
		public void SendSuperSonicVideoAdViewsEvent()
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("SuperSonice_VideoAds", "Video_Views", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
			SCUserDetailsManager.Instance.SetLastEventTriggered("SuperSonice_VideoAds_viewed");
		}
		
		public void SendSuperSonicVideoAdRewardEvent(int attributeType, int rewardAmount)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("SuperSonice_VideoAds_reward");
			
			// Reward types 1 to 7 each put their own label in front of the amount, e.g. 25 coins
			// gives "Coins_25". Unknown types send nothing but still record the last event.
			switch (attributeType)
			{
			case 1://SCRewards::TYPE_CASH:
				Apsalar.SendEvent("SuperSonice_VideoAds", "Rewards", Neuron.CUtilities.CStringWithFormat("Cash_%d", rewardAmount));
				break;
			case 2://SCRewards::TYPE_COINS:
				Apsalar.SendEvent("SuperSonice_VideoAds", "Rewards", Neuron.CUtilities.CStringWithFormat("Coins_%d", rewardAmount));
				break;
			case 3://SCRewards::TYPE_GOODIES:
				Apsalar.SendEvent("SuperSonice_VideoAds", "Rewards", Neuron.CUtilities.CStringWithFormat("Goodies_%d", rewardAmount));
				break;
			case 4://SCRewards::TYPE_RECIPE:
				Apsalar.SendEvent("SuperSonice_VideoAds", "Rewards", Neuron.CUtilities.CStringWithFormat("Recipe_%d", rewardAmount));
				break;
			case 5://SCRewards::TYPE_CHEFHAT:
				Apsalar.SendEvent("SuperSonice_VideoAds", "Rewards", Neuron.CUtilities.CStringWithFormat("ChefHat_%d", rewardAmount));
				break;
			case 6://SCRewards::TYPE_GROWTH:
				Apsalar.SendEvent("SuperSonice_VideoAds", "Rewards", Neuron.CUtilities.CStringWithFormat("Crop_%d", rewardAmount));
				break;
			case 7://SCRewards::TYPE_INGREDIENT:
				Apsalar.SendEvent("SuperSonice_VideoAds", "Rewards", Neuron.CUtilities.CStringWithFormat("Ingredient_%d", rewardAmount));
				break;
			default:
				break;
			}
		}
		
		public void SendSuperSonicVideoConversionEvent()
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// A completed view also adds 1 to the video-ad attribute of Localytics event 12
			// through SendAdInteractionsEvent.
			Apsalar.SendEvent("SuperSonice_VideoConversions", "Completed_Views", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
			//ADS INTERACTION -> Video Ads
			SendAdInteractionsEvent((int)Neuron.CAnalyticsAttributes.AdAttribute.TYPE_NAV_TO_VIDEOS_ADD, 1);
		}

		public void SendTapjoyVideoConversionEvent()
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Tapjoy_VideoConversions", "Completed_Views", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
		}

		public void SendTapjoyVideoAdViewsEvent()
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Tapjoy_VideoAds", "Video_Views", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
			SCUserDetailsManager.Instance.SetLastEventTriggered("Tapjoy_VideoAds_viewed");
		}

		public void SendTapJoyAttemptEvent(int VideoCount)
		{
			// The attempt count is sent as a string rather than as a number.
			Apsalar.SendEvent("Tapjoy_VideoAds", "Attempts", VideoCount.ToString());
		}

		public void SendTapjoyVideoAdRewardEvent(int attributeType, int rewardAmount)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("Tapjoy_VideoAds_reward");
			
			// Same reward labels as the SuperSonic reward method, sent under Tapjoy_VideoAds.
			switch (attributeType)
			{
			case 1://SCRewards::TYPE_CASH:
				Apsalar.SendEvent("Tapjoy_VideoAds", "Rewards", Neuron.CUtilities.CStringWithFormat("Cash_%d", rewardAmount));
				break;
			case 2://SCRewards::TYPE_COINS:
				Apsalar.SendEvent("Tapjoy_VideoAds", "Rewards", Neuron.CUtilities.CStringWithFormat("Coins_%d", rewardAmount));
				break;
			case 3://SCRewards::TYPE_GOODIES:
				Apsalar.SendEvent("Tapjoy_VideoAds", "Rewards", Neuron.CUtilities.CStringWithFormat("Goodies_%d", rewardAmount));
				break;
			case 4://SCRewards::TYPE_RECIPE:
				Apsalar.SendEvent("Tapjoy_VideoAds", "Rewards", Neuron.CUtilities.CStringWithFormat("Recipe_%d", rewardAmount));
				break;
			case 5://SCRewards::TYPE_CHEFHAT:
				Apsalar.SendEvent("Tapjoy_VideoAds", "Rewards", Neuron.CUtilities.CStringWithFormat("ChefHat_%d", rewardAmount));
				break;
			case 6://SCRewards::TYPE_GROWTH:
				Apsalar.SendEvent("Tapjoy_VideoAds", "Rewards", Neuron.CUtilities.CStringWithFormat("Crop_%d", rewardAmount));
				break;
			case 7://SCRewards::TYPE_INGREDIENT:
				Apsalar.SendEvent("Tapjoy_VideoAds", "Rewards", Neuron.CUtilities.CStringWithFormat("Ingredient_%d", rewardAmount));
				break;
			default:
				break;
			}
		}

		public void SendHolidayEventTimerTapEvent()
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// madeInApp becomes a trailing 1 or 0, e.g. level 7 for a player who has paid gives
			// "level_007_1". The holiday, daily-calendar, valentine and daily-challenge groups all
			// use this layout.
			Apsalar.SendEvent("Holiday_Event_Feature", "Timer_Taps", Neuron.CUtilities.CStringWithFormat("level_%03d_%d", currentLevel, madeInApp ? 1: 0));
		}

		public void SendHolidayEventCompletedEvent(double time_remain)
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			// Time is cast to float and formatted with %f, so 90.0 becomes "90.000000_1" when the
			// player has paid.
			Apsalar.SendEvent("Holiday_Event_Feature", "Completed", Neuron.CUtilities.CStringWithFormat("%f_%d", (float)time_remain, madeInApp ? 1: 0));
		}

		public void SendHolidayEventGoalCompletedEvent(string recipeName, int count)
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Example: "Cake" with count 12 at level 7 for a player who has not paid gives
			// "Cake_12_level_007_0".
			Apsalar.SendEvent("Holiday_Event_Feature", "Goal_Completed", Neuron.CUtilities.CStringWithFormat("%s_%d_level_%03d_%d", recipeName, count, currentLevel, madeInApp ? 1: 0));
		}

		public void SendHolidayEventNotAttemptedEvent()
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Holiday_Event_Feature", "Not_Attempted", Neuron.CUtilities.CStringWithFormat("level_%03d_%d", currentLevel, madeInApp ? 1: 0));
		}

		public void SendHolidayEventPartialCompletedEvent(int xp, int coins)
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Example: 300 XP and 150 coins at level 7 for a player who has paid gives
			// "300_150_level_007_1".
			Apsalar.SendEvent("Holiday_Event_Feature", "Partial_Event_Completed", Neuron.CUtilities.CStringWithFormat("%d_%d_level_%03d_%d", xp, coins, currentLevel, madeInApp ? 1: 0));
		}

		public void SendDailyCalendarEventTimerTapEvent()
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Chefs_Challenge_Event_Feature", "Timer_Taps", Neuron.CUtilities.CStringWithFormat("level_%03d_%d", currentLevel, madeInApp ? 1: 0));
		}

		public void SendDailyCalendarEventCompletedEvent(double time_remain)
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			// Same "%f_%d" layout as the holiday completion, so time is written with six decimals.
			Apsalar.SendEvent("Chefs_Challenge_Event_Feature", "Completed", Neuron.CUtilities.CStringWithFormat("%f_%d", (float)time_remain, madeInApp ? 1: 0));
		}

		public void SendDailyCalendarEventGoalCompletedEvent(string recipeName, int count)
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Unlike the other goal-completed events, the count is padded to three digits here.
			Apsalar.SendEvent("Chefs_Challenge_Event_Feature", "Goal_Completed", Neuron.CUtilities.CStringWithFormat("%s_%03d_level_%03d_%d", recipeName, count, currentLevel, madeInApp ? 1: 0));
		}

		public void SendDailyCalendarEventNotAttemptedEvent()
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Chefs_Challenge_Event_Feature", "Not_Attempted", Neuron.CUtilities.CStringWithFormat("level_%03d_%d", currentLevel, madeInApp ? 1: 0));
		}

		public void SendDailyCalendarDailyGoalsCompletedEvent()
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			// The calendar day number comes from SCDailyCalendarEventManager and is not padded,
			// e.g. day 3 at level 7 gives "level_007_3_1" for a player who has paid.
			int day = SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Chefs_Challenge_Event_Feature", "Daily_Goals_Completed", Neuron.CUtilities.CStringWithFormat("level_%03d_%d_%d", currentLevel, day, madeInApp ? 1: 0));
		}

		public void SendDailyCalendarDecorOrKeyCollectedEvent(int day)
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Chefs_Challenge_Event_Feature", "Decor_Or_Key_Collected", Neuron.CUtilities.CStringWithFormat("level_%03d_%d", currentLevel, madeInApp ? 1: 0));
		}

		public void SendDailyCalendarFBShareEvent()
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Chefs_Challenge_Event_Feature", "FB_Share", Neuron.CUtilities.CStringWithFormat("level_%03d_%d", currentLevel, madeInApp ? 1: 0));
		}
		

		public void SendValentineEventTimerTapEvent()
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// The valentine methods repeat the holiday layouts under the Valentine_Event_Feature
			// name.
			Apsalar.SendEvent("Valentine_Event_Feature", "Timer_Taps", Neuron.CUtilities.CStringWithFormat("level_%03d_%d", currentLevel, madeInApp ? 1: 0));
		}
		
		public void SendValentineEventCompletedEvent(double time_remain)
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			Apsalar.SendEvent("Valentine_Event_Feature", "Completed", Neuron.CUtilities.CStringWithFormat("%f_%d", (float)time_remain, madeInApp ? 1: 0));
		}
		
		public void SendValentineEventGoalCompletedEvent(string recipeName, int count)
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Valentine_Event_Feature", "Goal_Completed", Neuron.CUtilities.CStringWithFormat("%s_%d_level_%03d_%d", recipeName, count, currentLevel, madeInApp ? 1: 0));
		}
		
		public void SendValentineEventNotAttemptedEvent()
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Valentine_Event_Feature", "Not_Attempted", Neuron.CUtilities.CStringWithFormat("level_%03d_%d", currentLevel, madeInApp ? 1: 0));
		}
		
		public void SendValentineEventPartialCompletedEvent(int xp, int coins)
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Valentine_Event_Feature", "Partial_Event_Completed", Neuron.CUtilities.CStringWithFormat("%d_%d_level_%03d_%d", xp, coins, currentLevel, madeInApp ? 1: 0));
		}

		public void SendDailyChallengeTimerTapEvent()
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// The daily-challenge methods repeat the same layouts under Daily_Challenge_Feature.
			Apsalar.SendEvent("Daily_Challenge_Feature", "Timer_Taps", Neuron.CUtilities.CStringWithFormat("level_%03d_%d", currentLevel, madeInApp ? 1: 0));
		}

		public void SendDailyChallengeCompletedEvent(double time_remain)
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			Apsalar.SendEvent("Daily_Challenge_Feature", "Completed", Neuron.CUtilities.CStringWithFormat("%f_%d", (float)time_remain, madeInApp ? 1: 0));
		}

		public void SendDailyChallengeGoalCompletedEvent(string recipeName, int count)
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Daily_Challenge_Feature", "Goal_Completed", Neuron.CUtilities.CStringWithFormat("%s_%d_level_%03d_%d", recipeName, count, currentLevel, madeInApp ? 1: 0));
		}

		public void SendDailyChallengeNotAttemptedEvent()
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Daily_Challenge_Feature", "Not_Attempted", Neuron.CUtilities.CStringWithFormat("level_%03d_%d", currentLevel, madeInApp ? 1: 0));
		}

		public void SendDailyChallengePartialCompletedEvent(int xp, int coins)
		{
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Daily_Challenge_Feature", "Partial_Event_Completed", Neuron.CUtilities.CStringWithFormat("%d_%d_level_%03d_%d", xp, coins, currentLevel, madeInApp ? 1: 0));
		}

		public void SendBoosterPackShownEvent(int packType)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			// Booster types 1 to 6 map to fixed labels with the padded level. Any other type sends
			// nothing.
			switch (packType)
			{
			case 1://SCRewards::BOOSTER_GOODIES:
				Apsalar.SendEvent("Booster_Packs_Shown", "Infinite_Goodies", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
				break;
			case 2://SCRewards::BOOSTER_COOKING_TIME:
				Apsalar.SendEvent("Booster_Packs_Shown", "Cooking_Time", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
				break;
			case 3://SCRewards::BOOSTER_COINS:
				Apsalar.SendEvent("Booster_Packs_Shown", "Order_Coins", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
				break;
			case 4://SCRewards::BOOSTER_XP:
				Apsalar.SendEvent("Booster_Packs_Shown", "Order_XP", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
				break;
			case 5://SCRewards::BOOSTER_GROWTH_TIME:
				Apsalar.SendEvent("Booster_Packs_Shown", "Plant_Growth", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
				break;
			case 6://SCRewards::BOOSTER_CROP_COUNT:
				Apsalar.SendEvent("Booster_Packs_Shown", "Extra_Crops", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
				break;
			}
		}
		
		public void SendBoosterPackPurchaseEvent(int packType, int currencyType, string productId, int inAmount)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			string eventType = null;
			
			switch (packType)
			{
			case 1://SCRewards::BOOSTER_GOODIES:
				eventType = ("Infinite_Goodies");
				break;
			case 2://SCRewards::BOOSTER_COOKING_TIME:
				eventType = ("Cooking_Time");
				break;
			case 3://SCRewards::BOOSTER_COINS:
				eventType = ("Order_Coins");
				break;
			case 4://SCRewards::BOOSTER_XP:
				eventType = ("Order_XP");
				break;
			case 5://SCRewards::BOOSTER_GROWTH_TIME:
				eventType = ("Plant_Growth");
				break;
			case 6://SCRewards::BOOSTER_CROP_COUNT:
				eventType = ("Extra_Crops");
				break;
			}
			
			// Unknown pack types, and currency types other than 1 and 2, send nothing.
			if (eventType != null)
			{
				switch (currencyType)
				{
				case 1:
					Apsalar.SendEvent("Booster_Packs_Purchase", eventType, Neuron.CUtilities.CStringWithFormat("%d_% ", currentLevel, productId));
					break;
				case 2:
					// Currency type 2 appends the amount, e.g. level 5, product "b1" and amount 30
					// give "5_b1_30".
					Apsalar.SendEvent("Booster_Packs_Purchase", eventType, Neuron.CUtilities.CStringWithFormat("%d_%s_%d", currentLevel, productId, inAmount));
					break;
				}
			}
		}
		
		public void SendNightModeEvent(int gameMode)
		{
		}
		
		#region Social Connect Events
		
		public void SendSocialConnectEvent(int type)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// The last event is set before the switch, so unknown types are recorded while sending
			// nothing.
			SCUserDetailsManager.Instance.SetLastEventTriggered("SocialConnect");
			
			switch (type)
			{
			case 1:
				Apsalar.SendEvent("SocialConnect", "FacebookLike", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
				break;
			case 2:
				Apsalar.SendEvent("SocialConnect", "TwitterFollow", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
				break;
			case 3:
				Apsalar.SendEvent("SocialConnect", "StarChefNews", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
				break;
			default:
				break;
			}
		}

		public void SendAchievementCompleteEvent(string achievement, int levelNum)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("Achievements");
			// The achievement name is sent as given with the padded level passed in, not the
			// stored current level.
			Apsalar.SendEvent("Achievements", achievement, Neuron.CUtilities.CStringWithFormat("level_%03d", levelNum));
		}
		
		public void SendTVAdTapEvent(int adType, int levelNum)
		{
			switch (adType)
			{
			case 2: //StarChef::TYPE_TAP_JOY:
				Apsalar.SendEvent("TV_Ad_Taps", "Tapjoy", Neuron.CUtilities.CStringWithFormat("level_%03d", levelNum));
				break;
			case 1: //StarChef::TYPE_SUPER_SONIC:
				// Type 1 is reported with the label "Vungle".
				Apsalar.SendEvent("TV_Ad_Taps", "Vungle",  Neuron.CUtilities.CStringWithFormat("level_%03d", levelNum));
				break;
			default:
				break;
			}
		}
		
		public void SendInterstitialAdsFillRateEvent(int adType, int type)
		{
			string locAdType = null;
			// The request or impression label is chosen first. An unknown type leaves it null and
			// skips the provider switch completely.
			switch (type)
			{
			case 1: //StarChef::TYPE_REQUEST
				locAdType = "Requests";
				break;
			case 2: //StarChef::TYPE_IMPRESSION
				locAdType = "Impressions";
				break;
			}
			
			if (locAdType != null)
			{
				switch (adType)
				{
				case 1: //StarChef::TYPE_CHART_BOOST:
					Apsalar.SendEvent("InterstitialAds_Fill_Rate", "Chartboost", locAdType);
					break;
				case 2: //StarChef::TYPE_FACEBOOK:
					Apsalar.SendEvent("InterstitialAds_Fill_Rate", "Facebook", locAdType);
					break;
				case 3: //StarChef::TYPE_TAP_JOY:
					Apsalar.SendEvent("InterstitialAds_Fill_Rate", "Tapjoy", locAdType);
					break;
				default:
					break;
				}
			}
		}
			
		public void SendInterstitialAdsClickEvent(int adType, int levelNum)
		{
			// Providers 1 to 3 map to fixed labels with the padded level passed in. Others send
			// nothing.
			switch (adType)
			{
			case 1: //StarChef::TYPE_CHART_BOOST:
				Apsalar.SendEvent("InterstitialAds_Clicks", "Chartboost", Neuron.CUtilities.CStringWithFormat("level_%03d", levelNum));
				break;
			case 2: //StarChef::TYPE_FACEBOOK:
				Apsalar.SendEvent("InterstitialAds_Clicks", "Facebook", Neuron.CUtilities.CStringWithFormat("level_%03d", levelNum));
				break;
			case 3: //StarChef::TYPE_TAP_JOY:
				Apsalar.SendEvent("InterstitialAds_Clicks", "Tapjoy", Neuron.CUtilities.CStringWithFormat("level_%03d", levelNum));
				break;
			default:
				break;
			}
		}
		
		#endregion
		
		public void SendServingsUpgradeEvent(string recipeName, int slotNumber, int servingsCount)
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			SCUserDetailsManager.Instance.SetLastEventTriggered("Servings_Upgrade");
			// Example: "Soup" in slot 2 with 3 servings at level 6 gives "Soup_Slot2_x3" and
			// "level_006".
			Apsalar.SendEvent("Servings_Upgrade", Neuron.CUtilities.CStringWithFormat("%s_Slot%d_x%d", recipeName, slotNumber, servingsCount), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
		}
		
		public void SendApplianceSlotUpgradeEvent( string applainceName, int slotNum)
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			SCUserDetailsManager.Instance.SetLastEventTriggered("Appliance_Slot_Upgrade");
			// Example: "Oven" in slot 4 gives "Oven_SLNO_4".
			Apsalar.SendEvent("Appliance_Slot_Upgrade", Neuron.CUtilities.CStringWithFormat("%s_SLNO_%d", applainceName, slotNum), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
		}
		
		public void SendNewWineCounterUpgradeEvent( int slot)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Slot 1 is reported as Barrel2 and slot 2 as Crate2. Other slots send nothing.
			if (slot == 1)
			{
				Apsalar.SendEvent("N_Wine_Counter_Upgrade", "Barrel2", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
			}
			else if (slot == 2)
			{
				Apsalar.SendEvent("N_Wine_Counter_Upgrade", "Crate2", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
			}
		}
		
		public void SendNewWineCounterFillEvent(string name)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("N_Wine_Counter_Fill", name, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
		}
		
		public void SendNewWineCounter_CoinsEarned( int coinsEarned)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			string coinMultiple = string.Empty;
			
			// Coins earned use the same ladder as the coin balances, e.g. 18 gives "11_20".
			if (coinsEarned <= 5)
			{
				coinMultiple = "0_5";
			}
			else if (coinsEarned <= 10)
			{
				coinMultiple = "6_10";
			}
			else if (coinsEarned <= 20)
			{
				coinMultiple = "11_20";
			}
			else if (coinsEarned <= 50)
			{
				coinMultiple = "21_50";
			}
			else if (coinsEarned <= 100)
			{
				coinMultiple = "51_100";
			}
			else if (coinsEarned <= 200)
			{
				coinMultiple = "101_200";
			}
			else if (coinsEarned <= 500)
			{
				coinMultiple = "201_500";
			}
			else if (coinsEarned <= 1000)
			{
				coinMultiple = "501_1000";
			}
			else if (coinsEarned <= 2000)
			{
				coinMultiple = "1001_2000";
			}
			else if (coinsEarned <= 3000)
			{
				coinMultiple = "2001_3000";
			}
			else if (coinsEarned <= 4000)
			{
				coinMultiple = "3001_4000";
			}
			else if (coinsEarned <= 5000)
			{
				coinMultiple = "4001_5000";
			}
			else if (coinsEarned <= 7500)
			{
				coinMultiple = "5001_7500";
			}
			else if (coinsEarned <= 10000)
			{
				coinMultiple = "7501_10000";
			}
			else if (coinsEarned <= 15000)
			{
				coinMultiple = "10001_15000";
			}
			else if (coinsEarned <= 20000)
			{
				coinMultiple = "15001_20000";
			}
			else if (coinsEarned <= 25000)
			{
				coinMultiple = "20001_25000";
			}
			else if (coinsEarned <= 30000)
			{
				coinMultiple = "25001_30000";
			}
			else if (coinsEarned <= 40000)
			{
				coinMultiple = "30001_40000";
			}
			else if (coinsEarned <= 50000)
			{
				coinMultiple = "40001_50000";
			}
			else if (coinsEarned <= 75000)
			{
				coinMultiple = "50001_75000";
			}
			else if (coinsEarned <= 100000)
			{
				coinMultiple = "75001_100000";
			}
			else
			{
				coinMultiple = "Greater_than_100000";
			}
			
			SCUserDetailsManager.Instance.SetLastEventTriggered("N_Wine_Counter_CoinsEarned");
			Apsalar.SendEvent("N_Wine_Counter_CoinsEarned", coinMultiple, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
		}
		
		/// <summary>
		/// Sends one "Fun_Nuggets" Apsalar event. Only the customers-served and dishes-served
		/// attributes carry a number. Unknown attribute values send nothing.
		/// </summary>
		public void SendFunNuggetsEvent(int attributeType, int dishCount = 0, int customerServed = 0)
		{
			// Cases are the int values of CAnalyticsAttributes.FunNuggetsAttribute. Some callers
			// pass the cast enum and others a plain number such as 1 or 4, which matches whichever
			// member has that value.
			switch (attributeType)
			{
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_VIRTUAL_ITEM_PURCHASED_APPLIANCES:
				Apsalar.SendEvent("Fun_Nuggets", "Virtual_Item_Purchased", "Appliances");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_VIRTUAL_ITEM_PURCHASED_TERRAIN_PLOTS:
				Apsalar.SendEvent("Fun_Nuggets", "Virtual_Item_Purchased", "Terrain_Plots");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_VIRTUAL_ITEM_PURCHASED_STAFF:
				Apsalar.SendEvent("Fun_Nuggets", "Virtual_Item_Purchased", "Staff");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_VIRTUAL_ITEM_PURCHASED_TABLES:
				Apsalar.SendEvent("Fun_Nuggets", "Virtual_Item_Purchased", "Tables");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_VIRTUAL_ITEM_PURCHASED_BACKYARD_DECOR:
				Apsalar.SendEvent("Fun_Nuggets", "Virtual_Item_Purchased", "Backyard_decor");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_VIRTUAL_ITEM_PURCHASED_KITCHEN_DECOR:
				Apsalar.SendEvent("Fun_Nuggets", "Virtual_Item_Purchased", "Kithen_decor");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_VIRTUAL_ITEM_PURCHASED_RESTAURENT_DECOR:
				Apsalar.SendEvent("Fun_Nuggets", "Virtual_Item_Purchased", "Restaurent_decor");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_VIRTUAL_ITEM_PURCHASED_GARDEN_DECOR:
				Apsalar.SendEvent("Fun_Nuggets", "Virtual_Item_Purchased", "Garden_decor");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_CUSTOMERS_SERVED:
			{
				// customerServed is formatted as a decimal string, e.g. 12 gives "12".
				string cutTomerCount = Neuron.CUtilities.CStringWithFormat("%d", customerServed);
				Apsalar.SendEvent("Fun_Nuggets", "Customers_Served", cutTomerCount);
				break;
			}
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_ORDERS_SERVED:
				Apsalar.SendEvent("Fun_Nuggets", "Orders_Served", "Value");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_DISHES_SERVED:
			{
				string dishCountString = Neuron.CUtilities.CStringWithFormat("%d", dishCount);
				Apsalar.SendEvent("Fun_Nuggets", "Dishes_Served", dishCountString);
				break;
			}
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_VEGGIES_HARVESTED:
				Apsalar.SendEvent("Fun_Nuggets", "Veggies_harvested", "Value");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_FT_DISHES_SOLD:
				Apsalar.SendEvent("Fun_Nuggets", "Dishes_Sold_in_FooTruck", "Value");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_FT_VEGGIES_SOLD:
				Apsalar.SendEvent("Fun_Nuggets", "Veggies_Sold_in_FoodTruck", "Value");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_GOODIES_CONSUMED:
				Apsalar.SendEvent("Fun_Nuggets", "Goodies_Consumed", "Value");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_INGREDIENTS_STORE_VISITS:
				Apsalar.SendEvent("Fun_Nuggets", "Store_Visits", "Value");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_GIFT_SENT:
				Apsalar.SendEvent("Fun_Nuggets", "Gift_Sent", "Value");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_RESTAURENTS_VISITED:
				Apsalar.SendEvent("Fun_Nuggets", "Restaurent_Visited", "Value");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_RESTAURENTS_LIKED:
				Apsalar.SendEvent("Fun_Nuggets", "Restaurent_Liked", "Value");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_RESTAURENTS_HELPED:
				Apsalar.SendEvent("Fun_Nuggets", "Restaurents_Helped", "Value");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_CATERING_ORDERS_COMPLETED:
				Apsalar.SendEvent("Fun_Nuggets", "Catering_Order_completed", "Value");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_ORDER_NOW_COMPLETED:
				Apsalar.SendEvent("Fun_Nuggets", "Order_Now_Completed", "Value");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_FOOD_TRUCK_DELIVERIES:
				Apsalar.SendEvent("Fun_Nuggets", "Food_Truck_Deliveries", "Value");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_UTIL_BUILT:
				Apsalar.SendEvent("Fun_Nuggets", "Utility_Built", "Value");
				break;
			case (int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_REDESIGN_TAPPED:
				Apsalar.SendEvent("Fun_Nuggets", "Redesign_Button_Taps", "Value");
				break;
			default:
				break;
			}
		}
		
		/// <summary>
		/// Thin wrappers that route each currency sink or source to its fixed Localytics event ID:
		/// 6 coin sink, 7 coin source, 8 cash sink, 9 cash source, 10 goodie sink, 12 ad
		/// interactions, 13 FB referrals.
		/// </summary>
		public void SendCoinSinksByLevelEvent(int location, int coins)
		{
			// Every wrapper here passes the location as the attribute ID and the amount as its
			// value, so the event's interval decides whether amounts add up or replace each other.
			SendLocalyticsEventWithAttribute(6, location, coins);
		}
		
		public void SendCoinSourcesByLevelEvent(int location, int coins)
		{
			SendLocalyticsEventWithAttribute(7, location, coins);
		}
		
		public void SendCashSinksByLevelEvent(int location, int cash)
		{
			SendLocalyticsEventWithAttribute(8, location, cash);
		}
		
		public void SendCashSourcesByLevel(int location, int cash)
		{
			SendLocalyticsEventWithAttribute(9, location, cash);
		}
		
		public void SendGoodieSinksByLevel(int location, int goodies)
		{
			// Zero or negative amounts are not recorded, so stored accumulations only grow.
			if (goodies > 0)
			{
				SendLocalyticsEventWithAttribute(10, location, goodies);
			}
		}
		
		public void SendAdInteractionsEvent(int type, int count)
		{
			// Counts of zero or less are ignored.
			if (count > 0)
			{
				SendLocalyticsEventWithAttribute(12, type, count);
			}
		}
		
		public void SendFBReferralsEvent(int type, int count)
		{
			if (count > 0)
			{
				SendLocalyticsEventWithAttribute(13, type, count);
			}
		}
		
		public void CheckAndSetInitialLevelCustomDimension()
		{
			// The PlayerPrefs key marks that the dimension was set once. Only a missing key seeds
			// it with level 1.
			if (!PlayerPrefs.HasKey("localytics_dimension_level"))
			{
				SetLevelCustomDimension(1);
			}
		}
		
		/// <summary>
		/// Level dimension (index 0), stored as "Level_%03d". Level 7 becomes "Level_007".
		/// </summary>
		public void SetLevelCustomDimension(int level)
		{
			// Writes PlayerPrefs and dimension 0 on every call, even when the level string has not
			// changed.
			string levelRange = Neuron.CUtilities.CStringWithFormat("Level_%03d", level);
			string prevLevelRange = PlayerPrefs.GetString("localytics_dimension_level", string.Empty);

			PlayerPrefs.SetString("localytics_dimension_level", levelRange);
			Prime31.Localytics.setCustomDimension(0, levelRange.ToString());
		}
		
		public void SetGameConfigCustomDimension( int configID)
		{
			// Padded to three digits here, e.g. 3 gives "Config_003", unlike the two-digit form
			// sent by SendConfigSelectionEvent.
			string configType = Neuron.CUtilities.CStringWithFormat("Config_%03d", configID);
			string prevConfigType = PlayerPrefs.GetString("localytics_dimension_config", string.Empty);
			PlayerPrefs.SetString("localytics_dimension_config", configType);
			Prime31.Localytics.setCustomDimension(1, configType.ToString());
		}
		
		public void CheckAndSetInitialIAPCustomDimension()
		{
			if (!PlayerPrefs.HasKey("localytics_dimension_iap"))
			{
				SetIAPCustomDimension(false);
			}
		}
		
		public void SetIAPCustomDimension(bool hasPurchased)
		{
			string purchaseStatus;
			if (hasPurchased == true)
			{
				purchaseStatus = "Payers";
			}
			else
			{
				purchaseStatus = "Non-Payers";
			}
			
			// Writes the key that CheckAndSetInitialIAPCustomDimension tests, so once any call has
			// run, the initial check stops seeding "Non-Payers".
			string prevPurchaseStatus = PlayerPrefs.GetString("localytics_dimension_iap", string.Empty);
			PlayerPrefs.SetString("localytics_dimension_iap", purchaseStatus);
			Prime31.Localytics.setCustomDimension(2, purchaseStatus.ToString());
		}
		
		public void CheckAndSetInitialIAPPackCustomDimension()
		{
			// Seeds the pack dimension with "No_Purchase" only when SetIAPPackCustomDimension has
			// never stored a value.
			if (!PlayerPrefs.HasKey("localytics_dimension_iap_pack"))
			{
				SetIAPPackCustomDimension("No_Purchase");
			}
		}
		
		public void CheckAndSetPlatformCustomDimension()
		{
			if (!PlayerPrefs.HasKey("localytics_dimension_platform"))
			{
				// The platform label is a fixed string, not one read from the running device.
				string currentPlatform = "Google Play";
				
				// Only the key's presence matters here. The int is a marker, so the platform
				// dimension (index 6) is set once per install.
				PlayerPrefs.SetInt("localytics_dimension_platform", 1);
				Prime31.Localytics.setCustomDimension(6, currentPlatform.ToString());
			}
		}
		
		public void SetIAPPackCustomDimension( string inPack)
		{
			string pack = inPack;
			// The pack string is stored and sent as given, with no previous-value read and no
			// rewriting of spaces.
			PlayerPrefs.SetString("localytics_dimension_iap_pack", pack);
			Prime31.Localytics.setCustomDimension(3, pack.ToString());
		}
		
		public void CheckAndSetInitialPayerStatusCustomDimension()
		{
			if (!PlayerPrefs.HasKey("localytics_dimension_payer_status"))
			{
				// Seeds the payer tier from the stored lifetime total only while the key is
				// absent. The Set method does not write this key.
				SetPayerStatusCustomDimension(SCUserDetailsManager.Instance.GetTotalCostOfAllInApp());
			}
		}
		
		/// <summary>
		/// Maps lifetime IAP spend to a payer tier on dimension 4. Example: 0 gives Non_Payers, 2.5
		/// Minnow, 10.0 Dolphin, 25 Whale, 301 Super_Whale.
		/// </summary>
		public void SetPayerStatusCustomDimension( float inTotalIAPCost)
		{
			string payerType = null;
			// Zero or negative spend, including refunds that net below zero, counts as Non_Payers.
			if (inTotalIAPCost <= 0.0f)
			{
				payerType = ("Non_Payers");
			}
			else if (inTotalIAPCost <= 3.0f)
			{
				payerType = ("Minnow");
			}
			else if (inTotalIAPCost <= 10.0f)
			{
				payerType = ("Dolphin");
			}
			else if (inTotalIAPCost <= 300.0f)
			{
				payerType = ("Whale");
				// Only the Whale tier (more than 10, up to 300) also sets the whale sub-tier on
				// dimension 5. Other tiers leave dimension 5 as it was.
				SetWhalePayerStatusCustomDimension(inTotalIAPCost);
			}
			else
			{
				payerType = ("Super_Whale");
			}
			
			if (payerType != null)
			{
				Prime31.Localytics.setCustomDimension(4, payerType.ToString());
			}
		}
		
		public void SetRobinhoodConfigOverrideCustomDimension( string inValue)
		{
			// Null or empty values leave dimension 7 as it was.
			if (!System.String.IsNullOrEmpty(inValue))
			{
				// Dimension 7 is also written by SetDailyChallengeCustomDimension. Whichever runs
				// last wins.
				Prime31.Localytics.setCustomDimension(7, inValue);
			}
		}
		
		/// <summary>
		/// Sub-tier for whales. Example: 15 gives Whale_10to20, 20.0 Whale_10to20, 20.5
		/// Whale_20to50, 250 Whale_200to300.
		/// </summary>
		public void SetWhalePayerStatusCustomDimension( float inTotalIAPCost)
		{
			string payerType = null;
			if (inTotalIAPCost <= 20.0f)
			{
				payerType = ("Whale_10to20");
			}
			else if (inTotalIAPCost <= 50.0f)
			{
				payerType = ("Whale_20to50");
			}
			else if (inTotalIAPCost <= 100.0f)
			{
				payerType = ("Whale_50to100");
			}
			else if (inTotalIAPCost <= 200.0f)
			{
				payerType = ("Whale_100to200");
			}
			else
			{
				payerType = ("Whale_200to300");
			}
			
			if (payerType != null)
			{
				Prime31.Localytics.setCustomDimension(5, payerType.ToString());
			}
		}
		
		public void SetSpecialEventCustomDimension(bool hasFilledFirstDish)
		{
		}
		
		public void CheckAndSetInitialDailyChallengeCustomDimension()
		{
			if (!PlayerPrefs.HasKey("localytics_dimension_daily_challenge"))
			{
				SetSpecialEventCustomDimension(false);
			}
		}
		
		public void SetDailyChallengeCustomDimension(bool hasFilledFirstDish)
		{
			string status = "";
			if (hasFilledFirstDish == true)
			{
				status = "Filled_First_Dish";
			}
			else
			{
				status = "No";
			}
			
			PlayerPrefs.SetString("localytics_dimension_daily_challenge", status);
			// Shares dimension 7 with the config-override value.
			Prime31.Localytics.setCustomDimension(7, status.ToString());
		}
		
		public void CheckAndSetInitialDailyCalendarCustomDimension()
		{
			// Seeds dimension 8 with "No" only when the daily-calendar key is missing.
			if (!PlayerPrefs.HasKey("localytics_dimension_chf_chlng"))
			{
				SetDailyCalendarCustomDimension(false);
			}
		}
		
		public void SetDailyCalendarCustomDimension(bool hasFilledFirstDish)
		{
			string status = "";
			if (hasFilledFirstDish == true)
			{
				status = "Filled_First_Dish";
			}
			else
			{
				status = "No";
			}
			
			PlayerPrefs.SetString("localytics_dimension_chf_chlng", status);
			// Dimension 8 is also written by SetDailyCalendarEventCompletedCustomDimension. The
			// later call wins.
			Prime31.Localytics.setCustomDimension(8, status.ToString());
		}
		
		public void CheckAndSetInitialDailyCalendarEventCompletedCustomDimension()
		{
			// Also seeds dimension 8, so whichever of the two initial checks writes last decides
			// the visible value.
			if (!PlayerPrefs.HasKey("localytics_dimension_chf_chlng_compltd"))
			{
				SetDailyCalendarEventCompletedCustomDimension(false);
			}
		}
		
		public void SetDailyCalendarEventCompletedCustomDimension(bool hasCompletedEvent)
		{
			string status = "";
			if (hasCompletedEvent == true)
			{
				status = "Has_Completed_Event";
			}
			else
			{
				status = "No";
			}
			
			PlayerPrefs.SetString("localytics_dimension_chf_chlng_compltd", status);
			Prime31.Localytics.setCustomDimension(8, status.ToString());
		}

		public void SetCommunityEventContributedFirstItemCustomDimension()
		{
			string status = "Cont_First_Item";
			PlayerPrefs.SetString("com_evnt_cont_fist_itm", status);
			// All four community-event setters write dimension 9, so only the latest status is
			// visible. Each keeps its own PlayerPrefs key.
			Prime31.Localytics.setCustomDimension(9, status.ToString());
		}
		
		public void SetCommunityEventEligibleForGlobalEventCustomDimension()
		{
			string status = "Elig_Glob_Evnt";
			PlayerPrefs.SetString("com_evnt_elig_glob_evnt", status);
			Prime31.Localytics.setCustomDimension(9, status.ToString());
		}
		
		public void SetCommunityEventGlobalCompletedCustomDimension()
		{
			string status = "Evnt_Completed";
			PlayerPrefs.SetString("com_evnt_glob_comp", status);
			Prime31.Localytics.setCustomDimension(9, status.ToString());
		}
		
		public void SetCommunityEventPersonalGoalNotCompletedCustomDimension()
		{
			string status = "Pers_Goal_Not_Comp";
			PlayerPrefs.SetString("com_evnt_per_goal_nt_comp", status);
			Prime31.Localytics.setCustomDimension(9, status.ToString());
		}
		
		public void SendStar5DialogTapEvent()
		{
			int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Miscellaneous", "Star5_DialogTaps", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevelNumber));
		}
		
		public void SendChefHatSourceEvent(int sourceType, int amount, int chefHatType)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Standard hats (type 1) get an S_ prefix and premium hats (type 2) a P_ prefix, e.g.
			// 5 standard hats from catering at level 12 give "S_level_012_5". Other hat types send
			// nothing.
			switch (sourceType)
			{
			case 1://ChefHat::TYPE_FORTUNE_HUT:
				if (chefHatType == 1)
				{
					Apsalar.SendEvent("Chefhat_source", "Video_Rewards", Neuron.CUtilities.CStringWithFormat("S_level_%03d_%d", currentLevel, amount));
				}
				else if (chefHatType == 2)
				{
					Apsalar.SendEvent("Chefhat_source", "Video_Rewards", Neuron.CUtilities.CStringWithFormat("P_level_%03d_%d", currentLevel, amount));
				}
				break;
			case 2://ChefHat::TYPE_CATERING:
				if (chefHatType == 1)
				{
					Apsalar.SendEvent("Chefhat_source", "Catering", Neuron.CUtilities.CStringWithFormat("S_level_%03d_%d", currentLevel, amount));
				}
				else if (chefHatType == 2)
				{
					Apsalar.SendEvent("Chefhat_source", "Catering", Neuron.CUtilities.CStringWithFormat("P_level_%03d_%d", currentLevel, amount));
				}
				break;
			case 3://ChefHat::TYPE_REWARD:
				if (chefHatType == 1)
				{
					Apsalar.SendEvent("Chefhat_source", "DailyLoginBonus", Neuron.CUtilities.CStringWithFormat("S_level_%03d_%d", currentLevel, amount));
				}
				else if (chefHatType == 2)
				{
					Apsalar.SendEvent("Chefhat_source", "DailyLoginBonus", Neuron.CUtilities.CStringWithFormat("P_level_%03d_%d", currentLevel, amount));
				}
				break;
			case 4://ChefHat::TYPE_ROADSIDE_GIFT:
				if (chefHatType == 1)
				{
					Apsalar.SendEvent("Chefhat_source", "GiftBox_roadside", Neuron.CUtilities.CStringWithFormat("S_level_%03d_%d", currentLevel, amount));
				}
				else if (chefHatType == 2)
				{
					Apsalar.SendEvent("Chefhat_source", "GiftBox_roadside", Neuron.CUtilities.CStringWithFormat("P_level_%03d_%d", currentLevel, amount));
				}
				break;
			case 5://ChefHat::TYPE_STAR_RATED:
				if (chefHatType == 1)
				{
					Apsalar.SendEvent("Chefhat_source", "StarUp", Neuron.CUtilities.CStringWithFormat("S_level_%03d_%d", currentLevel, amount));
				}
				else if (chefHatType == 2)
				{
					Apsalar.SendEvent("Chefhat_source", "StarUp", Neuron.CUtilities.CStringWithFormat("P_level_%03d_%d", currentLevel, amount));
				}
				break;
			case 6://ChefHat::TYPE_IN_APP:
				if (chefHatType == 1)
				{
					Apsalar.SendEvent("Chefhat_source", "In-app", Neuron.CUtilities.CStringWithFormat("S_level_%03d_%d", currentLevel, amount));
				}
				else if (chefHatType == 2)
				{
					Apsalar.SendEvent("Chefhat_source", "In-app", Neuron.CUtilities.CStringWithFormat("P_level_%03d_%d", currentLevel, amount));
				}
				break;
			case 7://ChefHat::TYPE_CHEFSCHALLENGE:
				if (chefHatType == 1)
				{
					Apsalar.SendEvent("Chefhat_source", "Chefs_Challenge", Neuron.CUtilities.CStringWithFormat("S_level_%03d_%d", currentLevel, amount));
				}
				else if (chefHatType == 2)
				{
					Apsalar.SendEvent("Chefhat_source", "Chefs_Challenge", Neuron.CUtilities.CStringWithFormat("P_level_%03d_%d", currentLevel, amount));
				}
				break;
			default:
				break;
			}
		}

		public void SendChefHatSinkEvent(int sourceType, int amount, int chefHatType, int servingsCount = 0, string decorName = "")
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Here the hat type is a suffix instead, e.g. "level_012_5_P". The decoration speed-up
			// sends decorName as the label and no amount, and serving rush sends servingsCount
			// whatever the hat type.
			switch (sourceType)
			{
			case 1://ChefHat::TYPE_FORTUNE_HUT:
				if (chefHatType == 1)
				{
					Apsalar.SendEvent("Chefhat_sink", "Fortune_Hut", Neuron.CUtilities.CStringWithFormat("level_%03d_%d_S", currentLevel, amount));
				}
				else if (chefHatType == 2)
				{
					Apsalar.SendEvent("Chefhat_sink", "Fortune_Hut", Neuron.CUtilities.CStringWithFormat("level_%03d_%d_P", currentLevel, amount));
				}
				break;
			case 2://ChefHat::TYPE_DECORATION_SPEEDUP:
				if (chefHatType == 1)
				{
					Apsalar.SendEvent("Chefhat_sink", decorName, Neuron.CUtilities.CStringWithFormat("level_%03d_S", currentLevel));
				}
				else if (chefHatType == 2)
				{
					Apsalar.SendEvent("Chefhat_sink", decorName, Neuron.CUtilities.CStringWithFormat("level_%03d_P", currentLevel));
				}
				break;
			case 3://ChefHat::TYPE_SERVING_RUSH:
				Apsalar.SendEvent("Chefhat_sink", "Speedy_service", Neuron.CUtilities.CStringWithFormat("level_%03d_%d", currentLevel, servingsCount));
				break;
			case 4://ChefHat::TYPE_CHEFSCHALLENGE:
				if (chefHatType == 1)
				{
					Apsalar.SendEvent("Chefhat_sink", "Chefs_Challenge", Neuron.CUtilities.CStringWithFormat("level_%03d_%d_S", currentLevel, amount));
				}
				else if (chefHatType == 2)
				{
					Apsalar.SendEvent("Chefhat_sink", "Chefs_Challenge", Neuron.CUtilities.CStringWithFormat("level_%03d_%d_P", currentLevel, amount));
				}
				break;
			default:
				break;
			}
		}
		
		public void SendFortuneHutEvent(int rewardType, int sourceInputType, int amount)
		{
			// The outer switch picks the label for what was spent (Cash or Chef_Hat), and the
			// inner one the reward prefix. For example, paying cash for 3 recipes sends "Cash" and
			// "Recipe_3".
			switch (sourceInputType)
			{
			case 1://ChefHat::TYPE_CASH:
				switch (rewardType)
				{
				case 1://SCRewards::TYPE_GROWTH:
					Apsalar.SendEvent("FortuneHut", "Cash", Neuron.CUtilities.CStringWithFormat("Crop_%d", amount));
					break;
				case 2://SCRewards::TYPE_RECIPE:
					Apsalar.SendEvent("FortuneHut", "Cash", Neuron.CUtilities.CStringWithFormat("Recipe_%d", amount));
					break;
				case 3://SCRewards::TYPE_COINS:
					Apsalar.SendEvent("FortuneHut", "Cash", Neuron.CUtilities.CStringWithFormat("Coins_%d", amount));
					break;
				case 4://SCRewards::TYPE_GOODIES
					Apsalar.SendEvent("FortuneHut", "Cash", Neuron.CUtilities.CStringWithFormat("Goodies_%d", amount));
					break;
				case 5://SCRewards::TYPE_DECOR
					Apsalar.SendEvent("FortuneHut", "Cash", Neuron.CUtilities.CStringWithFormat("Decor_%d", amount));
					break;
				case 6://SCRewards::TYPE_CASH
					Apsalar.SendEvent("FortuneHut", "Cash", Neuron.CUtilities.CStringWithFormat("Cash_%d", amount));
					break;
				case 7://SCRewards::TYPE_CHEFHAT
					Apsalar.SendEvent("FortuneHut", "Cash", Neuron.CUtilities.CStringWithFormat("ChefHats_%d", amount));
					break;
				default:
					break;
				}
				break;
			case 2://ChefHat::TYPE_CHEF_HAT:
				switch (rewardType)
				{
				case 1://SCRewards::TYPE_GROWTH:
					Apsalar.SendEvent("FortuneHut", "Chef_Hat", Neuron.CUtilities.CStringWithFormat("Crop_%d", amount));
					break;
				case 2://SCRewards::TYPE_RECIPE:
					Apsalar.SendEvent("FortuneHut", "Chef_Hat", Neuron.CUtilities.CStringWithFormat("Recipe_%d", amount));
					break;
				case 3://SCRewards::TYPE_COINS:
					Apsalar.SendEvent("FortuneHut", "Chef_Hat", Neuron.CUtilities.CStringWithFormat("Coins_%d", amount));
					break;
				case 4://SCRewards::TYPE_GOODIES:
					Apsalar.SendEvent("FortuneHut", "Chef_Hat", Neuron.CUtilities.CStringWithFormat("Goodies_%d", amount));
					break;
				case 5://SCRewards::TYPE_DECOR:
					Apsalar.SendEvent("FortuneHut", "Chef_Hat", Neuron.CUtilities.CStringWithFormat("Decor_%d", amount));
					break;
				case 6://SCRewards::TYPE_CASH:
					Apsalar.SendEvent("FortuneHut", "Chef_Hat", Neuron.CUtilities.CStringWithFormat("Cash_%d", amount));
					break;
				case 7://SCRewards::TYPE_CHEFHAT:
					Apsalar.SendEvent("FortuneHut", "Chef_Hat", Neuron.CUtilities.CStringWithFormat("ChefHats_%d", amount));
					break;
				default:
					break;
				}
				break;
			default:
				break;
			}
		}

		public void SendWaiterRealtedEvents(int purchaseType, int servingCount)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			switch (purchaseType)
			{
			case 1://SCBypassManager::BYPASS_WAITER_PURCHASE:
				Apsalar.SendEvent("Waiter_Purchase_info", "ThirdWaiter", Neuron.CUtilities.CStringWithFormat("Level_%d", currentLevel));
				break;
			case 2://SCBypassManager::BYPASS_SERVING_RUSH:
				// Speedy service appends the serving count without padding, e.g. level 8 with 4
				// servings gives "Level_8_4".
				Apsalar.SendEvent("Waiter_Purchase_info", "SpeedyService", Neuron.CUtilities.CStringWithFormat("Level_%d_%d", currentLevel, servingCount));
				break;
			default:
				break;
			}
		}
		
		public void SendPoolPartyCompletionEvent(int partyStatus)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Only statuses 1 and 2 report, each with the level padded to three digits.
			switch (partyStatus)
			{
			case 1://RECEIVED:
				Apsalar.SendEvent("PoolParty_Info", "Started", Neuron.CUtilities.CStringWithFormat("Level_%03d", currentLevel));
				break;
			case 2://REQUEST:
				Apsalar.SendEvent("PoolParty_Info", "Completed", Neuron.CUtilities.CStringWithFormat("Level_%03d", currentLevel));
				break;
			default:
				break;
			}
		}
		
		public void SendPoolPartyStausEvent(int happynessRating, int partyRating, int extraDishes)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// The order is party rating, extra dishes, happiness and then level, which differs
			// from the parameter order. Happiness 80, rating 4 and 2 extra dishes at level 9 give
			// "4_2_80_9".
			Apsalar.SendEvent("PoolParty_Info", "PoolParty_Rating", Neuron.CUtilities.CStringWithFormat("%d_%d_%d_%d", partyRating, extraDishes, happynessRating, currentLevel));
		}
		
		public void SendPoolPartyEarlyBirdEvent(int timeRemaining)
		{
			// timeRemaining is sent as the raw numeric value, not bucketed.
			Apsalar.SendEvent("PoolParty_Info", "Early_Bird", timeRemaining);
		}
		
		public void SendPoolPartyRecipeServedEvent(string recipeName)
		{
			Apsalar.SendEvent("PoolParty_Info", "SurpriseRecipe_served", recipeName);
		}
		
		public void SendPoolPartyContructedEvent()
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("PoolParty_Info", "PoolpartyConstructed", Neuron.CUtilities.CStringWithFormat("Level_%03d", currentLevel));
		}
		
		public void SendOutofCurrencyEvent(int currencyType, int requiredCount)
		{
			// The Apsalar report and the SegTar event are independent. Unknown currency types send
			// neither, and the SegTar event also needs the config flag.
			switch (currencyType)
			{
			case 1:
				Apsalar.SendEvent("Miscellaneous", "OutofCurrency", "Cash");
				break;
			case 2:
				Apsalar.SendEvent("Miscellaneous", "OutofCurrency", "Coins");
				break;
			case 3:
				Apsalar.SendEvent("Miscellaneous", "OutofCurrency", "Goodies");
				break;
			default:
				break;
			}
			
			if( SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() )
			{
				SegTar.STEvent levelCompleteTarEvent = new global::SegTar.STEvent();
				
				switch (currencyType)
				{
				case 1:
					{
						levelCompleteTarEvent.eventName = "Outofcurrency_Cash";
						// requiredCount becomes the SegTar numeric value, so SegTar sees how much
						// currency was missing.
						levelCompleteTarEvent.numericValue = requiredCount;
						levelCompleteTarEvent.textValue = "Cash";
						SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendEvent(levelCompleteTarEvent);
					}
					break;
				case 2:
					{
						levelCompleteTarEvent.eventName = "Outofcurrency_Coin";
						levelCompleteTarEvent.numericValue = requiredCount;
						levelCompleteTarEvent.textValue = "Coins";
						SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendEvent(levelCompleteTarEvent);
					}
					break;
				case 3:
					{
						levelCompleteTarEvent.eventName = "Outofcurrency_Goodies";
						levelCompleteTarEvent.numericValue = requiredCount;
						levelCompleteTarEvent.textValue = "Goodies";
						SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendEvent(levelCompleteTarEvent);
					}
					break;
				default:
					break;
				}
			}
		}
		
		public void SendGameLaunchedEvent()
		{
			if( SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() )
			{
				// Tells SegTar that the launch finished, but only when SegTar events are enabled.
				SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.GameLaunchComplete();
			}
		}
		
		public void SendSurpriseMeOrderEvent(int surpriseCount)
		{
			// A surprise count of zero is not reported.
			if( SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() && surpriseCount != 0)
			{
				SegTar.STEvent levelCompleteTarEvent = new global::SegTar.STEvent();
				levelCompleteTarEvent.eventName = "SurpriseMe_orders";
				levelCompleteTarEvent.numericValue = surpriseCount;
				SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendEvent(levelCompleteTarEvent);
			}
		}
		
		/// <summary>
		/// Sends only the pack name to SegTar. pack_type and packCost are not included.
		/// </summary>
		public void SendPackPurchaseCancelledEvent(int pack_type, double packCost, string pack_name)
		{
			if( SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() )
			{
				SegTar.STEvent levelCompleteTarEvent = new global::SegTar.STEvent();
				
				levelCompleteTarEvent.eventName = "Purchase Cancelled";
				
				levelCompleteTarEvent.textValue = pack_name;
				SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendEvent(levelCompleteTarEvent);
			}
		}
		
		public void SendGrowToolSpecificData()
		{
		}
		
		public void SendGrowToolVirtualCurrencyData()
		{
		}
		
		public void SendGrowTutorialCompleteEvent(string name)
		{
			if( SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() )
			{
				global::SegTar.STEvent instrumentationEvent = new global::SegTar.STEvent();
				// The event is named by the caller and carries no numeric value, unlike
				// SendGrowGenericEvent.
				instrumentationEvent.eventName = name;
				SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendEvent(instrumentationEvent);
			}
		}
		
		public void SendGrowFirstPurchaseEvent()
		{
			if( SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() )
			{
				SegTar.STEvent instrumentationEvent = new global::SegTar.STEvent();
				// Marked one-time so the SegTar side treats repeats of FirstPurchase as a single
				// occurrence.
				instrumentationEvent.evenType = SegTar.STEventType.STEventType_onetime;
				instrumentationEvent.eventName = "FirstPurchase";
				instrumentationEvent.numericValue = 1;
				SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendEvent(instrumentationEvent);
			}
		}
		
		public void SendGrowGenericEvent(string eventName)
		{
			if( SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() )
			{
				global::SegTar.STEvent instrumentationEvent = new global::SegTar.STEvent();
				instrumentationEvent.eventName = eventName;
				instrumentationEvent.numericValue = 1;
				SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendEvent(instrumentationEvent);
			}
		}

		public void SendCommunityEventCompleted(int inId, double inRemainingTime)
		{
			// The remaining time is written with default double formatting, e.g. id 4 and 12.5
			// give "4_12.5".
			Apsalar.SendEvent("Community_Truck_Event", "Completed", "" + inId + "_" + inRemainingTime);
		}
		
		public void SendCommunityEventPersonalGoal(int inId, int inCount)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			// The last field is 1 when the player has ever made an in-app purchase, else 0. The
			// count is padded to four digits.
			Apsalar.SendEvent("Community_Truck_Event", "Personal_Goal", Neuron.CUtilities.CStringWithFormat("%d_Level_%03d_%04d_%d", inId, currentLevel, inCount, madeInApp ? 1: 0));
		}

		public void SendCommunityEventPersonalContribution(int inId, int inCount)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			Apsalar.SendEvent("Community_Truck_Event", "Personal_Contribution", Neuron.CUtilities.CStringWithFormat("%d_Level_%03d_%04d_%d", inId, currentLevel, inCount, madeInApp ? 1: 0));
		}
		
		public void SendCommunityEventAcheivedReward1(int inId, int inCount, int inDay)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			// The reward variants pad the count differently: three digits here, four for reward 2
			// and five for reward 3.
			Apsalar.SendEvent("Community_Truck_Event", "Reward_1", Neuron.CUtilities.CStringWithFormat("%d_Level_%03d_%03d_%02d_%d", inId, currentLevel, inCount, inDay, madeInApp ? 1: 0));
		}
		
		public void SendCommunityEventAcheivedReward2(int inId, int inCount, int inDay)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			Apsalar.SendEvent("Community_Truck_Event", "Reward_2", Neuron.CUtilities.CStringWithFormat("%d_Level_%03d_%04d_%02d_%d", inId, currentLevel, inCount, inDay, madeInApp ? 1: 0));
		}
		
		public void SendCommunityEventAcheivedReward3(int inId, int inCount, int inDay)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			Apsalar.SendEvent("Community_Truck_Event", "Reward_3", Neuron.CUtilities.CStringWithFormat("%d_Level_%03d_%05d_%02d_%d", inId, currentLevel, inCount, inDay, madeInApp ? 1: 0));
		}

		public void SendCommunityEventNotAttempted(int inId)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			// Example: event 3 at level 10 for a player who has not paid gives "3_Level_010_0".
			Apsalar.SendEvent("Community_Truck_Event", "Not_Attempted", Neuron.CUtilities.CStringWithFormat("%d_Level_%03d_%d", inId, currentLevel, madeInApp ? 1: 0));
		}
		
		public void SendCommunityEventGlobalContribution(int inId, int inCount)
		{
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			bool madeInApp = SCUserDetailsManager.Instance.HasMadeInApp();
			// Global contribution pads the count to three digits, e.g. 42 gives "042".
			Apsalar.SendEvent("Community_Truck_Event", "Global_Contribution", Neuron.CUtilities.CStringWithFormat("%d_Level_%03d_%03d_%d", inId, currentLevel, inCount, madeInApp ? 1: 0));
		}
		
		public void SendFTUECompletionEvent(int status)
		{
			switch (status)
			{
			case 1: // PlayerStatus::TUTORIAL_STARTED
				Apsalar.SendEvent("Miscellaneous", "FTUE_Video", "Started");
				break;
			case 2: // PlayerStatus::TUTORIAL_COMPLETED
				Apsalar.SendEvent("Miscellaneous", "FTUE_Video", "Completed");
				break;
			default:
				break;
			}
		}
		
		public void SendCateringTimeBonusEvent(string CateringEventName, int xpBonus, int coinBonus)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("Catering_Bonus");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// The name passes through "%s" unchanged. The value packs the level and both bonuses,
			// e.g. level 6 with 120 XP and 300 coins gives "006_XB_00120_CB_00300".
			Apsalar.SendEvent("Catering_Bonus", Neuron.CUtilities.CStringWithFormat("%s", CateringEventName), Neuron.CUtilities.CStringWithFormat("%03d_XB_%05d_CB_%05d", currentLevel, xpBonus, coinBonus));
		}
		
		public void SendCateringEventTimeExtendEvent(string CateringEventName, int extendCount)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("Catering_ExtendTime");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Example: the second extension at level 6 gives "Level_006_Extend_02".
			Apsalar.SendEvent("Catering_ExtendTime", Neuron.CUtilities.CStringWithFormat("%s", CateringEventName), Neuron.CUtilities.CStringWithFormat("Level_%03d_Extend_%02d", currentLevel, extendCount));
		}
		
		public void SendCateringEventCancelEvent(string CateringEventName)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("Catering_CancelEvent");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Catering_CancelEvent", Neuron.CUtilities.CStringWithFormat("%s", CateringEventName), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
		}
		
		public void SendCateringAcceptEvent(string CateringEventName)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("Catering_Accepts");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Accepts put the level first and the event name second, which is the reverse of the
			// completed event below.
			Apsalar.SendEvent("Catering_Accepts", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel), CateringEventName);
		}
		
		public void SendCateringCompleteEvent(string CateringEventName)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("Catering_Completed");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Catering_Completed", CateringEventName, Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
			// Each completion also counts one catering fun nugget.
			SendFunNuggetsEvent((int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_CATERING_ORDERS_COMPLETED);
		}
		
		public void SendCateringDishCompleteEvent(string dishName, int dishQty)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("Catering_Dish_Complete");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("Catering_Dish_Complete", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel), Neuron.CUtilities.CStringWithFormat("%s_%d", dishName, dishQty));
		}
		
		public void SendChefsStoreSlotPurchasedEvent(int slotNum)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("ChefsStore_Info");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// The slot number is not padded, e.g. "Slot_3". The store methods below share the
			// ChefsStore_Info last event, and the food-truck ones share FoodTruck_Info.
			Apsalar.SendEvent("ChefsStore_Slot_Purchased", Neuron.CUtilities.CStringWithFormat("Slot_%d", slotNum), Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel));
		}
		
		public void SendChefsStoreItemPutForSoldEvent(string ItemName, int ItemQty, int ItemPrice)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("ChefsStore_Info");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Example: 5 items at price 20 at level 14 gives "qty_5_price_20_lvl_14".
			Apsalar.SendEvent("ChefsStore_Items_PutForSold", ItemName, Neuron.CUtilities.CStringWithFormat("qty_%d_price_%d_lvl_%d", ItemQty, ItemPrice, currentLevel));
		}
		
		public void SendChefStore_ClearSlotEvent(string ItemName, int ItemQty, int ItemPrice)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("ChefsStore_Info");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("ChefsStore_Items_ClearSlot", ItemName, Neuron.CUtilities.CStringWithFormat("qty_%d_price_%d_lvl_%d", ItemQty, ItemPrice, currentLevel));
		}
		
		public void SendChefsStore_FoodTruckItemBoughtEvent(string ItemName, int ItemQty, int ItemPrice, int entityType)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("FoodTruck_Info");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("FoodTruck_Items_Bought", ItemName, Neuron.CUtilities.CStringWithFormat("qty_%d_price_%d_lvl_%d", ItemQty, ItemPrice, currentLevel));
			
			// Only product (4) and finished-recipe (7) entities count toward the food-truck fun
			// nuggets. Other types report the purchase alone.
			if (entityType == 4) // SCGameEntity::TYPE_PROCUCT
			{
				SendFunNuggetsEvent((int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_FT_VEGGIES_SOLD);
			}
			else if (entityType == 7) // SCGameEntity::TYPE_FINISHED_RECIPE
			{
				SendFunNuggetsEvent((int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_FT_DISHES_SOLD);
			}
		}
		
		public void SendChefsStore_FoodTruckSpeedupEvent(int cashSpent)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("FoodTruck_Info");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// cashSpent is passed as a number after the padded level.
			Apsalar.SendEvent("ChefsStore_FoodTruck_Speedup", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel), cashSpent);
		}
		
		public void SendChefStore_FoodTruckSoldOutSlotEvent(string ItemName, int ItemQty, int ItemPrice)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("FoodTruck_Info");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("ChefsStore_FoodTruck_SoldOutSlot", ItemName, Neuron.CUtilities.CStringWithFormat("qty_%d_price_%d_lvl_%d", ItemQty, ItemPrice, currentLevel));
		}
		
		public void SendChefStore_PlayerVisitEvent()
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("ChefsStore_Info");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("ChefsStore_PlayerRest_Visited", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel), "Visited");
		}
		
		public void SendChefStore_PlayerVisitAndPurchaseEvent(string itemName, int itemQty, int itemPrice)
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("ChefsStore_Info");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Visits that include a purchase reuse the visited event name, with
			// "<item>_<qty>_<price>" in place of "Visited".
			Apsalar.SendEvent("ChefsStore_PlayerRest_Visited", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel), Neuron.CUtilities.CStringWithFormat("%s_%d_%d", itemName, itemQty, itemPrice));
		}
		
		public void SendFoodTruck_PlayerVisitEvent()
		{
			SCUserDetailsManager.Instance.SetLastEventTriggered("FoodTruck_Info");
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			Apsalar.SendEvent("FoodTruck_PlayerRest_Visited", Neuron.CUtilities.CStringWithFormat("level_%03d", currentLevel), "Visited");
		}
		
		/// <summary>
		/// Video types other than 1 and 2 send nothing.
		/// </summary>
		public void SendVideoViewCountEvent( int videoType, int VideoCount)
		{
			switch (videoType)
			{
			case 1://SCEventManager::VIDEOAD_TYPE_TV
				Apsalar.SendEvent("SuperSonice_VideoAds", "TerrainTV_Atmpt", VideoCount);
				break;
			case 2://SCEventManager::VIDEOAD_TYPE_STORE
				Apsalar.SendEvent("SuperSonice_VideoAds", "StoreTV_Atmpt", VideoCount);
				break;
			}
		}
		
		public void AddSwrveABTestResourceInt(string uniqueID, string key, int value)
		{
		}
		
		public int GetSwrveABTestResourceInt(string uniqueID, string attributeID)
		{
			return 0;
		}
		
		public int GetSwrveABTestLevelResourceInt(int levelNumber, int attributeType)
		{
			string attributeID = string.Empty;
			
			return -9999;
		}
		
		public int GetSwrveABTestOrderAIResourceInt(int attributeType)
		{
			return -9999;
		}
		
		public int GetSwrveABTestStartingPositionResourceInt(int attributeType)
		{
			return -9999;
		}
		
		public int GetSwrveABTestResourceAsInt(string uniqueID, string attributeID)
		{
			return -9999;
		}
		
		/// <summary>
		/// Folds several attribute values into the stored per-user event state, then tries to send
		/// it. For interval-based events (interval &gt; 0) each value is added to the running
		/// total. Otherwise it replaces the stored value.
		/// </summary>
		public void SendLocalyticsEventWithAttributes( int eventID, Dictionary<int, int> attribValueInfos)
		{
			SCEventInfo eventInfo = SCEventConfigManager.Instance.GetLocalyticsEventInfo(eventID);
			// The lookup and CanLog() gate both the folding and the send, so values for an event
			// that cannot log are not stored at all.
			if( eventInfo != null && eventInfo.CanLog() )
			{
				// The per-user record is keyed by the configured event's ID, so every caller
				// reporting the same event shares one running set of attribute values.
				SCUserEventInfo userEventInfo = SCUserDetailsManager.Instance.GetUserEventInfo(eventInfo.GetID());
				
				foreach (KeyValuePair<int, int> pair in attribValueInfos)
				{
					if (eventInfo.GetInterval() > 0)
					{
						// Accumulating example: a stored 40 plus an incoming 15 becomes 55, and
						// that total is what is sent when the event is next allowed out.
						userEventInfo.SetAttributeValue(pair.Key, (pair.Value + userEventInfo.GetAttributeValue(pair.Key)));
					}
					else
					{
						userEventInfo.SetAttributeValue(pair.Key, (pair.Value));
					}
				}
				// Every pair is folded before one flush, so this call's values go out together in
				// one tagged event. force false lets the limit hold them back for a later call or
				// for SendAllPendingLocalyticsEvents.
				SendLocalyticsEventWithID(eventID, false);
			}
		}

		/// <summary>
		/// Single-attribute form of SendLocalyticsEventWithAttributes, with the same
		/// add-versus-replace rule keyed on the event's interval.
		/// </summary>
		public void SendLocalyticsEventWithAttribute(int eventID, int attribID, int attribValue)
		{
			SCEventInfo eventInfo = SCEventConfigManager.Instance.GetLocalyticsEventInfo(eventID);
			if( eventInfo != null && eventInfo.CanLog() )
			{
				SCUserEventInfo userEventInfo = SCUserDetailsManager.Instance.GetUserEventInfo(eventInfo.GetID());
				
				if (eventInfo.GetInterval() > 0)
				{
					userEventInfo.SetAttributeValue(attribID, (attribValue + userEventInfo.GetAttributeValue(attribID)));
				}
				else
				{
					// With interval 0 a stored 40 and an incoming 15 leave 15, because the new
					// value replaces the old one.
					userEventInfo.SetAttributeValue(attribID, (attribValue));
				}
				// The flush can be held back by the limit, in which case the value just stored
				// waits for a later send.
				SendLocalyticsEventWithID(eventID, false);
			}
		}
		
		/// <summary>
		/// Flushes the attributes accumulated for one Localytics event ID as a single tagged event.
		/// The per-user count and limit decide whether it goes out. Returns true only when an event
		/// was actually tagged.
		/// </summary>
		private bool SendLocalyticsEventWithID(int eventID, bool force)
		{
			// Returns true only when a tagged event actually goes out. A missing config, no stored
			// values, a held-back send or no named attributes all return false.
			bool hasPendingEvents = false;
			SCEventInfo eventInfo = SCEventConfigManager.Instance.GetLocalyticsEventInfo(eventID);
			if( eventInfo != null && eventInfo.CanLog() )
			{
				SCUserEventInfo userEventInfo = SCUserDetailsManager.Instance.GetUserEventInfo(eventInfo.GetID());
				
				// With nothing stored there is nothing to flush, so the time and limit checks are
				// skipped.
				if (userEventInfo.GetAttributeValueInfos().Count > 0)
				{
					// Both times are turned into local time so that the day difference counts
					// local calendar days.
					double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
					double localCurrentTime = SCUtilities.GetLocalTime(currentTime);
					double localLastTime = SCUtilities.GetLocalTime(userEventInfo.GetTimestamp());
					
					bool logEvent = true;
					// The limit applies only when force is false and the configured limit is
					// positive. A forced flush, or a limit of 0, always logs.
					if (force == false && eventInfo.GetLimit() > 0)
					{
						// Once at least GetInterval() local days have passed since the last send,
						// the send count starts over. With interval 1 and limit 3, up to three
						// sends per day go out, and the fourth is held until the next day.
						if (eventInfo.GetInterval() > 0 && SCUtilities.GetDayDifference(localLastTime, localCurrentTime) >= eventInfo.GetInterval())
						{
							userEventInfo.SetCount(0);
						}
						
						// When the limit is reached nothing is sent and the accumulated attribute
						// values are kept. They keep growing until a later send is allowed.
						if (userEventInfo.GetCount() >= eventInfo.GetLimit())
						{
							logEvent = false;
						}
					}
					
					if (logEvent == true)
					{
						Dictionary<int, int> attribValueInfos = userEventInfo.GetAttributeValueInfos();
						
						if (attribValueInfos.Count > 0)
						{
							// A null name matters only at the final check, where it stops the send
							// and keeps the stored values.
							string eventName = eventInfo.GetName();
							
							Dictionary<string, string> attrDictionary = new Dictionary<string, string>();
							foreach (var pair in attribValueInfos)
							{
								int attributeID = pair.Key;
								int value = pair.Value;

								string key = eventInfo.GetAttributeName(attributeID);
								object val = null;
								// The event ID decides how an attribute value is rendered. IDs 1,
								// 4 and 6 to 10 send the raw number, and ID 3 sends "Goal_<n>"
								// (value 2 becomes "Goal_2"). Any other ID yields no attribute, so
								// the dictionary stays empty and nothing is tagged.
								switch (eventID)
								{
								case 1:
								case 4:
								case 6:
								case 7:
								case 8:
								case 9:
								case 10:
									val = value;
									break;
								case 3:
									val = Neuron.CUtilities.CStringWithFormat("Goal_%d", value);
									break;
								default:
									break;
								}
								
								// An attribute with no configured name is dropped rather than sent
								// under an empty key.
								if (key != null && key.Length>0 && val != null)
								{
									attrDictionary.Add(key, val.ToString());
								}
							}
							
							// The timestamp, the count and the clearing of values all happen only
							// when something is tagged. A skipped send leaves the stored state
							// untouched.
							if (eventName != null && attrDictionary.Count > 0)
							{
								userEventInfo.SetTimestamp(currentTime);
								// The count rises by one for each tagged send, and only the
								// interval check above sets it back to zero.
								userEventInfo.SetCount((userEventInfo.GetCount() + 1));
								SendLocalyticsEvent(eventName, attrDictionary);

								// Values are cleared after the send so the next accumulation
								// window starts from zero.
								userEventInfo.ClearAttributeValueInfos();
								hasPendingEvents = true;
							}
						}
					}
				}
			}
			
			return hasPendingEvents;
		}
		
		/// <summary>
		/// Tags only when Localytics is enabled in the game config, and only with a non-null name
		/// and dictionary. Otherwise the call does nothing.
		/// </summary>
		public void SendLocalyticsEvent( string eventName, Dictionary<string, string> attributes)
		{
			if( SCGameVariablesConfigManager.Instance().IsLocalyticsEnabled() && eventName != null && attributes != null )
			{
				Prime31.Localytics.tagEventWithAttributes(eventName, attributes);
			}
		}
		
		/// <summary>
		/// This overload also needs a positive customer-value increase. A zero or negative increase
		/// sends nothing at all.
		/// </summary>
		public void SendLocalyticsEvent( string eventName, Dictionary<string, string> attributes, int customerValueIncrease)
		{
			if( SCGameVariablesConfigManager.Instance().IsLocalyticsEnabled() && eventName != string.Empty && attributes != null && customerValueIncrease > 0 )
			{
				Prime31.Localytics.tagEventWithAttributesAndCustomerValue(eventName, attributes, customerValueIncrease);
			}
		}

		/// <summary>
		/// Tries to flush every stored Localytics event. It returns true if at least one was
		/// tagged.
		/// </summary>
		public bool SendAllPendingLocalyticsEvents(bool force)
		{
			bool hasLogged = false;
			// Walks every stored per-user event record and skips null entries. Each ID goes
			// through the same limit rules, unless force is true.
			Dictionary<int, SCUserEventInfo> userEventInfos = SCUserDetailsManager.Instance.GetUserEventInfos();
			foreach (KeyValuePair<int, SCUserEventInfo> pair in userEventInfos)
			{
				if (pair.Value != null)
				{
					// The send call comes before "|| hasLogged" so every entry is attempted. With
					// the operands reversed, short-circuiting would skip the rest after the first
					// success.
					hasLogged = SendLocalyticsEventWithID(pair.Value.GetID(), force) || hasLogged;
				}
			}
			return hasLogged;
		}
		
		public void SendSegTarVirtualCurrencyData()
		{
			// Unlike SendLevelCompletedEvents, which labels its snapshot with the next level, this
			// sends the current level.
			SegTar.STEUserEvent testEvent = new global::SegTar.STEUserEvent();
			
			uint currentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			testEvent.details = Instance.GetLevelInfoDict(currentLevel);
			
			SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SendUserEvent(testEvent);
		}
		
		
		/// <summary>
		/// Balance snapshot for SegTar user events. The key "l" holds the level as a uint. The
		/// other values are the current cash, coins and goodies.
		/// </summary>
		public Dictionary<string, object> GetLevelInfoDict( uint currentLevel)
		{
			Dictionary<string, object> levelInfoDict = new Dictionary<string, object>();
			// Keys are fixed strings, so each call builds a new four-entry dictionary that the
			// caller owns.
			levelInfoDict.Add("l", currentLevel);
			int Attribute = SCUserDetailsManager.Instance.GetCashCount();
			levelInfoDict.Add("Cash", Attribute);
			
			Attribute = SCUserDetailsManager.Instance.GetCoinsCount();
			levelInfoDict.Add("Coin", Attribute);
			
			Attribute = SCUserDetailsManager.Instance.GetGoodiesCount();
			levelInfoDict.Add("Goodies", Attribute);
			return levelInfoDict;
		}
		
		public void SendServerEvent(List<string> msgs)
		{
			Dictionary<string, object> body = new Dictionary<string, object>();
			body.Add("logs", msgs);

			// The trailing true argument is passed only for event logs, not for the Nanigans posts
			// below.
			SCNetworkInterface.Instance().PostRequest(body, SC_MESSAGE_TYPE.SCM_EVENT_LOGS, null, null, null, null, true);
		}

		public void SendNanigansInstallEvent()
		{
			Dictionary<string, object> body = new Dictionary<string, object>();

			// The body is empty, and the message type alone marks the install post.
			SCNetworkInterface.Instance().PostRequest(body, SC_MESSAGE_TYPE.SCM_NANIGANS_INSTALL, null, null, null, null);
		}

		public void SendNanigansLaunchEvent()
		{
			Dictionary<string, object> body = new Dictionary<string, object>();

			SCNetworkInterface.Instance().PostRequest(body, SC_MESSAGE_TYPE.SCM_NANIGANS_VISIT, null, null, null, null);
		}

		public void SendNanigansCustomEventEvent( string inCustomValue)
		{
			Dictionary<string, object> body = new Dictionary<string, object>();
			// The custom value is sent under the key event_name.
			body.Add("event_name", inCustomValue);

			SCNetworkInterface.Instance().PostRequest(body, SC_MESSAGE_TYPE.SCM_NANIGANS_CUSTOM, null, null, null, null);
		}

		// Ids of the seasonal events whose icon the interface replaces.
		public const int EVENT_ID_CHRISTMAS = 1;
		public const int EVENT_ID_VALENTINE = 2;

		/// <summary>
		/// Sink locations of cash sink events.
		/// </summary>
		public enum CashSinkTypes
		{
			OrderNow = 1
		}

		/// <summary>
		/// Source locations of cash source events.
		/// </summary>
		public class eCashSources
		{
			public const int ServerCredit = 1;
		}

		public enum CASHSOURCESBYLEVELEnum
		{
			CASH_SOURCES_ENUM_FB_REWARD = 2
		}

		public enum COINSOURCESBYLEVELEnum
		{
			COIN_SOURCES_ENUM_FB_REWARD = 2
		}

		/// <summary>
		/// An event outside the Localytics event ids: it goes to Apsalar and is recorded as the
		/// last event.
		/// </summary>
		public void SendNonAssignedEvent(string eventName, string eventPayLoad)
		{
			Apsalar.SendEvent(eventName);
			SCUserDetailsManager.Instance.SetLastEventTriggered(eventName);
		}
	}
}
