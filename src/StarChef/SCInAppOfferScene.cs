/*
 * Shows a discounted in-app offer pack dialog: it fills the labels from the offer's store details,
 * plays a star glow, and hops a sparkle across five elements. It also registers itself as the
 * purchase manager's scene delegate. SetupSceneWithPackId needs the render element and dialog
 * scene that Awake fetched, and it ends with FetchOfferPack. That call either uses a product that
 * is already fetched or starts a fetch, and the fetch's completion callback enables the buy button
 * and shows store prices. UpdateScene counts down the offer's remaining time and closes the dialog
 * when it runs out. Purchase results come back through the delegate methods.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Unity adds an SCDialogScene with this component, so the GetComponent call in Awake finds
	/// one.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCInAppOfferScene : MonoBehaviour, SCInappPurchaseManagerDelegate
	{
		/// <summary>
		/// Root element; every label, sparkle and button below is found among its children by tag.
		/// </summary>
		internal CRenderElement				renderElement;
		internal SCDialogScene				dialogScene;
		
		/// <summary>
		/// Offer id as passed in; config lookups and purchases use it bare, while the price lookup
		/// first prefixes it through GetCompletePackId.
		/// </summary>
		private string						mPackId;
		/// <summary>
		/// Set once the store product is known; PurchaseOffer does nothing until it is true.
		/// </summary>
		private bool						mPackInfoFetched;
		/// <summary>
		/// CloseDialog and PurchaseOffer act only while this is true; the transaction callbacks set
		/// it back to true.
		/// </summary>
		private bool						mShouldTakeTap;
		
		/// <summary>
		/// Offset 0 to 4 from the SPARKLE1 tag, naming the sparkle element that is currently
		/// animating.
		/// </summary>
		private uint						mSparkleIndex;
        /// <summary>
        /// Cached offer type, later used to choose the pack type passed to BuyProductWithId.
        /// </summary>
        private uint                        mOfferPackType;
		
		#region Initialization
		private void Awake()
		{
			renderElement	= GetComponent<CRenderElement>();
			dialogScene 	= GetComponent<SCDialogScene>();
			mPackInfoFetched= false;
			mShouldTakeTap	= true;
           
			mSparkleIndex	= 0;
			
			// Outside iPad, the main UI's top menu and buttons are hidden while the offer is open;
			// OnDestroy shows them again under the same condition.
			if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null && !SCUtilities.IsDeviceIPad())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false,true);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false,true);
			}
			
			// Closes started by the dialog scene go through CloseDialog, so the purchase delegate
			// is removed on every close path.
			dialogScene.m_CloseDialog = CloseDialog;
		}
		
		public void OnDestroy()
		{
			if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null && !SCUtilities.IsDeviceIPad())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true,true);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true,true);
			}
		}
		
		public void SetupSceneWithPackId(string inPackId)
		{
			mPackId = inPackId;		
			
			// Offer details come from the config by id, with the user's stored offer info as the
			// fallback; UpdateScene and UpdateProductPrice repeat the same lookup.
			SCOfferStore inAppOfferStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(mPackId);
			
			if(inAppOfferStore == null)
			{
				inAppOfferStore = SCUserDetailsManager.Instance.GetInAppOfferInfo();
			}
            
            mOfferPackType   = inAppOfferStore.GetOfferType();
			
			CTextImageElement headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_PACK_ACTUAL,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText,"off_pack_actual");
			headerText.SetNumberOfLines(1);
			headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ORIGINAL_PRICE"));
			
			headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_PACK_OFFER,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText,"off_pack_offer");
			headerText.SetNumberOfLines(1);
			headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("OFFER_PRICE"));
			
			headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_PACK_EXPIRY,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText,"off_pack_Expiry");
			headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("OFFER_EXPIRY"));
			
			headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_PACK_GET,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText,"off_pack_buy");
			headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("BUY"));
			
			// Only the style is applied here; UpdateScene writes the countdown text.
			headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_PACK_TIME,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText,"off_pack_time");
			
			// Cash
			headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_CASH,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText,"off_pack_pack");
			// With a cash count of 50 the label reads "50 " followed by the localized CASH string.
			headerText.SetText(inAppOfferStore.GetOfferCashCount() + " " + CLocalizationManager.Instance().GetLocalizedStringForKey("CASH"));
			
			// Coins
			headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_COINS,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText,"off_pack_pack");
			headerText.SetText(inAppOfferStore.GetOfferCoinsCount() + " " + CLocalizationManager.Instance().GetLocalizedStringForKey("COINS"));
			
			// Goodies
			headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_GOODIES,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText,"off_pack_pack");
			headerText.SetText(inAppOfferStore.GetOfferGoodiesCount() + " " + CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES_HEAD"));
			
			// Discount
			headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_DISCOUNT,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText,"off_pack_dis");
			// A discount of 20 is shown as "20%".
			headerText.SetText(inAppOfferStore.GetOfferPackDiscount() + "%");
			
			headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_OFF,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText,"off_pack_off");
			headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("OFF"));
			
			// Actual/Offer Price
			headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_ACTUAL_VALUE,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText,"off_pack_actual_value");
			headerText.SetNumberOfLines(1);
			// Both price labels start from the configured cost in a C-style format;
			// UpdateProductPrice later replaces them with the store's offer price and a derived
			// original price.
			headerText.SetText(CUtilities.CStringWithFormat("$ %0.2f", inAppOfferStore.GetOfferCost()));
			
			headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_OFFER_VALUE,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText,"off_pack_offer_value");
			headerText.SetNumberOfLines(1);
			headerText.SetText(CUtilities.CStringWithFormat("$ %0.2f", inAppOfferStore.GetOfferCost()));
			
			// Setup the header
			headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_HEADER_TEXT,true);
            // Starter offers use the starter header style, and every other type uses the combo
            // style.
            if(inAppOfferStore.GetOfferType() == (uint)SCOfferType.eSCOfferTypeStarter)
            {
                SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText,"chef_starter_pack_hdr");
            }
            else
            {
                SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText,"combo_offer_pack_hdr");
            }

			SCUserInterfaceScene renderScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			CRenderElement	glowElement = renderElement.ChildWithTag((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_IMAGE);
			// The glow is loaded with a null completion callback, so unlike the sparkle it does
			// not chain.
			CAnimatorHelper starGlowAnimator	= SCSchemaManager.Instance.LoadAnimationForElement(glowElement, renderScene.renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
			starGlowAnimator.AlwaysPlay = true;
			
			// Sparkle tags are taken as five consecutive values starting at SPARKLE1; all start
			// hidden.
			for (uint i = 0; i < 5; i++) {
				CRenderElement spark = renderElement.ChildWithTag((uint)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_SPARKLE1+i);
				spark.SetIsVisible(false);
			}
			
			// Starts the sparkle loop; each sparkle animation calls UpdateSparkleAnimation again
			// when it ends.
			UpdateSparkleAnimation(null);
			
			// Registered before fetching so that the fetch callbacks reach this scene.
			SCInappPurchaseManager.Instance.SetSceneDelegate(this);
			
			FetchOfferPack();
		}
		#endregion Initialization
		
		/// <summary>
		/// Hides the current sparkle, moves the index forward modulo 5, and plays a one-shot
		/// sparkle on the next element with this method as its completion callback. For example,
		/// index 4 hides SPARKLE1+4 and wraps to 0. The first call, with index 0, plays on
		/// SPARKLE1+1.
		/// </summary>
		public void UpdateSparkleAnimation(object inObject)
		{
			CRenderElement sparkle = renderElement.ChildWithTag((uint)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_SPARKLE1+mSparkleIndex);
			sparkle.SetIsVisible(false);
			
			mSparkleIndex = (mSparkleIndex+1)%5;
			
			sparkle = renderElement.ChildWithTag((uint)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_SPARKLE1+mSparkleIndex);
			sparkle.ClearGraphics();
			// The render scene comes from the parent element's CRenderScene component, not from
			// the UI scene that the glow uses.
			CAnimatorHelper sparkleAnimator = SCSchemaManager.Instance.LoadAnimationForElement(sparkle, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, UpdateSparkleAnimation);
			sparkleAnimator.AlwaysPlay = true;
			
		}
		
		/// <summary>
		/// Only the buy control and the close tag do anything; other tags are ignored.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag) {
			case (int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_PACK_GET_CONTROL:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					PurchaseOffer();
					break;
				}
				
			case (int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_CLOSE:
				{
					CloseDialog();
					break;
				}
				
			default:
				break;
			}
		}
		
		/// <summary>
		/// Remaining time is duration minus (now minus start). With duration 3600, start 1000 and
		/// now 1600, 3000 seconds are left. If no start time above 0 is recorded, the remaining
		/// time stays 0 and the dialog closes.
		/// </summary>
		public void UpdateScene()
		{
			double inAppOfferRemaininingTime    = 0.0;
			double inAppOfferStartTime          = SCUserDetailsManager.Instance.GetOfferStartTimeWithId(mPackId);
			
			if (inAppOfferStartTime > 0) 
			{
				double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
				
				SCOfferStore inAppOfferStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(mPackId);
				
				if(inAppOfferStore == null)
				{
					inAppOfferStore = SCUserDetailsManager.Instance.GetInAppOfferInfo();
				}

                int inAppOfferDuration = (int)inAppOfferStore.GetOfferDuration();
                
				double timeFromEpoch = currentTime-inAppOfferStartTime;
				
				inAppOfferRemaininingTime =  inAppOfferDuration - timeFromEpoch;
			}
			
			if (inAppOfferRemaininingTime > 0) 
			{
				CTextImageElement inAofferTimeElement = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_PACK_TIME,true);
				// The remaining seconds are truncated to a whole number before formatting.
				inAofferTimeElement.SetText(SCUtilities.GetTimeStringWithHHMMSSFormat((int)inAppOfferRemaininingTime, false));
			}
			else
				CloseDialog();
		}
		
		/// <summary>
		/// The delegate is removed before closing, so no later purchase callback reaches this
		/// scene.
		/// </summary>
		public void CloseDialog()
		{
			if(mShouldTakeTap)
			{
				SCInappPurchaseManager.Instance.RemoveSceneDelegate(this);
				dialogScene.CloseDialog();
			}
		}
		
		/// <summary>
		/// Runs only after the product is fetched. The pack type sent with the purchase follows the
		/// cached offer type, and the buy button stays disabled until a transaction callback
		/// enables it again.
		/// </summary>
		public void PurchaseOffer()
		{
			if(mPackInfoFetched && mShouldTakeTap)
			{
                if (mOfferPackType == (uint)SCOfferType.eSCOfferTypeStarter) {
                    SCInappPurchaseManager.Instance.BuyProductWithId(mPackId, (int)SCIAPPackType.eSCIAPPackTypeStarter);
                }
                else {
                    SCInappPurchaseManager.Instance.BuyProductWithId(mPackId, (int)SCIAPPackType.eSCIAPPackTypeOffer);
                }
				EnableBuyControl(false);
				mShouldTakeTap = true;
			}
			
		}
		
		/// <summary>
		/// Adds the bundle identifier and a dot to the front unless the id already contains it:
		/// with bundle B, "offer1" becomes "B.offer1".
		/// </summary>
		public string GetCompletePackId(string inPackId)
		{
			string packID = inPackId;
			if(!inPackId.Contains(SCUtilities.GetBundleIdentifier()))
			{
				packID = SCUtilities.GetBundleIdentifier()+"."+inPackId;
			}
			
			return packID;
		}
		
		public void FetchOfferPack()
		{
			// If the product is already known, the button and prices are set at once without a
			// store request.
			if(SCInappPurchaseManager.Instance.IsProductFetchedWithId(mPackId))
			{
				mPackInfoFetched = true;
				EnableBuyControl(true);
				UpdateProductPrice();
			}
			else
			{
				SCInappPurchaseManager.Instance.FetchAllInappPurchaseProducts();
				// Skipped when ProductsFetchCompleted has already set the flag, so a finished
				// fetch's enabled button is not turned off again.
				if(!mPackInfoFetched)
					EnableBuyControl(false);
			}
		}
		
		public void BoughtPack()
		{
			CloseDialog();
		}
		
	   	/// <summary>
	   	/// Shows the store's offer price and derives the original price as cost*100/(100-discount).
	   	/// For example, 4.99 with a discount of 50 gives 9.98, written after the currency string
	   	/// that was parsed from the store text.
	   	/// </summary>
	   	public void UpdateProductPrice()
	    {
	        if (!(string.IsNullOrEmpty(mPackId)) && renderElement != null)
	        {
	            string packId           = GetCompletePackId(mPackId);
	            string productLocalCost = SCInappPurchaseManager.Instance.GetProductCostString(packId);
				
				SCOfferStore inAppOfferStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(mPackId);
				
				if(inAppOfferStore == null)
				{
					inAppOfferStore = SCUserDetailsManager.Instance.GetInAppOfferInfo();
				}
				
				int discount = (int)inAppOfferStore.GetOfferPackDiscount();
				
				// An empty store string falls back to the configured cost, so both parse calls
				// still get a value.
				if(productLocalCost.Length == 0)
				{
					productLocalCost = inAppOfferStore.GetOfferCost().ToString();
				}
	            double purchaseCost     = SCUtilities.GetDoubleValueFromCurrency(productLocalCost); //Real price on discount
	            string currencyString   = SCUtilities.GetCurrencyStringFromCurrency(productLocalCost);
				
				double originalPrice  = (purchaseCost * 100)/((100 - discount)*1.0);
				string originalPriceStr = string.Format("{0}{1:0.00}",currencyString, originalPrice);
				
	            CTextImageElement starterPackCost = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_OFFER_VALUE, true);
	            if (starterPackCost != null) starterPackCost.SetText(productLocalCost);
				
				starterPackCost = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_ACTUAL_VALUE, true);
				if (starterPackCost != null) starterPackCost.SetText(originalPriceStr);
	        }
	    }
		
		/// <summary>
		/// The control is looked up each time, and a missing control is ignored.
		/// </summary>
		public void EnableBuyControl(bool inState)
		{
			CControlElement buyButtonControl = renderElement.ChildWithTag<CControlElement>((int)SCInAppOfferSceneTags.STAR_CHEF_ELEMENT_OFF_PACK_GET_CONTROL,true);
			if(buyButtonControl != null)
				buyButtonControl.SetIsActive(inState);
		}
		
		#region SCInappPurchaseManagerDelegate Implementation
	    /// <summary>
	    /// The no-internet alert appears only when the network check fails; otherwise starting a
	    /// fetch shows nothing.
	    /// </summary>
	    public void ProductsFetchStarted()
	    {
	        // Checking Network availability upon product fetch
	        if(!SCNetworkInterface.Instance().IsConnectedToNetwork())
	        {
				SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
			}
	    }
	    
	    /// <summary>
	    /// Enables buying and replaces the placeholder prices with the store values.
	    /// </summary>
	    public void ProductsFetchCompleted()
	    {
	        mPackInfoFetched = true;
			EnableBuyControl(true);
	        UpdateProductPrice();
	    }
	    
	    /// <summary>
	    /// Clears the fetched flag so PurchaseOffer stays inert; the button state is left as it is.
	    /// </summary>
	    public void ProductsFetchFailed()
	    {
	        // Checking Network availability upon product fetch
	        if(!SCNetworkInterface.Instance().IsConnectedToNetwork())
	        {
				SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
			}
			mPackInfoFetched = false;
	    }
		
		/// <summary>
		/// A successful purchase closes the dialog through BoughtPack.
		/// </summary>
		public void TransactionSuccessful()
		{
			BoughtPack();
			mShouldTakeTap = true;
		}
		
	    /// <summary>
	    /// A failed or removed transaction re-enables the buy button so the player can try again.
	    /// </summary>
	    public void TransactionFailed()
		{
			mShouldTakeTap = true;
			EnableBuyControl(true);
		}
		
		public void TransactionRemoved()
		{
			mShouldTakeTap = true;
			EnableBuyControl(true);
		}
		#endregion
	}
}
