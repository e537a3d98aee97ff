/*
 * Shows a limited-time, discounted in-app offer pack and drives its purchase through
 * SCInappPurchaseManager, acting as that manager's scene delegate. SetupSceneWithPackId fills the
 * labels and prices from the offer's config, starts the star and sparkle animations, registers the
 * delegate and checks whether store product data is loaded. The buy button stays inactive until
 * product data is fetched; the fetch callbacks then enable it and replace the price labels with
 * store prices. mShouldTakeTap is cleared while a purchase is pending, which blocks further buys
 * and CloseDialog until a transaction callback sets it again. UpdateScene counts the offer down
 * and closes the dialog when it runs out.
 */
using UnityEngine;
using Neuron;

using System;
using System.Collections.Generic;

namespace StarChef
{
	[RequireComponent( typeof( SCDialogScene ) ) ]
	public class SCInAppGeneralOfferScene : MonoBehaviour, SCInappPurchaseManagerDelegate
	{
		/// <summary>
		/// The offer id passed to SetupSceneWithPackId. It is used as-is for config lookups,
		/// fetching and buying, and prefixed only when reading the store price string.
		/// </summary>
		string mPackId;
	    /// <summary>
	    /// Set once store product data for the offer is available; PurchaseOffer does nothing until
	    /// then.
	    /// </summary>
	    bool mPackInfoFetched;
		/// <summary>
		/// False from a buy request until a transaction callback runs. While it is false, both
		/// PurchaseOffer and CloseDialog do nothing.
		/// </summary>
		bool mShouldTakeTap;
		/// <summary>
		/// Index of the current sparkle element, kept in the range 0 to 4.
		/// </summary>
		uint mSparkleIndex;
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			mPackInfoFetched = false;
			mShouldTakeTap = true;
			mSparkleIndex = 0;
			// On devices other than iPad, the main UI's top menu and buttons are hidden while the
			// offer is open. OnDestroy shows them again under the same test.
			if( (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null ) && ( !SCUtilities.IsDeviceIPad() ) )
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility( false, true );
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility( false, true );
			}
		}

		public void OnDestroy()
		{
			if( (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null) && (SCUtilities.IsDeviceIPad() == false))
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
	        	SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true);
			}
		}

		public void SetupSceneWithPackId( string inPackId )
		{
			mPackId = inPackId;
            
			// The config is looked up by id first, with the user's stored offer info as a
			// fallback. UpdateScene and UpdateProductPrice repeat the same fallback.
			SCOfferStore offerDetails = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(mPackId);

			if(offerDetails == null)
			{
				offerDetails = SCUserDetailsManager.Instance.GetInAppOfferInfo();
			}

			CTextImageElement study1 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_ACTUAL_COST_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study1, "off_pack_actual" );
			study1.SetNumberOfLines(1);
			study1.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "ORIGINAL_PRICE" ) );

			study1 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_BUY_COST_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study1, "off_pack_offer" );
			study1.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "OFFER_PRICE" ) );
			study1.SetNumberOfLines(1);

			study1 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_EXPIRY_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study1, "off_pack_Expiry" );
			study1.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "OFFER_EXPIRY" ) );

			study1 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_BUY_BTN_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study1, "off_pack_buy" );
			study1.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "BUY" ) );

			study1 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_TIMER_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study1, "off_pack_time" );

			study1 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_DISCOUNT_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study1, "off_pack_dis" );
			// The discount is shown with a percent sign; for example, a discount of 50 shows as
			// 50%.
			study1.SetText(offerDetails.GetOfferPackDiscount().ToString() + "%");

			study1 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_OFF_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study1, "off_pack_off" );
			study1.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "OFF" ) );

			study1 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_ACTUAL_COST_LABEL, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study1, "off_pack_actual_value" );
			study1.SetNumberOfLines(1);

			// The pre-discount price is derived as cost × 100 / (100 − discount), with the
			// discount truncated to int first. For example, 4.99 at 50 off gives 9.98. These
			// dollar labels are a first pass that UpdateProductPrice overwrites with store prices
			// when it can.
			int offer_discount = (int) offerDetails.GetOfferPackDiscount();
			double offerCost = offerDetails.GetOfferCost();
			double actual_cost = (offerCost * 100 )/ (((100 - offer_discount) * 1.0));
			study1.SetText(CUtilities.CStringWithFormat("$ %0.2f", actual_cost));

			study1 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_BUY_COST_LABEL, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study1, "off_pack_offer_value" );
			study1.SetNumberOfLines(1);
			study1.SetText(CUtilities.CStringWithFormat("$ %0.2f", offerDetails.GetOfferCost() ));

			SCUserInterfaceScene ui_scene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			CRenderElement star = renderElement.ChildWithTag((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_STAR_ID);
			CAnimatorHelper star_anim = SCSchemaManager.Instance.LoadAnimationForElement(star, ui_scene.renderScene, "ui/star_glow_anim", string.Empty, @"assets/images/ui_graphics/level_up", true, 1, null);
			star_anim.AlwaysPlay = true;

			study1 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_TITLE, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study1, "offer_pack_hdr" );

			study1 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_DISPLAY_TEXT, true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement(study1, "off_pack_pack" );
			// The headline amount uses the first positive count among cash, coins and goodies, in
			// that order. If none is positive, the text keeps whatever it already held.
			if(offerDetails.GetOfferCashCount() > 0)
			{
				study1.SetText(offerDetails.GetOfferCashCount().ToString() + " " + CLocalizationManager.Instance().GetLocalizedStringForKey("CASH"));
			}
			else if(offerDetails.GetOfferCoinsCount() > 0)
			{
				study1.SetText(offerDetails.GetOfferCoinsCount().ToString() + " " + CLocalizationManager.Instance().GetLocalizedStringForKey("COINS"));
			}
			else if(offerDetails.GetOfferGoodiesCount() > 0)
			{
				study1.SetText(offerDetails.GetOfferGoodiesCount().ToString() + " " + CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES_HEAD"));
			}

			CRenderElement gIV = renderElement.ChildWithTag((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_PACK_IMG);
			// The pack image is replaced by the single path from the offer config.
			gIV.ClearGraphics();
			List<string> g = new List<string>();
			g.Add( offerDetails.GetOfferPackImage() );
			gIV.SetGraphics(g);

			// Hides all five sparkle elements before the cycle starts; their tags run
			// consecutively from ID_OFFER_IAP_LINE1_SPRKL.
			for(uint i=0;i<5;i++)
			{
				renderElement.ChildWithTag((uint)((int)SCInAppGeneralOfferSceneTags.ID_OFFER_IAP_LINE1_SPRKL+i)).SetIsVisible(false);
			}
			// Starts the sparkle chain. With mSparkleIndex at 0, this call hides element 0 and
			// starts element 1.
			UpdateSparkleAnimation(null);
				
			// The delegate is registered before fetching so that the fetch and transaction
			// callbacks below reach this scene; CloseDialog removes it.
			SCInappPurchaseManager.Instance.SetSceneDelegate(this);
			FetchOfferPack();
		}

		/// <summary>
		/// Moves the sparkle on by one element per call. It hides the current element, advances the
		/// index modulo 5 (so 4 wraps to 0) and loads the sparkle animation on the next one. It
		/// passes this method as the animation's selector, so each run chains to the next element.
		/// </summary>
		public void UpdateSparkleAnimation(object inObject) {
			renderElement.ChildWithTag((int)SCInAppGeneralOfferSceneTags.ID_OFFER_IAP_LINE1_SPRKL + mSparkleIndex).SetIsVisible(false);
			mSparkleIndex = (mSparkleIndex+1)%5;
		    CRenderElement sp = renderElement.ChildWithTag((int)SCInAppGeneralOfferSceneTags.ID_OFFER_IAP_LINE1_SPRKL + mSparkleIndex);
			sp.ClearGraphics();
            CAnimatorHelper star_anim = SCSchemaManager.Instance.LoadAnimationForElement(sp, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/sparkle_anim", string.Empty, @"assets/images/ui_graphics/level_up", false, 1, new Neuron.AniamtionSelector(UpdateSparkleAnimation));
			star_anim.AlwaysPlay = true;
		}
		
		public void HandleButtonAction( int inButtonTag )
		{
			switch ( inButtonTag )
			{
				// Buy processing
				case (int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_BUY_BTN:
				{
                    SCAudioManager.SC_PLAY_SFX("tap");				
					PurchaseOffer();
				}
				break;
				// Cancel processing
				case (int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_CANCEL_BTN:
				{
					// Cancel goes through CloseDialog, so it is ignored while a purchase is
					// pending.
					CloseDialog();
				}
				break;
				
				default:
					break;
			}
		}
		
		public void UpdateScene()
		{
			// Seconds left are computed as duration − (server time − start time). If there is no
			// start time (0 or less), timeLeft stays 0 and the dialog closes. For example, a
			// duration of 3600 started at 1000 gives 3000 seconds at time 1600.
			double timeLeft = 0;
			double offerStartTime = SCUserDetailsManager.Instance.GetOfferStartTimeWithId(mPackId);   
			if (offerStartTime > 0) {
				double currentServerTime = SCGameTimeManager.Instance().GetCurrentTime();
			    SCOfferStore offerDetails = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(mPackId);

				if(offerDetails == null)
				{
					offerDetails = SCUserDetailsManager.Instance.GetInAppOfferInfo();
				}

				int duration = (int)offerDetails.GetOfferDuration();                
				double timeElapsed = (currentServerTime - offerStartTime);				
                timeLeft = duration - timeElapsed;
			}
			if (timeLeft > 0) {				
				CTextImageElement study1 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_TIMER_TEXT, true);
			    study1.SetText(SCUtilities.GetTimeStringWithHHMMSSFormat((int)timeLeft, false));   
			}
			else {
				CloseDialog();
			}
		}
		
		public void CloseDialog()
		{
			// Gated on mShouldTakeTap, so both the cancel button and expiry in UpdateScene do
			// nothing while a buy is in flight.
			if(mShouldTakeTap)
			{
				SCInappPurchaseManager.Instance.RemoveSceneDelegate(this);
				dialogScene.CloseDialog();
			}
		}
		
		public void PurchaseOffer()
		{
			if(mPackInfoFetched && mShouldTakeTap)
			{
				// The request goes to the manager with the offer purchase type. The button is then
				// deactivated and taps are blocked until TransactionSuccessful, TransactionFailed
				// or TransactionRemoved runs.
				SCInappPurchaseManager.Instance.BuyProductWithId(mPackId, (int)SCUtilities.IAPPurchaseType.OFFER);
				EnableBuyControl(false);
				mShouldTakeTap = false;
			}
		}

		/// <summary>
		/// Prefixes the bundle identifier and a dot unless the id already contains the identifier
		/// anywhere, in which case the id is returned unchanged.
		/// </summary>
		private string GetCompletePackId(string inPackId)
		{
			string completePackId = inPackId;
			
			//check if its a complete name
			if (!inPackId.Contains(SCUtilities.GetBundleIdentifier()))
			{
				completePackId = SCUtilities.GetBundleIdentifier() + "." + inPackId;
			}
			
			return completePackId;
		}

		public void FetchOfferPack()
		{
			// If the store already has this product, the buy button is enabled and the prices are
			// updated at once. Otherwise a fetch of all products starts, and
			// ProductsFetchCompleted does the same work later.
			if(SCInappPurchaseManager.Instance.IsProductFetchedWithId(mPackId))
			{
				mPackInfoFetched = true;
				EnableBuyControl(true);
				UpdateProductPrice();
			}
			else
			{
				SCInappPurchaseManager.Instance.FetchAllInappPurchaseProducts();
				// If a completion callback has already set mPackInfoFetched, the button is left as
				// that callback set it.
				if(!mPackInfoFetched)
				{
					EnableBuyControl(false);
				}
			}
		}
		
		public void BoughtPack()
		{
			CloseDialog();
		}
		
		public void UpdateProductPrice()
		{
			// Does nothing when mPackId is null or empty, or when no offer info is found.
			SCOfferStore offerDetails = null;
			if(!string.IsNullOrEmpty(mPackId))
	        {
	            string completePackId = GetCompletePackId(mPackId);

				offerDetails = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(mPackId);

				if(offerDetails == null)
				{
					offerDetails = SCUserDetailsManager.Instance.GetInAppOfferInfo();
				}

				if(offerDetails != null)
				{
					int offer_discount = (int) offerDetails.GetOfferPackDiscount();
	            	string purchaseCost = SCInappPurchaseManager.Instance.GetProductCostString(completePackId);

					// An empty store cost string falls back to the configured cost written as
					// plain number text.
					if(purchaseCost.Length == 0)
		            {
		                purchaseCost = offerDetails.GetOfferCost().ToString();
		            }

					if (!string.IsNullOrEmpty(purchaseCost))
                    {
						// SCUtilities splits the cost string into a number and a currency part.
						// The pre-discount value reuses the formula from SetupSceneWithPackId; for
						// example, 4.99 at 50 off becomes 9.98, written with two decimals after
						// the currency part.
						double fvalue = SCUtilities.GetDoubleValueFromCurrency(purchaseCost);
						string currencyString = SCUtilities.GetCurrencyStringFromCurrency(purchaseCost);

                        double actual_cost = (fvalue * 100 )/ (((100 - offer_discount) * 1.0));
						
						// The labels change only when a currency part was found; otherwise both
						// keep the dollar text that SetupSceneWithPackId wrote.
						if (!string.IsNullOrEmpty(currencyString))
                        {
                            string actual_value = String.Format("{0}{1:0.00}", currencyString, actual_cost);
                            // The buy label shows the cost string exactly as received, with no
                            // reformatting.
                            string price_string = purchaseCost;

							CTextImageElement pSString = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_BUY_COST_LABEL, true);					                     	
	                        //set the buy button price display
	                        if (pSString != null)
	                        {
	                        	pSString.SetText(price_string);
	                        }

							pSString = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_ACTUAL_COST_LABEL, true);
	                        //set the default price display
	                        if (pSString != null)
	                        {
	                        	pSString.SetText(actual_value);
	                        }
						}
						
						
                    
					}
				}
	        }

		}
		
		public void EnableBuyControl( bool inState )
		{
			// If the button is not found, the call does nothing.
			CControlElement element = renderElement.ChildWithTag<CControlElement>((int)SCInAppGeneralOfferSceneTags.ID_OFFER_DLG_BUY_BTN, true);
			if (element != null)
			{
				element.SetIsActive(inState);
			}
		}
		
		public void ProductsFetchStarted()
		{
			// Only shows an offline alert; the buy button and the fetched flag are left to the
			// other callbacks.
			if(!SCNetworkInterface.Instance().IsConnectedToNetwork())
			{
				SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
			}
		}
		
		public void ProductsFetchCompleted()
		{
			mPackInfoFetched = true;
			EnableBuyControl(true);
			UpdateProductPrice();
		}
		
		public void ProductsFetchFailed()
		{
			if(!SCNetworkInterface.Instance().IsConnectedToNetwork())
			{
				SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
			}
			// Cleared so that PurchaseOffer stays blocked. The buy button is not changed here and
			// keeps its last state.
			mPackInfoFetched = false;	
		}
		
		public void TransactionSuccessful()
		{
			DebugLog.Log( "Transaction Completed" );
			BoughtPack();
			// Taps and closing are accepted again once the success path has run.
			mShouldTakeTap = true;
		}
		
		public void TransactionFailed()
		{
			// Failure and removal both reopen the buy path: taps are accepted again and the button
			// is reactivated.
			mShouldTakeTap = true;
			EnableBuyControl(true);
		}
		
		public void TransactionRemoved()
		{
			mShouldTakeTap = true;
			EnableBuyControl(true);
		}

	}
}
