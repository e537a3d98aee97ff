/*
 * Runs an in-app store dialog as a Unity component that sits beside an SCDialogScene. The store
 * has tabs for cash, coins, goodies ("Trade"), chef hats, starter offers and a combo offer. Awake
 * hooks SetupScene into the dialog and registers RefreshItems with SCInappPurchaseManager.
 * SetupScene builds the scrolling offer list and the combo panel, and InitializeInAppScene fills
 * the fixed pack slots and lays out the optional tabs. Clicking a tab goes through SelectTab,
 * which stores the tab in mPreviousTab and redraws through ShowAvailablePacks. Taps reach
 * RequestToBuyPack, which either starts a store purchase or spends in-game cash on goodies or chef
 * hats, using the shared mTappedPackIndex.
 */
using System;
using Neuron;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


namespace StarChef
{
	/// <summary>
	/// Awake calls GetComponent&lt;SCDialogScene&gt;() and writes to it right away, so the dialog
	/// component must sit on the same GameObject; the attribute makes Unity add it when this
	/// component is added.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]

	public class SCInAppPurchaseScene : MonoBehaviour,CListElementDelegate
	{
		/// <summary>
		/// Despite its name, this holds the tab that is currently selected once SelectTab has run.
		/// RestorePreviousTab reads it before it is overwritten, to switch the old tab off.
		/// ShowAvailablePacks, RequestToBuyPack, CheckForFBFriendAddText and the list delegate
		/// methods all branch on it.
		/// </summary>
		private SCInAppTabNames mPreviousTab;

		/// <summary>
		/// Zero-based slot index of the last tapped pack. RequestToBuyPack sets it, and BuyGoodies
		/// and BuyChefHats use it later as an index into the available pack id lists, so it must
		/// still be valid when a confirmation alert leads back into those purchases.
		/// </summary>
		private uint		   mTappedPackIndex;

		/// <summary>
		/// Final goodie count of the last cash purchase, saved by BuyGoodies so
		/// ShowGoodyPurchaseAnimation can play it afterwards; that method resets it to 0.
		/// </summary>
		private int            mGoodyPackValue;

        /// <summary>
        /// Chef hat count of the last cash purchase, saved by BuyChefHats for
        /// ShowChefHatsPurchaseAnimation, which resets it to 0.
        /// </summary>
        private int            mChefHatsValue;

        /// <summary>
        /// Chef hat id of the last purchase; it is passed to the collection animation and then
        /// reset to 0.
        /// </summary>
        private int            mChefHatsId;

        /// <summary>
        /// Screen rectangle the chef hat collection animation starts from. It is taken from the
        /// tapped slot's image and stays CRectZero when that image cannot be found.
        /// </summary>
        private CRect          mChefHatsAnimRect;

		/// <summary>
		/// Whether the store-priced buttons (cash, coins, starter offers, combo) are active. It
		/// starts false and only FetchAllInAppPacks sets it, to "no purchase running", once product
		/// info is available.
		/// </summary>
		private bool 		   mShouldTakeTap;

		/// <summary>
		/// Controls the interstitial shown in OnDestroy. It is cleared as soon as any pack is
		/// tapped, so the ad appears only when the store closes without a pack tap and no purchase
		/// was running when it opened.
		/// </summary>
		private bool		   mCanShowAd;

		/// <summary>
		/// Cached in Awake, never in the constructor, because Unity components can only be fetched
		/// once the GameObject exists.
		/// </summary>
		internal CRenderElement renderElement	= null;
		internal SCDialogScene dialogScene		= null;

		#region Methods
		/// <summary>
		/// The dialog component is fetched before its m_SetupScene delegate is replaced, so the
		/// dialog runs this class's SetupScene, which in turn calls the dialog's own SetupScene
		/// first.
		/// </summary>
		void Awake()
		{
			renderElement = this.GetComponent<CRenderElement>();
			dialogScene = this.GetComponent<SCDialogScene>();
			dialogScene.m_SetupScene = new SetupSceneOverride(this.SetupScene);

			// The cash tab is the starting selection, so the first RestorePreviousTab call resets
			// the cash tab controls.
			mPreviousTab  = SCInAppTabNames.eSCInAppTabCash;

			mShouldTakeTap = false;
			mTappedPackIndex = 0;
			mGoodyPackValue = 0;
            mChefHatsValue = 0;
            mChefHatsAnimRect = CGeometry.CRectZero;
            mChefHatsId = 0;
			// Captured once at load: if a store purchase is already running when the dialog opens,
			// no interstitial will be shown on close.
			mCanShowAd = !SCInappPurchaseManager.Instance.IsPurchasing();

			// Makes this scene the purchase manager's refresh target, so the manager can call
			// RefreshItems to redraw the packs; OnDestroy clears this registration.
			SCInappPurchaseManager.Instance.SetRefreshTargetWithSelector(this,new CSelector(this.RefreshItems));
		}

		/// <summary>
		/// Resets the shared fields and passes nulls to the purchase manager so it no longer points
		/// at this scene's RefreshItems once the component is gone.
		/// </summary>
		public void OnDestroy()
		{
			mPreviousTab = SCInAppTabNames.eSCInAppTabCash;
			mShouldTakeTap = false;
			mTappedPackIndex = 0;

			SCInappPurchaseManager.Instance.SetRefreshTargetWithSelector(null,null);

			// Shows the non-IAP interstitial only when mCanShowAd survived the visit, i.e. no pack
			// was tapped and no purchase was running at open.
			if (mCanShowAd) {
				SCAdManager.Instance.ShowFBInterstitialWithPlacement((int)SCNativeAdInfoIds.eSCNativeAdAsInterstitialNonIAP);
			}
		}

		//initialize as soon as we load the scene
		public void SetupScene()
		{
			// The base dialog setup runs first, then the store adds its own elements on top.
			dialogScene.SetupScene();

			// Generates the combo offer before LoadComboOfferPackPanel reads GetComboOfferPack at
			// the end of this method.
			SCOfferManager.Instance.CheckAndGenerateComboOfferPack();

			CTextImageElement textImageElement = null;
			//create list view for in app purchases

			CListElement listElement = (new GameObject()).AddComponent<CListElement>();
			// The list shows starter offers in two columns; GetOfferItemAtIndex and
			// RequestToBuyPack both turn a grid position into an index as x + 2*y.
			listElement.ListDirection = LISTDIR.eLIST_HORIZONTAL;
			// iPad uses a frame and padding roughly twice as large as other devices, matching the
			// separate text configs used for pack prices.
			if(SCUtilities.IsDeviceIPad())
			{
					listElement.renderElement.SetFrame(CGeometry.CRectMake(200,170,690,450),false);
					listElement.SetHorizontalPadding(25);
					listElement.SetVerticalPadding(20);
			}
			else
			{
					listElement.renderElement.SetFrame(CGeometry.CRectMake(87,33,348,250),false);
					listElement.SetHorizontalPadding(5);
					listElement.SetVerticalPadding(0);
			}
			// This tag is how RequestToBuyPack, ShowAvailablePacks and ShowOfferListElement find
			// the list again later.
			listElement.renderElement.SetTag(SCTags.IN_APP_OFFER_LIST_ELEMENT);
			listElement.renderElement.ClearGraphics();
			listElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			// The list asks this class for its grid shape, items and item size through
			// ListElementItemOrder, ListElementItemAtIndex and ListElementItemSize.
			listElement.SetDelegate(this);
			// Scrolling starts off and the list stays hidden until the starter-pack tab shows it;
			// ListElementItemOrder turns scrolling on when there are more offers than PACK_COUNT.
			listElement.SetCanScroll(false);
			listElement.renderElement.SetIsVisible(false);
			renderElement.AddChild(listElement.renderElement,false);
			listElement.renderElement.Release();

			//set up fb friend and facebook friend texts
			textImageElement = renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_FB_FRIEND_ADD);

			// The Facebook-friend hint only exists in some layouts, so the whole block is skipped
			// when the tagged element is absent.
			if (textImageElement!=null)
			{
				int facebookFrdCount = SCFriendInfoManager.Instance.GetFacebookFriendCount();
				int frdMaxLimit = SCGameVariablesConfigManager.Instance().GetFBFrdCntToIncGodyMaxLmt();
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement,"inapp_scene_fb_frd_add");
				string frdFormat = CLocalizationManager.Instance().GetLocalizedStringForKey("FB_FRD_ADD");

				uint blockLevel = SCGameVariablesConfigManager.Instance().GetLastGoodiesMaxLimitLevel();
				uint userLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				uint maxLmit = SCGameVariablesConfigManager.Instance().GetNextGoodiesMaxLimit();

				// Shows how many more Facebook friends are needed, only once the user has reached
				// the level that ends goodie max-limit upgrades and has not yet used the
				// friend-based raise; e.g. a limit of 10 with 3 friends gives 7. Otherwise the
				// hint is hidden.
				if (userLevel>=blockLevel && !SCUserDetailsManager.Instance.CanUseFBFriendAddGodyMaxLimit())
				{
					textImageElement.SetText(CUtilities.CStringWithFormat(frdFormat,frdMaxLimit-facebookFrdCount));
				}
				else
				{
					textImageElement.renderElement.SetIsVisible(false);
				}

				// Applies the per-tab rule on top of the level check, so the hint stays hidden
				// unless the goodies tab is selected.
				CheckForFBFriendAddText();
			}

			//set up alt 
			textImageElement = renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_ALT_TEXT,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement,"inapp_scene_alt");
			textImageElement.SetText(string.Empty);
			textImageElement.renderElement.SetIsVisible(false);

			//set up combo offer pack
			LoadComboOfferPackPanel();
		}

		/// <summary>
		/// RestorePreviousTab has to run before mPreviousTab is overwritten, because it reads the
		/// old value to switch that tab off. Selecting the tab that is already selected switches it
		/// off and back on, leaving it selected. After the tab controls change, the packs and the
		/// Facebook hint are redrawn for the new tab.
		/// </summary>
		public void SelectTab(SCInAppTabNames inSelectedTab,bool inShouldSelect=true)
		{
			RestorePreviousTab();
			mPreviousTab = inSelectedTab;

			switch(inSelectedTab)
			{
			case SCInAppTabNames.eSCInAppTabCash:
			{
                    // Only the cash and coin tabs report a store-enter event with true; the close
                    // button in HandleButtonTapped reports false.
                    SCEventManager.Instance.SendInAppStoreEnterEvent(true);
					COnOffControl btn = renderElement.ChildWithTag<COnOffControl>(SCTags.IN_APP_CASH_TAB_CLICK,true);
					btn.SetState(true);
					CRenderElement btnGfx = renderElement.ChildWithTag(SCTags.IN_APP_CASH_TAB);
					// Graphic index 1 is the selected look, used only when the tab has a second
					// graphic; RestorePreviousTab sets index 0 again.
					if(btnGfx.GetGraphics().Count > 1)
						btnGfx.SetCurrentGraphicsIndex(1);
			}
				break;	
			case SCInAppTabNames.eSCInAppTabCoins:
			{
                    SCEventManager.Instance.SendInAppStoreEnterEvent(true);
					COnOffControl btn = renderElement.ChildWithTag<COnOffControl>(SCTags.IN_APP_COIN_TAB_CLICK,true);
					btn.SetState(true);

					CRenderElement btnGfx = renderElement.ChildWithTag(SCTags.IN_APP_COIN_TAB);
					if(btnGfx.GetGraphics().Count > 1)
						btnGfx.SetCurrentGraphicsIndex(1);
			}
				break;
			case SCInAppTabNames.eSCInAppTabTrade:
			{
					COnOffControl btn = renderElement.ChildWithTag<COnOffControl>(SCTags.IN_APP_TRADE_TAB_CLICK,true);
					btn.SetState(true);

					CRenderElement btnGfx = renderElement.ChildWithTag(SCTags.IN_APP_TRADE_TAB);
					if(btnGfx.GetGraphics().Count > 1)
						btnGfx.SetCurrentGraphicsIndex(1);
			}
				break;
            case SCInAppTabNames.eSCInAppTabChefHats:
            {
                    COnOffControl btn = renderElement.ChildWithTag<COnOffControl>(SCTags.IN_APP_CHEF_HATS_TAB_CLICK, true);
                    btn.SetState(true);

                    CRenderElement btnGfx = renderElement.ChildWithTag(SCTags.IN_APP_CHEF_HATS_TAB);
                    if (btnGfx.GetGraphics().Count > 1)
                        btnGfx.SetCurrentGraphicsIndex(1);
            }
                break;
			case SCInAppTabNames.eSCInAppTabStarterPack:
			{
					COnOffControl btn = renderElement.ChildWithTag<COnOffControl>(SCTags.IN_APP_OFFER_TAB_CLICK,true);
					btn.SetState(true);

					CRenderElement btnGfx = renderElement.ChildWithTag(SCTags.IN_APP_OFFER_TAB);
					if(btnGfx.GetGraphics().Count > 1)
						btnGfx.SetCurrentGraphicsIndex(1);
			}
				break;	
			case SCInAppTabNames.eSCInAppTabComboOfferPack:
			{
					// The combo tab may be missing from the layout, so its control and graphic are
					// null-checked, unlike the other tabs.
					COnOffControl btn = renderElement.ChildWithTag<COnOffControl>(SCTags.COMBO_OFFER_TAB_CLICK,true);
					if (btn != null)
					{
						btn.SetState(true);
					}

					CRenderElement btnGfx = renderElement.ChildWithTag(SCTags.COMBO_OFFER_TAB, false);
					if (btnGfx != null && btnGfx.GetGraphics().Count > 1)
					{
						btnGfx.SetCurrentGraphicsIndex(1);
					}
			}
				break;			
			default:
				break;
			}
			
			ShowAvailablePacks();
			CheckForFBFriendAddText();
		}
		
		/// <summary>
		/// Undoes what SelectTab did for the tab stored in mPreviousTab: the on/off control goes
		/// back to off and the graphic to index 0. Only the combo case allows its elements to be
		/// missing.
		/// </summary>
		void RestorePreviousTab()
		{
			switch(mPreviousTab)
			{
			case SCInAppTabNames.eSCInAppTabCash:
			{
					COnOffControl btn = renderElement.ChildWithTag<COnOffControl>(SCTags.IN_APP_CASH_TAB_CLICK,true);
					btn.SetState(false);
					CRenderElement btnGfx = renderElement.ChildWithTag(SCTags.IN_APP_CASH_TAB);
					btnGfx.SetCurrentGraphicsIndex(0);
			}
				break;	
			case SCInAppTabNames.eSCInAppTabCoins:
			{
					COnOffControl btn = renderElement.ChildWithTag<COnOffControl>(SCTags.IN_APP_COIN_TAB_CLICK,true);
					btn.SetState(false);

					CRenderElement btnGfx = renderElement.ChildWithTag(SCTags.IN_APP_COIN_TAB);
					btnGfx.SetCurrentGraphicsIndex(0);
			}
				break;
			case SCInAppTabNames.eSCInAppTabTrade:
			{
					COnOffControl btn = renderElement.ChildWithTag<COnOffControl>(SCTags.IN_APP_TRADE_TAB_CLICK,true);
					btn.SetState(false);

					CRenderElement btnGfx = renderElement.ChildWithTag(SCTags.IN_APP_TRADE_TAB);
					btnGfx.SetCurrentGraphicsIndex(0);

			}
				break;
            case SCInAppTabNames.eSCInAppTabChefHats:
            {
                    COnOffControl btn = renderElement.ChildWithTag<COnOffControl>(SCTags.IN_APP_CHEF_HATS_TAB_CLICK, true);
                    btn.SetState(false);

                    CRenderElement btnGfx = renderElement.ChildWithTag(SCTags.IN_APP_CHEF_HATS_TAB);
                    btnGfx.SetCurrentGraphicsIndex(0);

            }
                break;
			case SCInAppTabNames.eSCInAppTabStarterPack:
			{
					COnOffControl btn = renderElement.ChildWithTag<COnOffControl>(SCTags.IN_APP_OFFER_TAB_CLICK,true);
					btn.SetState(false);

					CRenderElement btnGfx = renderElement.ChildWithTag(SCTags.IN_APP_OFFER_TAB);
					btnGfx.SetCurrentGraphicsIndex(0);

			}
				break;	
			case SCInAppTabNames.eSCInAppTabComboOfferPack:
			{
					COnOffControl btn = renderElement.ChildWithTag<COnOffControl>(SCTags.COMBO_OFFER_TAB_CLICK,true);
					if (btn != null)
					{
						btn.SetState(false);
					}

					CRenderElement btnGfx = renderElement.ChildWithTag(SCTags.COMBO_OFFER_TAB);
					if (btnGfx != null && btnGfx.GetGraphics().Count > 1)
					{
						btnGfx.SetCurrentGraphicsIndex(0);
					}
			}
				break;			
			default:
				break;
			}	
		}
		
		//initialize as soon as we load the scene
		public void InitializeInAppScene()
		{
			SCUserInterfaceScene userInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

			//set up texts
			CTextImageElement textImageElement = renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PACK_TEXT,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement,"inapp_scene_packs_header");

			for(int i=0;i<SCBasicInAppConfigs.PACK_COUNT;++i)
			{
				// set up pack
				CControlElement pack = renderElement.ChildWithTag<CControlElement>(SCTags.IN_APP_PACK_ONE+i,true);
				// The slot's children only exist after this schema load; every ChildWithTag lookup
				// on the slot below depends on it.
				SCSchemaManager.Instance.LoadSceneSchemaForElement(pack.renderElement,userInterface.renderScene,"main_ui/in_app_item",true);
				pack.renderElement.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);

				pack.renderElement.SetIsVisible(false);
				pack.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				pack.renderElement.ClearGraphics();

				pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_RECOMM).SetIsVisible(false);

				// A layout with a dedicated buy button inside the slot sends its touch-end
				// straight to RequestToBuyPack. Otherwise the whole slot takes begin, drag and end
				// events, so it can show a pressed graphic before buying.
				CControlElement CachPack = pack.renderElement.ChildWithTag<CControlElement>(SCTags.IN_APP_PCKG_BTN_CLICK,true);
				if (CachPack != null)
				{
					CachPack.SetIsActive(true);
					CachPack.AddTarget(this.RequestToBuyPack,Neuron.CTouchEventType.CTouchEnd);
				}
				else
				{
					pack.SetIsActive(true);
					pack.AddTarget(this.ItemTapBegin,Neuron.CTouchEventType.CTouchBegin);
					pack.AddTarget(this.ItemTapDrag,Neuron.CTouchEventType.CTouchDrag);
					pack.AddTarget(this.ItemTapEnd,Neuron.CTouchEventType.CTouchEnd);
				}

				//set up instant cash
				CRenderElement instantCashPurchase = pack.renderElement.ChildWithTag(SCTags.IN_APP_INSTANT_SPEEDUP);
				// Only slots whose layout has an instant-speedup child get the instant_cash
				// sub-schema, used on the goodies tab to buy a higher goodie limit with cash.
				if (instantCashPurchase != null)
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement(instantCashPurchase,userInterface.renderScene,"main_ui/instant_cash",true);
					instantCashPurchase.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
					instantCashPurchase.ClearGraphics();
					instantCashPurchase.SetColor(SCDefaults.SC_CLEAR_COLOR);
					instantCashPurchase.SetIsVisible(false);

					CControlElement instantCashSpeedupBtn = instantCashPurchase.ChildWithTag<CControlElement>(SCTags.IN_APP_INSTANT_SPEEDUP_BTN,true);
					instantCashSpeedupBtn.AddTarget(this.RequestToBuyPack,Neuron.CTouchEventType.CTouchEnd);
					
					CTextImageElement instantCashSpeedupText = instantCashPurchase.ChildWithTag<CTextImageElement>(SCTags.IN_APP_TXT_INSTANT_SPEEDUP_COST,true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(instantCashSpeedupText,"rec_scene_speedup");
					
					instantCashSpeedupText.renderElement.SetIsVisible(true);
					// This cost text is only the initial value; RefreshGoodiesCount replaces it
					// with GetCashValueToIncreaseMaxLimit whenever the next goodie limit is above
					// zero.
					instantCashSpeedupText.SetText("10");
				}

				//set up pack name
				CTextImageElement _textPackName = pack.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_NAME,true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(_textPackName,"inapp_scene_pack_name");

				//set up pack cost
				CTextImageElement _textPackCost = pack.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_Cost,true);
				CTextImageElement _textPackCash = pack.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_MONEY,true);
				// iPad and other devices use separate price and cash text styles, matching the
				// larger list frame chosen in SetupScene.
				if(SCUtilities.IsDeviceIPad())
				{
				SCTextConfigManager.Instance().ApplyConfigToTextElement(_textPackCost,"inapp_scene_pack_price");
					SCTextConfigManager.Instance().ApplyConfigToTextElement(_textPackCash,"inapp_scene_pack_cash");
				}
				else
				{
					SCTextConfigManager.Instance().ApplyConfigToTextElement(_textPackCost,"inapp_scene_pack_price_ipn");
					SCTextConfigManager.Instance().ApplyConfigToTextElement(_textPackCash,"inapp_scene_pack_cash_ipn");
				}

				//set up pack discount
				CTextImageElement _textPackReward = pack.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_REWARD,true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(_textPackReward,"inapp_scene_pack_reward");

				//set up goodies friends text
				CTextImageElement _textGoodiesFriends = pack.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_TXT_ASK_FRIEND,true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(_textGoodiesFriends,"inapp_scene_ask_friend");

				//Set up item image
				pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_IMG).ClearGraphics();

				//set up offer pack
				pack.renderElement.ChildWithTag(SCTags.IN_APP_OFFER_SPARKLE).SetIsVisible(false);
			}

			CRenderElement chefHatsTabBtn = renderElement.ChildWithTag(SCTags.IN_APP_CHEF_HATS_TAB_CLICK);
			CRenderElement chefHatsTab = renderElement.ChildWithTag(SCTags.IN_APP_CHEF_HATS_TAB);
			CRenderElement offerTabBtn = renderElement.ChildWithTag(SCTags.IN_APP_OFFER_TAB_CLICK, false);
			CRenderElement offerTab = renderElement.ChildWithTag(SCTags.IN_APP_OFFER_TAB, false);
			CRenderElement comboOfferTabBtn = renderElement.ChildWithTag(SCTags.COMBO_OFFER_TAB_CLICK, false);
			CRenderElement comboOfferTab = renderElement.ChildWithTag(SCTags.COMBO_OFFER_TAB, false);
			CRenderElement comboOfferPackInfo = renderElement.ChildWithTag(SCTags.COMBO_OFFER_PACK_INFO, false);

			float nextTabYCordinate, tabSpacing, deltaValue;
			CRect tabFrame;

			// Tabs are stacked vertically. The gap between the chef-hats and offer tabs in their
			// design frames is used as the spacing, and nextTabYCordinate is where the next
			// visible optional tab should go.
			nextTabYCordinate = chefHatsTabBtn.GetOriginalFrame().origin.y;
			tabSpacing = offerTabBtn.GetOriginalFrame().origin.y - chefHatsTabBtn.GetOriginalFrame().origin.y;
			deltaValue = 0;
			tabFrame = CGeometry.CRectZero;

			// Below the chef-hats level the chef-hats tab is hidden and the next tab takes its
			// place; otherwise the next slot moves down by one spacing.
			if (SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() < SCGameVariablesConfigManager.Instance().GetChefHatsLevel())
			{
				if (chefHatsTabBtn != null)
				{
					chefHatsTabBtn.SetIsVisible(false);
				}
				if (chefHatsTab != null)
				{
					chefHatsTab.SetIsVisible(false);
				}
			}
			else
			{
				nextTabYCordinate += tabSpacing;
			}
		
			if (SCGameVariablesConfigManager.Instance().GetShouldShowOfferPacksTab() == 0)
			{
				offerTabBtn.SetIsVisible(false);
				offerTab.SetIsVisible(false);
			}
			else
			{
				// Moves the offer tab to nextTabYCordinate. With chef hats at y 100 and the offer
				// tab at 160 (spacing 60), a hidden chef-hats tab gives delta 60, so the offer tab
				// moves to 100.
				deltaValue = offerTabBtn.GetOriginalFrame().origin.y - nextTabYCordinate;

				tabFrame = offerTabBtn.GetOriginalFrame();
				tabFrame.origin.y -= deltaValue;
				offerTabBtn.SetFrame(tabFrame,false);

				tabFrame = offerTab.GetOriginalFrame();
				tabFrame.origin.y -= deltaValue;
				offerTab.SetFrame(tabFrame,false);

				nextTabYCordinate += tabSpacing;
			}

			if (!SCOfferManager.Instance.IsComboOfferPackAvailable())
			{
				comboOfferTabBtn.SetIsVisible(false);
				comboOfferTab.SetIsVisible(false);
				comboOfferPackInfo.SetIsVisible(false);
			}
			else
			{
				// The combo tab, its button and its info panel move by the same delta so they stay
				// together. Continuing the example, it lands at 160 when chef hats are hidden and
				// at 220 when they are shown.
				deltaValue = comboOfferTabBtn.GetOriginalFrame().origin.y - nextTabYCordinate;

				tabFrame = comboOfferTabBtn.GetOriginalFrame();
				tabFrame.origin.y -= deltaValue;
				comboOfferTabBtn.SetFrame(tabFrame,false);

				tabFrame = comboOfferTab.GetOriginalFrame();
				tabFrame.origin.y -= deltaValue;
				comboOfferTab.SetFrame(tabFrame,false);

				tabFrame = comboOfferPackInfo.GetOriginalFrame();
				tabFrame.origin.y -= deltaValue;
				comboOfferPackInfo.SetFrame(tabFrame,false);
			}
		}

		/// <summary>
		/// Pressed-state feedback for slots without a dedicated button. Any tap also cancels the
		/// closing interstitial. The slot background gets graphic 1 when it is visible and has two
		/// graphics; otherwise the "recommended" graphic does, which covers goodie slot 0, where
		/// the background is hidden.
		/// </summary>
		private void ItemTapBegin(System.Object target)
		{
			mCanShowAd = false;

			CRenderElement _pack =( (CControlElement) target).renderElement;
			CRenderElement _packImg = _pack.ChildWithTag(SCTags.IN_APP_PCKG_BTN_BG);
			CRenderElement _packRecomm = _pack.ChildWithTag(SCTags.IN_APP_PCKG_RECOMM);
			if (_packImg != null && _packImg.IsVisible() && _packImg.GetGraphics().Count > 1)
			{
				_packImg.SetCurrentGraphicsIndex(1);
			}
			else if (_packRecomm != null && _packRecomm.IsVisible() && _packRecomm.GetGraphics().Count > 1)
			{
				_packRecomm.SetCurrentGraphicsIndex(1);
			}
		}

		/// <summary>
		/// A drag sets the same element back to graphic 0 without buying anything.
		/// </summary>
		private void ItemTapDrag(System.Object target)
		{
			CRenderElement _pack =( (CControlElement) target).renderElement;
			CRenderElement _packImg = _pack.ChildWithTag(SCTags.IN_APP_PCKG_BTN_BG);
			CRenderElement _packRecomm = _pack.ChildWithTag(SCTags.IN_APP_PCKG_RECOMM);
			if (_packImg != null && _packImg.IsVisible() && _packImg.GetGraphics().Count > 1)
			{
				_packImg.SetCurrentGraphicsIndex(0);
			}
			else if (_packRecomm != null && _packRecomm.IsVisible() && _packRecomm.GetGraphics().Count > 1)
			{
				_packRecomm.SetCurrentGraphicsIndex(0);
			}
		}

		/// <summary>
		/// Sets the pressed graphic back, then treats the touch end as a buy request for this slot.
		/// </summary>
		private void ItemTapEnd(System.Object target)
		{
			CRenderElement _pack =( (CControlElement) target).renderElement;
			CRenderElement _packImg = _pack.ChildWithTag(SCTags.IN_APP_PCKG_BTN_BG);
			CRenderElement _packRecomm = _pack.ChildWithTag(SCTags.IN_APP_PCKG_RECOMM);
			if (_packImg != null && _packImg.IsVisible() && _packImg.GetGraphics().Count > 1)
			{
				_packImg.SetCurrentGraphicsIndex(0);
			}
			else if (_packRecomm != null && _packRecomm.IsVisible() && _packRecomm.GetGraphics().Count > 1)
			{
				_packRecomm.SetCurrentGraphicsIndex(0);
			}
			RequestToBuyPack(target);
		}

		/// <summary>
		/// Maps a tapped button tag to an action: the close button reports the store exit and
		/// closes the dialog, and each tab button goes to SelectTab. Unknown tags do nothing.
		/// </summary>
		public void HandleButtonTapped(uint inButtonTag)
		{
			switch(inButtonTag)
			{
			case SCTags.IN_APP_PURCHASE_CLOSE:
			{
                    SCEventManager.Instance.SendInAppStoreEnterEvent(false);
					dialogScene.CloseDialog();
			}
				break;
			case SCTags.IN_APP_CASH_TAB_CLICK:
			{
					SelectTab(SCInAppTabNames.eSCInAppTabCash); 
			}
				break;
			case SCTags.IN_APP_COIN_TAB_CLICK:
			{
					SelectTab(SCInAppTabNames.eSCInAppTabCoins);
			}
				break;
			case SCTags.IN_APP_TRADE_TAB_CLICK:
			{
					SelectTab(SCInAppTabNames.eSCInAppTabTrade);
			}
				break;
            case SCTags.IN_APP_CHEF_HATS_TAB_CLICK:
            {
                    SelectTab(SCInAppTabNames.eSCInAppTabChefHats);
            }
                break;
			case SCTags.IN_APP_OFFER_TAB_CLICK:
			{
					SelectTab(SCInAppTabNames.eSCInAppTabStarterPack);
			}
				break;	
			case SCTags.COMBO_OFFER_TAB_CLICK:
			{
					SelectTab(SCInAppTabNames.eSCInAppTabComboOfferPack);
			}
				break;	
			default:
				break;
			}

		}

		/// <summary>
		/// Turns a tapped control into a pack index, then acts on the current tab: store purchases
		/// for cash, coins, starter offers and combo, and cash spending for goodies and chef hats.
		/// It also clears the interstitial flag.
		/// </summary>
		private void RequestToBuyPack(System.Object target)
		{
			mCanShowAd = false;

			SCInappPurchaseManager iAPManager = SCInappPurchaseManager.Instance;

            CControlElement ctrl = (CControlElement)target;
            int ctrlTagId = ctrl.renderElement.GetTag();
            // Accepted sources are a slot's own buy button, the combo buy button, a whole slot
            // (tags from IN_APP_PACK_ONE up to but not including IN_APP_PCKG_BTN_CLICK), or a
            // starter-offer list item tagged PLACEHOLDER.
            if(ctrlTagId == SCTags.IN_APP_PCKG_BTN_CLICK || ctrlTagId == SCTags.COMBO_OFFER_PCKG_BTN_CLICK || (ctrlTagId >= SCTags.IN_APP_PACK_ONE && ctrlTagId < SCTags.IN_APP_PCKG_BTN_CLICK) || ctrlTagId == SCTags.PLACEHOLDER)
            {
                // List items share one tag, so their index comes from the list's current grid
                // position, two per row; position (1, 2) gives 1 + 2*2 = 5.
                if (mPreviousTab == SCInAppTabNames.eSCInAppTabStarterPack || ctrlTagId == SCTags.PLACEHOLDER) 
                {   
                    CListElement _listElementPackList = renderElement.ChildWithTag<CListElement>(SCTags.IN_APP_OFFER_LIST_ELEMENT,true);
                    CPoint _indexListElement = _listElementPackList.GetCurrentIndex();
                    mTappedPackIndex  = (uint)(_indexListElement.x + 2*_indexListElement.y);
                }
				else if (ctrlTagId == SCTags.IN_APP_PCKG_BTN_CLICK)
				{
					// A slot button's parent is the slot, so a parent tagged IN_APP_PACK_ONE + 3
					// gives index 3.
					uint i = (uint)ctrl.renderElement.GetParentElement().GetTag();
					mTappedPackIndex = i - SCTags.IN_APP_PACK_ONE;
				}
                else
                {                
                    // A whole-slot tap uses the slot's own tag. The combo button also reaches this
                    // branch, but the combo case below never reads the index.
                    mTappedPackIndex  = (uint)(ctrl.renderElement.GetTag() - SCTags.IN_APP_PACK_ONE);
                }

				SCAudioManager.SC_PLAY_SFX("tap");


				switch(mPreviousTab)
				{
				case SCInAppTabNames.eSCInAppTabCash:
				{
						// A tap while a store purchase is running is ignored. After
						// BuyProductWithId, ShowAvailablePacks recomputes mShouldTakeTap from
						// IsPurchasing, so the buttons reflect the running purchase.
						if (!iAPManager.IsPurchasing()) {							
								List<string> availablePackIds = SCCashStoreConfigManager.Instance.GetAvailablePackIds ();
								SCCashStore cash = SCCashStoreConfigManager.Instance.GetCashStoreDetailsForID (availablePackIds [(int)mTappedPackIndex]);
								if (cash != null) {
									string productID = cash.GetCashStoreID ();
									string productName = iAPManager.GetProductPackName (productID);
                                    SCEventManager.Instance.SendInAppStorePackTappedEvent(1, productName);

									iAPManager.BuyProductWithId (productID, 1);
									ShowAvailablePacks ();
								}
						}
				}
					break;	
				case SCInAppTabNames.eSCInAppTabCoins:
				{
						if (!iAPManager.IsPurchasing()) {
								List<string> availablePackIds = SCCoinStoreConfigManager.Instance.GetAvailablePackIds ();
								SCCoinStore coin = SCCoinStoreConfigManager.Instance.GetCoinStoreDetailsForID (availablePackIds [(int)mTappedPackIndex]);

								if (coin != null) {
									string productID = coin.GetCoinStoreID ();
									string productName = iAPManager.GetProductPackName (productID);
                                    SCEventManager.Instance.SendInAppStorePackTappedEvent(2, productName);

									iAPManager.BuyProductWithId (productID, 2);
									ShowAvailablePacks ();
								}
						}
				}
					break;
				case SCInAppTabNames.eSCInAppTabTrade:
				{
						// The goodie purchase goes through a confirmation alert unless the config
						// hides it and the user has already made an in-app purchase. The alert
						// carries INAPP_CONFIRM_GOODIE_BUY, and mTappedPackIndex stays set for
						// BuyGoodyPack.
						if(!SCGameVariablesConfigManager.Instance().GetHideInAppGoodyPurchaseAlert())
						{
							SCUtilities.ShowAlertDialogForStringOKCancel("GODY_PUR_HDR", CLocalizationManager.Instance().GetLocalizedStringForKey("GODY_PUR_DESC"),SCTags.INAPP_CONFIRM_GOODIE_BUY, "OK", "CANCEL");
						}
						else if(!SCUserDetailsManager.Instance.HasMadeInApp())
						{
							SCUtilities.ShowAlertDialogForStringOKCancel("GODY_PUR_HDR", CLocalizationManager.Instance().GetLocalizedStringForKey("GODY_PUR_DESC"),SCTags.INAPP_CONFIRM_GOODIE_BUY, "OK", "CANCEL");
						}
						else
						{
							BuyGoodies();
						}
				}
					break;
                case SCInAppTabNames.eSCInAppTabChefHats:
                {
                        // Same confirmation rule as for goodies, with the chef-hat alert tag so
                        // that BuyChefHatsPack can finish it using the stored index.
                        if(!SCGameVariablesConfigManager.Instance().GetHideInAppGoodyPurchaseAlert())
                        {
							SCUtilities.ShowAlertDialogForStringOKCancel("CHF_HATS_PUR_HDR", CLocalizationManager.Instance().GetLocalizedStringForKey("CHF_HATS_PUR_DESC"),SCTags.INAPP_CONFIRM_CHEF_HAT_BUY, "OK", "CANCEL");
                        }
                        else if(!SCUserDetailsManager.Instance.HasMadeInApp())
                        {
							SCUtilities.ShowAlertDialogForStringOKCancel("GODY_PUR_HDR", CLocalizationManager.Instance().GetLocalizedStringForKey("CHF_HATS_PUR_DESC"),SCTags.INAPP_CONFIRM_CHEF_HAT_BUY, "OK", "CANCEL");
                        }
                        else
                        {
                            BuyChefHats();
                        }        
                }
                    break;
				case SCInAppTabNames.eSCInAppTabStarterPack:
				{
						if (!iAPManager.IsPurchasing()) {
								List<string> availablePackIds = SCInAppOfferConfigManager.Instance.GetAvailablePackIds ();
								SCOfferStore offer = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID (availablePackIds [(int)mTappedPackIndex]);
								if (offer != null) {
									string productID = offer.GetOfferStoreID ();
									string productName = iAPManager.GetProductPackName (productID);
                                    SCEventManager.Instance.SendInAppStorePackTappedEvent(2, productName);

									iAPManager.BuyProductWithId (productID, 3);
									ShowAvailablePacks ();
								}
						}
				}
					break;	
				case SCInAppTabNames.eSCInAppTabComboOfferPack:
				{
					if (!iAPManager.IsPurchasing())
					{
						// An empty product id means there is no combo offer to buy, and nothing
						// happens. The offer is marked as purchasing before the purchase starts.
						SCUserOfferStore comboOfferPack = SCUserDetailsManager.Instance.GetComboOfferPack();
						string productID = comboOfferPack.GetOfferStoreID();
						if (productID.Length > 0)
						{
							comboOfferPack.SetPurchasing(true);
							iAPManager.BuyProductWithId(productID, 8);

							ShowAvailablePacks();
						}
					}
				}
					break;						
				default:
					break;
				}
			}
			else if(ctrlTagId == SCTags.IN_APP_INSTANT_SPEEDUP_BTN)
			{
					// The instant-speedup button always acts on goodie slot 0. If that pack gives
					// zero goodies at the user's level, BuyGoodies goes on to
					// UpgradeGoodiesMaxCount.
					mTappedPackIndex = 0;
					SCAudioManager.SC_PLAY_SFX("tap");
					BuyGoodies();
			}
		}

		/// <summary>
		/// Public entry to the goodie purchase that uses mTappedPackIndex as last set by
		/// RequestToBuyPack.
		/// </summary>
		public void BuyGoodyPack()
		{
			BuyGoodies();
		}

        /// <summary>
        /// Public entry to the chef-hat purchase that uses mTappedPackIndex as last set by
        /// RequestToBuyPack.
        /// </summary>
        public void BuyChefHatsPack()
        {
            BuyChefHats();
        }
		
		/// <summary>
		/// Plays the collection animation for the stored goodie count, then clears it, so a second
		/// call animates 0.
		/// </summary>
		public void ShowGoodyPurchaseAnimation()
		{
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			userInterfaceScene.ShowGoodiesCollectionAnimation(mGoodyPackValue);
			mGoodyPackValue = 0;
		}

        /// <summary>
        /// Plays the chef-hat animation from the stored rectangle, id and count, then resets all
        /// three.
        /// </summary>
        public void ShowChefHatsPurchaseAnimation()
        {
            SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            userInterfaceScene.ShowChefHatsCollectionAnimation(mChefHatsAnimRect, mChefHatsId, mChefHatsValue);
            mChefHatsId = 0;
            mChefHatsValue = 0;
            mChefHatsAnimRect = CGeometry.CRectZero;
        }

		/// <summary>
		/// Buys the goodie pack at mTappedPackIndex with in-game cash. A pack that gives goodies at
		/// the user's level grants them when cash is enough, and switches to the cash tab
		/// otherwise. A pack that gives zero goodies at this level becomes a max-limit upgrade
		/// instead.
		/// </summary>
		private void BuyGoodies()
		{
			List<string> availablePackIds = SCGoodieStoreConfigManager.Instance.GetAvailablePackIds ();
			SCGoodieStore goodieStore = SCGoodieStoreConfigManager.Instance.GetGoodieStoreDetailsForID (availablePackIds[(int)mTappedPackIndex]);

            if (goodieStore != null) {
                uint userLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                uint goodieCnt = (uint)goodieStore.GetGoodieCount (userLevel);

                if (goodieCnt > 0) {
                    uint discount = (uint)goodieStore.GetGoodieDiscount ();
                    // Applies the discount and truncates: 50 goodies at 20% give 60, and 45 at 15%
                    // give 51.75, stored as 51.
                    uint finalGoodieCnt = (uint)(goodieCnt * (1.0 + discount / 100.0));
                    if (SCUserDetailsManager.Instance.GetCashCount () >= goodieStore.GetGoodieCost ()) {
                      // Sent before any counts change, so the event records the goodie and cash
                      // totals from before the purchase.
                      SCEventManager.Instance.SendIndividualInAppEvents (3, ((int)mTappedPackIndex) + 1, SCUserDetailsManager.Instance.GetGoodiesCount (), SCUserDetailsManager.Instance.GetCashCount ());

                        // The count is formatted into "N Goodies", then placed into the localized
                        // ADDING_TO_PROFILE template.
                        string message = CUtilities.CStringWithFormat("%d Goodies",finalGoodieCnt);
						string message1 = CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE");
						message = CUtilities.CStringWithFormat(message1,message);
						SCUtilities.ShowAlertDialogForString("PURCHASE_SUCCESSFUL",message,SCTags.INAPP_GODY_PURCHASE_SUCCESS,"OK",string.Empty);

                        SCUserDetailsManager.Instance.AddToPurchasedGoodies ((int)finalGoodieCnt);
                        SCUserDetailsManager.Instance.SpendCash((int)goodieStore.GetGoodieCost(), true);

						// Saved for ShowGoodyPurchaseAnimation, which runs separately and resets
						// it.
						mGoodyPackValue = (int)finalGoodieCnt;

						SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
						// The user state is saved after the goodies are added and the cash spent,
						// so both changes are stored together.
						SCUserStateManager.Instance.SaveUserStateForPlayer(false,false);

                        string productID = goodieStore.GetGoodieStoreID();
                        SCEventManager.Instance.SendVirtualItemPurchaseEvent(productID, SCEventNames.VIRTUAL_CURRENCY_CASH, (int)goodieStore.GetGoodieCost(), 1);
                        SCEventManager.Instance.SendSimplePurchaseEvent((int)SCEventNames.IAP_PURCHASE_TYPE.GODIES, productID, -1);
                        SCEventManager.Instance.SendCashSinksByLevelEvent((int)SCEventNames.CASH_SINK_REASON.BOUGHT_GOODIES, (int)goodieStore.GetGoodieCost());
					}
					else {
						SelectTab(SCInAppTabNames.eSCInAppTabCash);
					}
				}
				else {
                    UpgradeGoodiesMaxCount();
				}
			}
		}

        /// <summary>
        /// Buys the chef-hat pack at mTappedPackIndex with in-game cash. It follows the same
        /// pattern as BuyGoodies but also records the animation start point; a zero count does
        /// nothing.
        /// </summary>
        public void BuyChefHats()
        {
            List<string> availablePackIds = SCChefHatsStoreConfigManager.Instance.GetAvailablePackIds();
            SCChefHatsStore chefHatsStore = SCChefHatsStoreConfigManager.Instance.GetChefHatsStoreDetailsForID(availablePackIds[(int)mTappedPackIndex]);

            if (chefHatsStore != null)
            {
                uint chefHatCnt = chefHatsStore.GetChefHatsCount();

                if (chefHatCnt > 0)
                {
                    uint discount = chefHatsStore.GetChefHatsDiscount();
                    // Same truncating discount as goodies: 10 hats at 25% give 12 (12.5
                    // truncated).
                    uint finalChefHatCnt = (uint)(chefHatCnt * (1.0 + discount / 100.0));
                    if (SCUserDetailsManager.Instance.GetCashCount() >= chefHatsStore.GetChefHatsCost()) {
                        // Also sent before the hats are added and the cash spent, recording the
                        // user's prior count for this hat id.
                        SCEventManager.Instance.SendIndividualInAppEvents ((int)IAP_PRODUCTS.CHEF_HATS, ((int)mTappedPackIndex) + 1, SCUserDetailsManager.Instance.GetChefHats (chefHatsStore.GetChefHatsID()), SCUserDetailsManager.Instance.GetCashCount ());
						string message = CLocalizationManager.Instance().GetLocalizedStringForKey("ADDING_TO_PROFILE");
                        SCChefHatsInfo chefHatInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId(chefHatsStore.GetChefHatsID());
                        string chefHatDescription = CUtilities.CStringWithFormat("%d %s", finalChefHatCnt, CLocalizationManager.Instance().GetLocalizedStringForKey(chefHatInfo.GetNameKey()));
                        message = CUtilities.CStringWithFormat(message, chefHatDescription);
						SCUtilities.ShowAlertDialogForString("PURCHASE_SUCCESSFUL",message,SCTags.INAPP_CHEF_PURCHASE_SUCCESS,"OK",string.Empty);

						SCUserDetailsManager.Instance.AddChefHats(chefHatsStore.GetChefHatsID(), (int)finalChefHatCnt);
                        SCEventManager.Instance.SendChefHatSourceEvent((int)SCEventNames.CHEF_HAT_SOURCE.BOUGHT, (int)finalChefHatCnt, chefHatsStore.GetChefHatsID());
                        SCUserDetailsManager.Instance.SpendCash(chefHatsStore.GetChefHatsCost(), true);

                        mChefHatsId = chefHatsStore.GetChefHatsID();
                        mChefHatsValue = (int)finalChefHatCnt;

                        // Determine where the chef hat view will animate from.
                        CControlElement ctrlElementInst = renderElement.ChildWithTag<CControlElement>(SCTags.IN_APP_PACK_ONE + (int)mTappedPackIndex, true);
                        if (ctrlElementInst != null)
                        {
                            CRenderElement chefHatPackBtn = ctrlElementInst.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_IMG);
                            if (chefHatPackBtn != null)
                            {
                                mChefHatsAnimRect = SCUserInterfaceManager.Instance().GetUIRect(chefHatPackBtn.GetTouchRect());
                            }
                        }

                        SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
                        SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);

                        string productID = chefHatsStore.GetChefHatsStoreID();
                        SCEventManager.Instance.SendVirtualItemPurchaseEvent(productID, SCEventNames.VIRTUAL_CURRENCY_CASH, chefHatsStore.GetChefHatsCost(), 1);
                        SCEventManager.Instance.SendSimplePurchaseEvent((int)SCEventNames.IAP_PURCHASE_TYPE.CHEF_HATS, productID, -1);
                        SCEventManager.Instance.SendCashSinksByLevelEvent((int)SCEventNames.CASH_SINK_REASON.BOUGHT_CHEF_HATS, chefHatsStore.GetChefHatsCost());
                    }
                    else {
                        SelectTab(SCInAppTabNames.eSCInAppTabCash);
                    }
                }
            }
        }

		/// <summary>
		/// Sets the Facebook-friend hint's visibility: shown only on the goodies tab, once the user
		/// has reached the level that ends limit upgrades and has not yet used the friend-based
		/// raise.
		/// </summary>
		private void CheckForFBFriendAddText()
		{
			CRenderElement facebookFrdCount = renderElement.ChildWithTag(SCTags.IN_APP_FB_FRIEND_ADD,false);
			if (facebookFrdCount!=null)
			{
				if (mPreviousTab == SCInAppTabNames.eSCInAppTabTrade)
				{
					int blockLevel = (int)SCGameVariablesConfigManager.Instance().GetLastGoodiesMaxLimitLevel();
					int userLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					if (userLevel>=blockLevel && !SCUserDetailsManager.Instance.CanUseFBFriendAddGodyMaxLimit())
					{
						facebookFrdCount.SetIsVisible(true);
					}
					else
					{
						facebookFrdCount.SetIsVisible(false);
					}
				}
				else
				{
					facebookFrdCount.SetIsVisible(false);
				}
			}
		}

		/// <summary>
		/// Builds the combo offer panel once: it loads the special_combo_pack schema into its
		/// holder and hides it, pauses the glow animation, and fills the labels from the combo
		/// offer's counts, prices and discount. It then starts the sparkle chain and hooks the buy
		/// button. CheckAndShowComboOfferPackPanel later decides whether the panel is visible.
		/// </summary>
		private void LoadComboOfferPackPanel()
		{
			SCUserInterfaceScene userInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

			SCUserOfferStore comboOfferPack = SCUserDetailsManager.Instance.GetComboOfferPack();

			CRenderElement parentHolder = renderElement.ChildWithTag(SCTags.COMBO_OFFER_PARENT_HOLDER);
			if (parentHolder != null)
			{
				CRenderElement btnPack = null;
				CTextImageElement textImageElement = null;
				CControlElement btnClick = null;

				parentHolder.ClearGraphics();
				parentHolder.SetColor(SCDefaults.SC_CLEAR_COLOR);
				SCSchemaManager.Instance.LoadSceneSchemaForElement(parentHolder,SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene,"main_ui/special_combo_pack",true);
				parentHolder.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);

				parentHolder.SetIsVisible(false);

				btnPack = parentHolder.ChildWithTag(SCTags.COMBO_OFFER_PCKG_OUTER_GLOW);

				//load the animation
				CAnimatorHelper animatorElement = SCSchemaManager.Instance.LoadAnimationForElement(btnPack,userInterface.renderScene,"ui/star_glow_anim",string.Empty,"assets/images/ui_graphics/level_up",true);
				animatorElement.AlwaysPlay = true;
				// The glow animation is loaded with AlwaysPlay but paused straight away, so it is
				// ready without playing yet.
				btnPack.PauseAnimations();

				//set the content for buy now panel
				textImageElement = parentHolder.ChildWithTag<CTextImageElement>(SCTags.COMBO_OFFER_LABEL_SUB_HD,true);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "off_pack_sub_hd");

				textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("COMBO_OFFER_PACK_SUB_HD"));

				textImageElement = parentHolder.ChildWithTag<CTextImageElement>(SCTags.COMBO_OFFER_LABEL_CASH,true);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "off_pack_pack");

				// Counts are joined with localized unit words, e.g. 500 cash gives "500 " followed
				// by the CASH text.
				textImageElement.SetText((comboOfferPack.GetOfferCashCount() +" "+ CLocalizationManager.Instance().GetLocalizedStringForKey("CASH")));

				textImageElement = parentHolder.ChildWithTag<CTextImageElement>(SCTags.COMBO_OFFER_LABEL_COINS,true);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "off_pack_pack");

				textImageElement.SetText((comboOfferPack.GetOfferCoinsCount() + " " + CLocalizationManager.Instance().GetLocalizedStringForKey("COINS")));
				
				textImageElement = parentHolder.ChildWithTag<CTextImageElement>(SCTags.COMBO_OFFER_LABEL_GOODIES,true);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "off_pack_pack");

				textImageElement.SetText((comboOfferPack.GetOfferGoodiesCount() + " " + CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES_HEAD")));

				textImageElement = parentHolder.ChildWithTag<CTextImageElement>(SCTags.COMBO_OFFER_ORIGINAL_COST_LABEL,true);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "off_pack_actual");

				textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ORIGINAL_PRICE"));
				
				textImageElement = parentHolder.ChildWithTag<CTextImageElement>(SCTags.COMBO_OFFER_ORIGINAL_COST,true);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "off_pack_actual_value");

				// These are the offer's own cost strings; UpdateComboOfferPackPanel replaces them
				// with store-localized prices when a complete pack id exists.
				textImageElement.SetText(comboOfferPack.GetOfferOriginalCostString());

				textImageElement = parentHolder.ChildWithTag<CTextImageElement>(SCTags.COMBO_OFFER_UPDATED_COST_LABEL,true);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "off_pack_offer");

				textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("OFFER_PRICE"));
				
				textImageElement = parentHolder.ChildWithTag<CTextImageElement>(SCTags.COMBO_OFFER_UPDATED_COST,true);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "off_pack_offer_value");

				textImageElement.SetText(comboOfferPack.GetOfferCostString());

				textImageElement = parentHolder.ChildWithTag<CTextImageElement>(SCTags.COMBO_OFFER_BTN_LABEL,true);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "off_pack_buy");

				textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("BUY"));

				textImageElement = parentHolder.ChildWithTag<CTextImageElement>(SCTags.COMBO_OFFER_DISCOUNT_VALUE,true);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "off_pack_dis");

				textImageElement.SetText((comboOfferPack.GetOfferPackDiscount() + "%"));

				textImageElement = parentHolder.ChildWithTag<CTextImageElement>(SCTags.COMBO_OFFER_DISCOUNT_LABEL,true);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "off_pack_off");

				textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("OFF"));

				//the sparkle animation
				UpdateComboOfferPackSparkleAnimation(null);

				// Assumes the seven sparkle tags are consecutive from FX_1 to FX_7.
				for (int i = SCTags.COMBO_OFFER_PCKG_SPARKLE_FX_1; i <= SCTags.COMBO_OFFER_PCKG_SPARKLE_FX_7; i++)
				{
					btnPack = parentHolder.ChildWithTag(i);
					btnPack.PauseAnimations();
					btnPack.SetIsVisible(false);		
				}

				//finally setup a click
				btnClick = parentHolder.ChildWithTag<CControlElement>(SCTags.COMBO_OFFER_PCKG_BTN_CLICK,true);
				// The combo buy button leads to RequestToBuyPack, whose combo case reads the offer
				// from SCUserDetailsManager, not from the tapped control.
				btnClick.AddTarget(this.RequestToBuyPack,Neuron.CTouchEventType.CTouchEnd);
			}
		}

		/// <summary>
		/// Plays a one-shot sparkle on a randomly chosen child and registers itself as the
		/// completion callback. When called back, it hides the element that just finished and picks
		/// another, so sparkles keep chaining as long as the holder exists.
		/// </summary>
		private void UpdateComboOfferPackSparkleAnimation(System.Object inObject)
		{
			CRenderElement parentHolder = renderElement.ChildWithTag(SCTags.COMBO_OFFER_PARENT_HOLDER, false);

			if (parentHolder != null)
			{

				if (inObject != null)
				{
					CRenderElement baseObject = (CRenderElement)inObject;

					baseObject.SetIsVisible(false);
				}


				// Random.Range over floats, cast to int, gives an offset from FX_1; a lookup that
				// returns null just skips this round and ends the chain.
				CRenderElement fxToPlay = parentHolder.ChildWithTag(SCTags.COMBO_OFFER_PCKG_SPARKLE_FX_1  + (int)UnityEngine.Random.Range(0f, 7f));

				if (fxToPlay != null)
				{
					fxToPlay.ClearGraphics();

					CAnimatorHelper animatorElement = SCSchemaManager.Instance.LoadAnimationForElement(fxToPlay, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, this.UpdateComboOfferPackSparkleAnimation);

					animatorElement.AlwaysPlay = true;
				}
			}
		}

		/// <summary>
		/// Refreshes the combo panel's two prices and the buy button's active state. Called from
		/// CheckAndShowComboOfferPackPanel only while the combo tab is showing an available offer.
		/// </summary>
		private void UpdateComboOfferPackPanel()
		{
			SCUserOfferStore comboOfferPack = SCUserDetailsManager.Instance.GetComboOfferPack();

			CRenderElement parentHolder = renderElement.ChildWithTag(SCTags.COMBO_OFFER_PARENT_HOLDER, false);

			//pull some value down that we are going to need regardless
			string offerStoreId = SCInappPurchaseManager.Instance.GetCompletePackId(comboOfferPack.GetOfferStoreID());
			string originalCostString = comboOfferPack.GetOfferOriginalCostString();
			string offerCostString = comboOfferPack.GetOfferCostString();

			CTextImageElement textImageElement = null;
			CControlElement btnClick = null;

			//original cost
			textImageElement = parentHolder.ChildWithTag<CTextImageElement>(SCTags.COMBO_OFFER_ORIGINAL_COST,true);

			//if we have an Offer store Id then use that for Original Cost
			if (offerStoreId != null)
			{
				// Prefers the store-localized price. An empty string falls back to the offer's
				// configured cost, which has no currency symbol.
				string localizedPriceString = SCInappPurchaseManager.Instance.GetProductCostString(offerStoreId);
				int offerPackDiscount = (int)comboOfferPack.GetOfferPackDiscount();

				//in case we don't have a local price string just use the server value instead
				if (localizedPriceString.Length == 0)
				{
					localizedPriceString = comboOfferPack.GetOfferCost().ToString();
				}

				//parse out the double value, calculate the original price
				double valFromLocalizedString = SCUtilities.GetDoubleValueFromCurrency(localizedPriceString);
				string currencyString = SCUtilities.GetCurrencyStringFromCurrency(localizedPriceString);
				// Works the original price back from the discount: 4.99 at 50% off gives 4.99 *
				// 100 / 50 = 9.98, printed as the currency prefix plus "9.98".
				double originalValueCalculation = valFromLocalizedString*100.0/((100.0-offerPackDiscount)*1.0);
				string discountedCurrencyString = string.Format("{0}{1:0.00}", currencyString, originalValueCalculation);

				offerCostString = localizedPriceString;
				originalCostString = discountedCurrencyString;
			}
			
			//finally assign that string
			if (textImageElement.GetText() != originalCostString)
			{
				textImageElement.SetText(originalCostString);
			}
			
			//updated cost
			textImageElement = parentHolder.ChildWithTag<CTextImageElement>(SCTags.COMBO_OFFER_UPDATED_COST, true);

			//finally assign that string
			if (textImageElement.GetText() != offerCostString)
			{
				textImageElement.SetText(offerCostString);
			}

			//control
			btnClick = parentHolder.ChildWithTag<CControlElement>(SCTags.COMBO_OFFER_PCKG_BTN_CLICK, true);

			// The buy button follows the same tap flag as the other store-priced buttons.
			btnClick.SetIsActive(mShouldTakeTap);
		}

		/// <summary>
		/// Decides what the combo area shows. On the combo tab with an offer available, it marks
		/// the offer as shown and shows the refreshed panel. On the combo tab with no offer, it
		/// shows the "no combo packs" text. On any other tab everything is hidden.
		/// </summary>
		private void CheckAndShowComboOfferPackPanel()
		{
			SCUserOfferStore comboOfferPack = SCUserDetailsManager.Instance.GetComboOfferPack();

			//get our parent holder, description, and info panel
			CRenderElement parentHolder = renderElement.ChildWithTag(SCTags.COMBO_OFFER_PARENT_HOLDER, false);
			CTextImageElement description = renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_ALT_TEXT, false);
			CRenderElement offerPackInfo = renderElement.ChildWithTag(SCTags.COMBO_OFFER_PACK_INFO, false);

			// if we are on the combo pack tab, show it if its available
			if (mPreviousTab == SCInAppTabNames.eSCInAppTabComboOfferPack)
			{
				if (SCOfferManager.Instance.IsComboOfferPackAvailable())
				{
					//mark it as shown if it hasn't been shown before
					if (!comboOfferPack.HasShown())
					{
						comboOfferPack.SetShown(true);
					}

					//show it and update it
					parentHolder.SetIsVisible(true);
					description.renderElement.SetIsVisible(false);
					UpdateComboOfferPackPanel();
				}
				else
				{
					//hide it, and set the alt text
					parentHolder.SetIsVisible(false);
					offerPackInfo.SetIsVisible(false);
					description.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NO_CMB_OFR_PACKS"));
					description.renderElement.SetIsVisible(true);
				}
			}
			else
			{
				//hide it
				parentHolder.SetIsVisible(false);
				offerPackInfo.SetIsVisible(false);
				description.renderElement.SetIsVisible(false);
			}
		}

		/// <summary>
		/// Called by the purchase manager through the selector registered in Awake; it regenerates
		/// the personal offer pack before redrawing.
		/// </summary>
		private void RefreshItems()
		{
			SCOfferManager.Instance.CheckAndGeneratePersonalOfferPack();
			ShowAvailablePacks(); 
		}

		/// <summary>
		/// Redraws the store for the current tab. It first updates mShouldTakeTap and hides the
		/// list, combo panel, container and alt text. It then sets the header, and either shows the
		/// starter-offer list or fills each fixed slot from that tab's config. Slots without a
		/// valid pack are hidden.
		/// </summary>
		private void ShowAvailablePacks()
		{
			SCInappPurchaseManager iAPManager = SCInappPurchaseManager.Instance;
			FetchAllInAppPacks();

			bool  isOfferList = false;
			ShowOfferListElement(false);

			CRenderElement comboOfferHolder = renderElement.ChildWithTag(SCTags.COMBO_OFFER_PARENT_HOLDER);
			if (comboOfferHolder != null)
			{
				comboOfferHolder.SetIsVisible(false);
			}

			CRenderElement containerHolder = renderElement.ChildWithTag(SCTags.IN_APP_PACK_CONTAINER_HOLDER);
			containerHolder.SetIsVisible(false);

			CTextImageElement altTextElement = renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_ALT_TEXT);

			altTextElement.renderElement.SetIsVisible(false);

			CTextImageElement header = renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PACK_TEXT,true);
			switch(mPreviousTab)
			{
			case SCInAppTabNames.eSCInAppTabCash:
			{
				header.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CASH_PACKS"));
			}
				break;	
			case SCInAppTabNames.eSCInAppTabCoins:
			{
				header.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("COIN_PACKS"));	
				break;
			}
			case SCInAppTabNames.eSCInAppTabTrade:
			{
				header.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES_PACKS"));	
			}
				break;
            case SCInAppTabNames.eSCInAppTabChefHats:
            {
                header.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CHF_HATS_PACKS"));
            }
                break;
			case SCInAppTabNames.eSCInAppTabStarterPack:
			{
					isOfferList = true;
					// The starter tab swaps the fixed slots for the list and reloads it, so the
					// list asks the delegate methods for rows and items again.
					ShowOfferListElement(true);

					//reload inapp pack list view
					CListElement _listElementPackList = renderElement.ChildWithTag<CListElement>(SCTags.IN_APP_OFFER_LIST_ELEMENT,true);
					_listElementPackList.ReloadData(false);

					header.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STARTER_PACKS"));	
			}
				break;	
			case SCInAppTabNames.eSCInAppTabComboOfferPack:
			{
				header.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("COMBO_PACKS"));
				CheckAndShowComboOfferPackPanel();
			}
				break;	
			default:
				break;
			}

			// Only non-list tabs fill the fixed slots. A slot is valid when its index is within
			// the tab's available id list and the details lookup finds the pack.
			if(!isOfferList)
			{
				//For each pack : get the pack ID from iAPManager
				for(int i=0;i<SCBasicInAppConfigs.PACK_COUNT;i++)
				{
					string imageName = string.Empty;
					string amtText = string.Empty;
					string descText = string.Empty;
					uint discount;
					string costText = string.Empty;
					string productNameText = string.Empty;

					bool packIsValid = false;
					int chefHatsId = 0;
					switch(mPreviousTab)
					{
					case SCInAppTabNames.eSCInAppTabCash:
					{
							List<string> availablePackIds = SCCashStoreConfigManager.Instance.GetAvailablePackIds ();
							SCCashStore cash = null;
							if(i < availablePackIds.Count)
							{
								cash = SCCashStoreConfigManager.Instance.GetCashStoreDetailsForID(availablePackIds[i]);
							}
							if(cash != null)
							{
								packIsValid = true;
								string productID = cash.GetCashStoreID ();
								// Store-localized price first; if it is empty, "$" plus the
								// configured cost.
								costText = iAPManager.GetProductCostString (productID);
								if (costText.Length == 0) {
									costText =  "$" + cash.GetCashCost().ToString().Trim();
								}
								productNameText = iAPManager.GetProductPackName (productID);
								imageName = cash.GetCashPackImage();
								discount = (uint)cash.GetCashPackDiscount();
								uint userLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
								// The shown amount is the level-based count times the discount
								// factor, printed as a double: 1000 cash at 10% shows "1100"
								// followed by the localized unit.
								amtText = (cash.GetCashCount (userLevel) * (1.0 + discount / 100.0))+" "+CLocalizationManager.Instance().GetLocalizedStringForKey("INAPP_CASH");
								descText = CUtilities.CStringWithFormat("% %0.2f", cash.GetCashCost());
							}
					}
						break;	
					case SCInAppTabNames.eSCInAppTabCoins:
					{
							List<string> availablePackIds = SCCoinStoreConfigManager.Instance.GetAvailablePackIds ();

							SCCoinStore coin = null;
							if(i < availablePackIds.Count)
							{
								coin = SCCoinStoreConfigManager.Instance.GetCoinStoreDetailsForID(availablePackIds[i]);
							}
							if (coin != null) {
							packIsValid = true;
								string productID = coin.GetCoinStoreID ();
								costText = iAPManager.GetProductCostString (productID);
								if (costText.Length == 0) {
									costText =  "$" + coin.GetCoinCost().ToString().Trim();
								}
								productNameText = iAPManager.GetProductPackName (productID);
								imageName = coin.GetCoinPackImage ();
								discount = coin.GetDiscountPercent ();
								uint userLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
								amtText = (coin.GetCoinCount (userLevel) * (1.0 + discount / 100.0))+" "+CLocalizationManager.Instance().GetLocalizedStringForKey("INAPP_COINS");
								descText = CUtilities.CStringWithFormat("$ %0.2f",coin.GetCoinCost());
							}
					}
						break;
					case SCInAppTabNames.eSCInAppTabTrade:
					{
							List<string> availablePackIds = SCGoodieStoreConfigManager.Instance.GetAvailablePackIds ();
							SCGoodieStore goody = null;
							if(i < availablePackIds.Count)
							{
								goody = SCGoodieStoreConfigManager.Instance.GetGoodieStoreDetailsForID(availablePackIds[i]);
							}
							if(goody != null)
							{
								packIsValid = true;

                                // Goodie slot 0 is the friend-request box. Its name has no
                                // "goodies" suffix, its cost reads "Ask", and it shows "Ask
                                // friends" when it gives zero goodies at the user's level. Other
                                // goodie slots show their whole-number cash cost.
                                if(i == 0)
                                {
                                    productNameText = CLocalizationManager.Instance().GetLocalizedStringForKey (goody.GetGoodieBoxName());
                                }
                                else
                                {
                                    productNameText = CLocalizationManager.Instance().GetLocalizedStringForKey (goody.GetGoodieBoxName()) + " " + CLocalizationManager.Instance().GetLocalizedStringForKey("INAPP_GOODIES");
                                }
								imageName = goody.GetGoodiePackImage ();
								discount = (uint)goody.GetGoodieDiscount ();
								amtText = "Ask friends";

								uint userLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
								
								uint goodieCnt =(uint)goody.GetGoodieCount (userLevel);
								if (goodieCnt > 0) {
									amtText = (goodieCnt * (1.0 + discount / 100.0))+" "+CLocalizationManager.Instance().GetLocalizedStringForKey("INAPP_GOODIES");
								}
								float goodieCost = goody.GetGoodieCost();
								costText = "Ask";
								if(i!=0)
								{
									descText = CUtilities.CStringWithFormat("%d",(uint)goodieCost);
									costText = descText;
								}
							}
					}
						break;	
                    case SCInAppTabNames.eSCInAppTabChefHats:
                    {
                            List<string> availablePackIds = SCChefHatsStoreConfigManager.Instance.GetAvailablePackIds();
                            SCChefHatsStore chefHats = null;
                            if (i < availablePackIds.Count)
                            {
                                chefHats = SCChefHatsStoreConfigManager.Instance.GetChefHatsStoreDetailsForID(availablePackIds[i]);
                            }
                            if (chefHats != null)
                            {
                                packIsValid = true;
                                productNameText = string.Empty;
                                imageName = chefHats.GetChefHatsPackImage();
                                discount = chefHats.GetChefHatsDiscount();
                                uint chefHatCnt = chefHats.GetChefHatsCount();
                                if (chefHatCnt > 0)
                                {
                                    // When the count is zero, amtText keeps its empty default, so
                                    // the reward text is blank.
                                    amtText = chefHatCnt * (1.0 + discount / 100.0) + " " + CLocalizationManager.Instance().GetLocalizedStringForKey("INAPP_CHF_HATS");
                                }
                                float chefHatsCost = chefHats.GetChefHatsCost();
                                descText = CUtilities.CStringWithFormat("%d", (uint)chefHatsCost);
                                costText = descText;
                                // The hat id decides the slot background below: id 1 gets the
                                // standard graphics and every other id the premium ones.
                                chefHatsId = chefHats.GetChefHatsID();
                            }
                    }
                        break;
					case SCInAppTabNames.eSCInAppTabStarterPack:
					{
							List<string> availablePackIds = SCInAppOfferConfigManager.Instance.GetAvailablePackIds ();
							SCOfferStore offer = null;
							if(i < availablePackIds.Count)
							{
								offer = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(availablePackIds[i]);
							}
							if(offer != null)
							{
								packIsValid = true;
								string productID = offer.GetOfferStoreID ();
								costText = iAPManager.GetProductCostString (productID);
								if (costText.Length == 0) {
									costText =  "$" + offer.GetOfferCost().ToString().Trim();
								}
								productNameText = iAPManager.GetProductPackName (productID);
								imageName = offer.GetOfferPackImage();
							}
					}
						break;	
					default:
						break;
					}

					CControlElement pack = renderElement.ChildWithTag<CControlElement>(SCTags.IN_APP_PACK_ONE + i, true);

					if(packIsValid)
					{							
						CTextImageElement _textPackName = pack.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_NAME,true);
						_textPackName.SetText(productNameText);
							
						// set up pack img
						CRenderElement _packImg = pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_IMG);
						_packImg.ClearGraphics();
						// Graphic arrays passed here end with a null entry.
						_packImg.SetGraphics(SCUtilities.GetStringArray(new string[] {imageName,null}));

						CTextImageElement _desText = pack.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_REWARD,true);
						_desText.SetText(amtText);
						
						//set up cost
						CRenderElement _packBtnBg = pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_BTN_BG);
						_packBtnBg.SetGraphics(SCUtilities.GetStringArray(new string[] {"assets/images/ui_graphics/in_app_scene/currency_display_n.png","assets/images/ui_graphics/in_app_scene/currency_display_p.png",null}));

						// Frames go back to their design values on every redraw, so the chef-hat
						// repositioning below does not build up when tabs are switched.
						_textPackName.renderElement.SetFrame(_textPackName.renderElement.GetOriginalFrame(),false);
						_packImg.SetFrame(_packImg.GetOriginalFrame(),false);
						_desText.renderElement.SetFrame(_desText.renderElement.GetOriginalFrame(),false);

						if (mPreviousTab == SCInAppTabNames.eSCInAppTabTrade)
						{
							CControlElement ctrlEle = pack.renderElement.ChildWithTag<CControlElement>(SCTags.IN_APP_PCKG_BTN_CLICK,true);
							if (ctrlEle != null)
							{
								ctrlEle.SetIsActive(true);
							}
							else
							{
								pack.SetIsActive(true);
							}
							
							CTextImageElement _textPackCost = pack.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_MONEY,true);
							_textPackCost.renderElement.SetIsVisible(true);
							_textPackCost.SetText(costText);

							pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_Cost).SetIsVisible(false);

							// Goodie slots other than 0 are cash-priced and show the instant
							// graphic. Slot 0 instead shows the limit-upgrade speedup panel and
							// the recommended graphic, with its text refreshed by
							// RefreshGoodiesCount.
							if (i!=0)
							{
								pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_GFX_INSTANT,false).SetIsVisible(true);
								
								CRenderElement instantCashPurchase = pack.renderElement.ChildWithTag(SCTags.IN_APP_INSTANT_SPEEDUP);
								if (instantCashPurchase != null) {
										instantCashPurchase.SetIsVisible(false);
								}
								
								pack.renderElement.ChildWithTag(SCTags.IN_APP_TXT_ASK_FRIEND).SetIsVisible(false);
								pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_RECOMM).SetIsVisible(false);
							}
							else
							{
								// In slot 0, a layout with a dedicated button hides that button,
								// the instant graphic and the money text, and leaves the speedup
								// panel as the only buy control.
								if (pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_BTN_CLICK) != null)
								{
										pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_BTN_CLICK).SetIsVisible(false);
										pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_GFX_INSTANT,false).SetIsVisible(false);
										_textPackCost.renderElement.SetIsVisible(false);
								}
								else
								{
										pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_GFX_INSTANT,false).SetIsVisible(true);
										_textPackCost.renderElement.SetIsVisible(true);
								}


								CRenderElement instantCashPurchase = pack.renderElement.ChildWithTag(SCTags.IN_APP_INSTANT_SPEEDUP);
								if (instantCashPurchase != null) {
										instantCashPurchase.SetIsVisible(true);
								}

								pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_REWARD).SetIsVisible(false);
								pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_BTN_BG).SetIsVisible(false);
								pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_RECOMM).SetIsVisible(true);
								RefreshGoodiesCount();
							}
						}
                        else if (mPreviousTab == SCInAppTabNames.eSCInAppTabChefHats)
                        {
                            CControlElement ctrlEle = pack.renderElement.ChildWithTag<CControlElement>(SCTags.IN_APP_PCKG_BTN_CLICK, true);
                            if (ctrlEle != null)
                            {
                                ctrlEle.SetIsActive(true);
                                ctrlEle.renderElement.SetIsVisible(true);
                            }
                            else
                            {
                                pack.SetIsActive(true);
                            }

                            CTextImageElement _textPackCost = pack.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_MONEY, true);
                            _textPackCost.renderElement.SetIsVisible(true);
                            _textPackCost.SetText(costText);

                            pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_Cost).SetIsVisible(false);

                            pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_GFX_INSTANT, false).SetIsVisible(true);

                            CRenderElement instantCashPurchase = pack.renderElement.ChildWithTag(SCTags.IN_APP_INSTANT_SPEEDUP);
                            if (instantCashPurchase != null)
                            {
                                instantCashPurchase.SetIsVisible(false);
                            }

                            pack.renderElement.ChildWithTag(SCTags.IN_APP_TXT_ASK_FRIEND).SetIsVisible(false);
                            pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_REWARD).SetIsVisible(true);

                            CRenderElement packBtnBg = pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_BTN_BG);
                            packBtnBg.SetIsVisible(true);
                            if (chefHatsId == 1)
                            {
                                packBtnBg.SetGraphics(SCUtilities.GetStringArray(new string[] {"assets/images/ui_graphics/in_app_scene/chef_hat_standard_display_n.png","assets/images/ui_graphics/in_app_scene/chef_hat_standard_display_p.png",null}));
                            }
                            else
                            {
                                packBtnBg.SetGraphics(SCUtilities.GetStringArray(new string[] {"assets/images/ui_graphics/in_app_scene/chef_hat_premium_display_n.png","assets/images/ui_graphics/in_app_scene/chef_hat_premium_display_p.png",null}));
                            }

                            pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_RECOMM).SetIsVisible(false);

                            // center the number of premium / standard chef hats
                            CRect newRect = _desText.renderElement.GetOriginalFrame();
                            // Moves the reward text to the name's vertical midpoint, then moves
                            // the image by half that shift. E.g. reward at y 80 and name at y 20
                            // with height 40 gives y 40, and the image's origin.y drops by (80 -
                            // 40) / 2 = 20.
                            newRect.origin.y = (_textPackName.renderElement.GetOriginalFrame().origin.y) + ((_textPackName.renderElement.GetOriginalFrame().size.height) / 2);
                            _desText.renderElement.SetFrame(newRect, false);

                            float deltaYCoin = (_desText.renderElement.GetOriginalFrame().origin.y - _desText.renderElement.GetFrame().origin.y)/2;

                            newRect = _packImg.GetOriginalFrame();
                            newRect.origin.y -= deltaYCoin;
                            _packImg.SetFrame(newRect, false);
                        }
						else
						{
							// Cash and coin slots are active only when mShouldTakeTap allows, and
							// they show the store price text rather than the in-game money text.
							CControlElement ctrlEle = pack.renderElement.ChildWithTag<CControlElement>(SCTags.IN_APP_PCKG_BTN_CLICK,true);
							if (ctrlEle != null)
							{
								ctrlEle.SetIsActive(mShouldTakeTap);
							}
							else
							{
								pack.SetIsActive(mShouldTakeTap);
							}
							CTextImageElement _textPackCost = pack.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_Cost,true);
							_textPackCost.renderElement.SetIsVisible(true);
							_textPackCost.SetText(costText);				

							pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_MONEY).SetIsVisible(false);

							pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_GFX_INSTANT,false).SetIsVisible(false);
							
                            CRenderElement instantCashPurchase = pack.renderElement.ChildWithTag(SCTags.IN_APP_INSTANT_SPEEDUP);
							if (instantCashPurchase != null) {
									instantCashPurchase.SetIsVisible(false);
							}

							pack.renderElement.ChildWithTag(SCTags.IN_APP_TXT_ASK_FRIEND).SetIsVisible(false);

							if (ctrlEle != null)
							{
								ctrlEle.renderElement.SetIsVisible(true);
							}
							
							pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_REWARD).SetIsVisible(true);
							pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_BTN_BG).SetIsVisible(true);

							pack.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_RECOMM).SetIsVisible(false);
						}

						pack.renderElement.SetIsVisible(true);
					}
					else
					{
						pack.renderElement.SetIsVisible(false);
					}
				}
			}
		}

		/// <summary>
		/// Updates the tap flag from the purchase manager's fetch state. Once product info is
		/// fetched, or all product ids are, taps are allowed unless a purchase is running. If
		/// nothing has been fetched and no fetch is running, a fetch starts and the flag is left
		/// unchanged. While a fetch is running, nothing changes.
		/// </summary>
		private void FetchAllInAppPacks()
		{
			SCInappPurchaseManager iAPManager = SCInappPurchaseManager.Instance;
			if(!iAPManager.IsAllProductIdFetched() && iAPManager.IsProductInfoFetched())
			{
				mShouldTakeTap = !iAPManager.IsPurchasing();
			}
			else if(!iAPManager.IsAllProductIdFetched() && !iAPManager.IsProductInfoFetching())
			{
				SCInappPurchaseManager.Instance.FetchAllInappPurchaseProducts();
			}
			else if(iAPManager.IsAllProductIdFetched())
			{
				mShouldTakeTap = !iAPManager.IsPurchasing();
			}
		}

		/// <summary>
		/// Raises the goodie limit to the next configured value for a fixed cash price. It spends
		/// the cash, updates the top menu, saves, reports the change and refreshes slot 0. If cash
		/// is short, it switches to the cash tab.
		/// </summary>
		private void UpgradeGoodiesMaxCount()
		{
			uint cashToPayToGodiesMaxLmt = SCGameVariablesConfigManager.Instance().GetCashValueToIncreaseMaxLimit();
			if(SCUserDetailsManager.Instance.GetCashCount() >= cashToPayToGodiesMaxLmt)
			{
				uint maxGondiesLimit = SCGameVariablesConfigManager.Instance().GetNextGoodiesMaxLimit();
                // The event is sent before the cash is spent and the limit set.
                SCEventManager.Instance.SendMaxGoodieLimitIncreaseEvents ((int)maxGondiesLimit);
				SCUserDetailsManager.Instance.SpendCash((int)cashToPayToGodiesMaxLmt,true);
				SCUserDetailsManager.Instance.SetMaxLimitOfGoodies((int)maxGondiesLimit);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateTopMenu();
				SCUserStateManager.Instance.SaveUserStateForPlayer(false,false);

				string message = CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES_MAX_UPGRD_DLG");
				// The new limit is appended to the localized message, not placed into a template.
				message+=CUtilities.CStringWithFormat("%d",maxGondiesLimit);

				SCUtilities.ShowAlertDialogForString("UPGRADE_SUCCESSFUL",message,0);

				RefreshGoodiesCount();

				SCEventManager.Instance.SendCashSinksByLevelEvent((int)SCEventNames.CASH_SINK_REASON.UPGRADE_GOODIES, (int)cashToPayToGodiesMaxLmt);
			}
			else {
				SelectTab(SCInAppTabNames.eSCInAppTabCash);
			}
		}

		/// <summary>
		/// Updates goodie slot 0 for the next limit upgrade. When the next limit is above zero, the
		/// upgrade cost and the "next limit at level" text are shown. At zero no upgrade is left:
		/// the speedup or instant controls are hidden or made inactive, and the "limit reached"
		/// text is shown.
		/// </summary>
		private void RefreshGoodiesCount()
		{
			//refresh buy goody display
			CControlElement btnGoody = renderElement.ChildWithTag<CControlElement>(SCTags.IN_APP_PACK_ONE);
			uint maxLimit = SCGameVariablesConfigManager.Instance().GetNextGoodiesMaxLimit();

			//first check if we are in the new button
			CRenderElement testElement = btnGoody.renderElement.ChildWithTag(SCTags.IN_APP_INSTANT_SPEEDUP);
			// Layouts with the instant-speedup panel update its button and cost; other layouts
			// update the instant box and money text directly on the slot.
			if (testElement != null)
			{
				CControlElement instantCashElement = testElement.ChildWithTag<CControlElement>(SCTags.IN_APP_INSTANT_SPEEDUP_BTN, true);
				CTextImageElement expeditedCost = testElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_TXT_INSTANT_SPEEDUP_COST, true);

				if (maxLimit > 0)
				{
					instantCashElement.SetIsActive(true);
					expeditedCost.SetText(SCGameVariablesConfigManager.Instance().GetCashValueToIncreaseMaxLimit().ToString());
				}
				else
				{
					testElement.SetIsVisible(false);
				}
			}
			else
			{
				//if we are in the instant one, grab that box and make it invisible
				CRenderElement instaBox = btnGoody.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_GFX_INSTANT, false);
				CTextImageElement instantCost = btnGoody.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_MONEY,true);
				
				if (maxLimit > 0)
				{
					instantCost.SetText(SCGameVariablesConfigManager.Instance().GetCashValueToIncreaseMaxLimit().ToString());
				}
				else
				{
					instaBox.SetIsVisible(false);
					instantCost.renderElement.SetIsVisible(false);
					btnGoody.SetIsActive(false);
				}
			}

			//refresh alt text display
			string altText = string.Empty;
			CTextImageElement texAlt = btnGoody.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_TXT_ASK_FRIEND,true);
			texAlt.renderElement.SetIsVisible(true);
		
			if(maxLimit > 0)
			{
				string frdsText = CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES_MAX_LIMIT");
				frdsText = CUtilities.CStringWithFormat(frdsText, SCGameVariablesConfigManager.Instance ().GetNextGoodiesMaxLimit (),SCGameVariablesConfigManager.Instance ().GetNextGoodiesMaxLimitLevel ());
				
				altText = frdsText;
			}
			else
			{
				altText = CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES_MAX_LIMIT_REACHED");
			}
			texAlt.SetText(altText);
		}

		/// <summary>
		/// Shows either the starter-offer list or the fixed pack slots, never both: passing true
		/// shows the list and hides every slot.
		/// </summary>
		private void ShowOfferListElement(bool inState)
		{
			CRenderElement listElement = renderElement.ChildWithTag(SCTags.IN_APP_OFFER_LIST_ELEMENT);
			if(listElement != null)
			{
				listElement.SetIsVisible(inState);							
			}	

			for(long i=0;i<SCBasicInAppConfigs.PACK_COUNT;++i)
			{
				CRenderElement offerItem = renderElement.ChildWithTag((uint)(SCTags.IN_APP_PACK_ONE+i));
				if(offerItem != null)
				{
					offerItem.SetIsVisible(!inState);							
				}	
			}
		}

		/// <summary>
		/// Builds a new starter-offer item for grid cell (inX, inY) each time the list asks. The
		/// cell becomes index x + 2*y, so (1, 0) is offer 1. Past the end of the offer list it
		/// returns a visible, clear, empty element.
		/// </summary>
		private CRenderElement GetOfferItemAtIndex(int inX, int inY)
		{
			int nIndex             = inX + 2 * inY; 
			CControlElement ctrl =  (new GameObject()).AddComponent<CControlElement>();
			ctrl.renderElement.SetIsVisible(true);
			ctrl.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

			SCUserInterfaceScene userInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			List<string> availablePackIds = SCInAppOfferConfigManager.Instance.GetAvailablePackIds ();

			string imageName = string.Empty;
			string descText = string.Empty;
			string costText = string.Empty;
			string productNameText = string.Empty;

			if(nIndex < availablePackIds.Count )
			{

				SCSchemaManager.Instance.LoadSceneSchemaForElement (ctrl.renderElement,userInterface.renderScene,"main_ui/in_app_item");
				ctrl.renderElement.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);

				ctrl.renderElement.SetIsVisible(false);
				ctrl.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				ctrl.renderElement.ClearGraphics();
				
				// List items all carry PLACEHOLDER, which RequestToBuyPack uses to read the index
				// from the list's current position instead of the tag.
				ctrl.renderElement.SetTag(SCTags.PLACEHOLDER);
				
				SCOfferStore offer = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(availablePackIds[nIndex]);
				if (offer != null) {
					string productID = offer.GetOfferStoreID ();
					SCInappPurchaseManager iAPManager = SCInappPurchaseManager.Instance;
					costText = iAPManager.GetProductCostString (productID);
					if (costText.Length == 0) {
						costText =  "$" + offer.GetOfferCost().ToString().Trim();
					}
					productNameText = iAPManager.GetProductPackName (productID);
					imageName = offer.GetOfferPackImage();
					// Inventory offers get no reward text; otherwise the first non-zero of coins,
					// cash and goodies, checked in that order, is described.
					if(offer.GetOfferType() != SCOfferConstants.SC_OFFER_STORE_INVENTORY_OFFER){
						if (offer.GetOfferCoinsCount() > 0) {
							descText = offer.GetOfferCoinsCount ().ToString () + " " +CLocalizationManager.Instance().GetLocalizedStringForKey("INAPP_COINS");
						}
						else if(offer.GetOfferCashCount() > 0) {
							descText = offer.GetOfferCashCount().ToString() + " " +CLocalizationManager.Instance().GetLocalizedStringForKey("INAPP_CASH");
						}
						else if(offer.GetOfferGoodiesCount() > 0) {
							descText = offer.GetOfferGoodiesCount().ToString() + " " + CLocalizationManager.Instance().GetLocalizedStringForKey("INAPP_GOODIES");
						}
					}
				}
				ctrl.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_RECOMM).SetIsVisible(false);
				CControlElement packBtnClick = ctrl.renderElement.ChildWithTag<CControlElement>(SCTags.IN_APP_PCKG_BTN_CLICK,true);
				if(packBtnClick != null)
				{
					// The item's own buy button follows mShouldTakeTap like the fixed cash and
					// coin slots.
					packBtnClick.SetIsActive(mShouldTakeTap);
					packBtnClick.AddTarget(this.RequestToBuyPack,Neuron.CTouchEventType.CTouchEnd);
				}
				else
				{
					ctrl.SetIsActive(true);
					ctrl.AddTarget(this.ItemTapBegin,Neuron.CTouchEventType.CTouchBegin);
					// Unlike the fixed slots, the pressed graphic here is reset on a cancelled
					// touch, not on a drag.
					ctrl.AddTarget(this.ItemTapDrag,Neuron.CTouchEventType.CTouchCancelled);
					ctrl.AddTarget(this.ItemTapEnd,Neuron.CTouchEventType.CTouchEnd);
				}
				
				//set up instant cash
				CRenderElement instantCashPurchase = ctrl.renderElement.ChildWithTag(SCTags.IN_APP_INSTANT_SPEEDUP);
				if (instantCashPurchase != null)
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement(instantCashPurchase,userInterface.renderScene,"main_ui/instant_cash",true);

					
					instantCashPurchase.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);
					instantCashPurchase.ClearGraphics();
					instantCashPurchase.SetColor(SCDefaults.SC_CLEAR_COLOR);
					instantCashPurchase.SetIsVisible(false);
					
					CControlElement instantCashSpeedupBtn = instantCashPurchase.ChildWithTag<CControlElement>(SCTags.IN_APP_INSTANT_SPEEDUP_BTN,true);
					instantCashSpeedupBtn.AddTarget(this.RequestToBuyPack,Neuron.CTouchEventType.CTouchEnd);
					
					CTextImageElement instantCashSpeedupText = instantCashPurchase.ChildWithTag<CTextImageElement>(SCTags.IN_APP_TXT_INSTANT_SPEEDUP_COST,true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(instantCashSpeedupText,"rec_scene_speedup");
					
					instantCashSpeedupText.renderElement.SetIsVisible(false);
					instantCashSpeedupText.SetText("10");
				}

				//set up pack name
				CTextImageElement _textPackName = ctrl.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_NAME,true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(_textPackName,"inapp_scene_pack_name");
				_textPackName.SetText (productNameText);

				//set up pack cost
				CTextImageElement _textPackCost = ctrl.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_Cost,true);
				CTextImageElement _textPackCash = ctrl.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_MONEY,true);
				if(SCUtilities.IsDeviceIPad())
				{
					SCTextConfigManager.Instance().ApplyConfigToTextElement(_textPackCost,"inapp_scene_pack_price");
					SCTextConfigManager.Instance().ApplyConfigToTextElement(_textPackCash,"inapp_scene_pack_cash");
				}
				else
				{
					SCTextConfigManager.Instance().ApplyConfigToTextElement(_textPackCost,"inapp_scene_pack_price_ipn");
					SCTextConfigManager.Instance().ApplyConfigToTextElement(_textPackCash,"inapp_scene_pack_cash_ipn");
				}
				_textPackCost.renderElement.SetIsVisible(true);
				_textPackCost.SetText (costText);

				//set up pack discount
				CTextImageElement _textPackReward = ctrl.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_REWARD,true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(_textPackReward,"inapp_scene_pack_reward");
				_textPackReward.SetText (descText);
				
				//set up goodies friends text
				CTextImageElement _textGoodiesFriends = ctrl.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_TXT_ASK_FRIEND,true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(_textGoodiesFriends,"inapp_scene_ask_friend");

				//Set up item image
				CRenderElement _packImg = ctrl.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_IMG);
				_packImg.ClearGraphics();
				_packImg.SetGraphics(SCUtilities.GetStringArray(new string[] {imageName,null}));

				ctrl.renderElement.ChildWithTag(SCTags.IN_APP_OFFER_SPARKLE).SetIsVisible(false);
				ctrl.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_MONEY).SetIsVisible(false);
				ctrl.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_GFX_INSTANT,false).SetIsVisible(false);

				if (instantCashPurchase != null)
				{
					instantCashPurchase.SetIsVisible(false);
				}

				ctrl.renderElement.ChildWithTag(SCTags.IN_APP_TXT_ASK_FRIEND).SetIsVisible(false);
                
				if(packBtnClick != null)
				{
					packBtnClick.renderElement.SetIsVisible(true);
				}

				ctrl.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_REWARD).SetIsVisible(true);
				ctrl.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_BTN_BG).SetIsVisible(true);
				ctrl.renderElement.ChildWithTag(SCTags.IN_APP_PCKG_RECOMM).SetIsVisible(false);
				
				CTextImageElement textPackCash = ctrl.renderElement.ChildWithTag<CTextImageElement>(SCTags.IN_APP_PCKG_REWARD,true);
				textPackCash.SetText (descText);
				ctrl.renderElement.SetIsVisible(true);
			}
			return ctrl.renderElement;
		}
		
		#endregion

		#region CListElement_Delegates
		/// <summary>
		/// Tells the list its grid shape: always 2 columns, with rows equal to half the offer count
		/// rounded up, so 5 offers give 3 rows. Other tabs count 0 offers, giving (2, 0). Scrolling
		/// is on only when offers outnumber PACK_COUNT.
		/// </summary>
		public Neuron.CPoint ListElementItemOrder(CListElement inListElement)
		{
			CPoint p = CGeometry.CPointZero;
			var availablePackIds = 0;
			switch(mPreviousTab)
			{
				case SCInAppTabNames.eSCInAppTabStarterPack:
				{
						availablePackIds = SCInAppOfferConfigManager.Instance.GetAvailablePackIds ().Count;
				}
					break;
				default:
				break;
				
			}
			p = CGeometry.CPointMake(2f,(float)(availablePackIds % 2 != 0?availablePackIds/2 + 1:availablePackIds/2));

			if(availablePackIds > SCBasicInAppConfigs.PACK_COUNT)
			{
				inListElement.SetCanScroll (true);
			}
			else {
				inListElement.SetCanScroll (false);
			}
			return p;
		}
		
		/// <summary>
		/// Items exist only on the starter-pack tab; on any other tab the list gets null.
		/// </summary>
		public Neuron.CRenderElement ListElementItemAtIndex(CListElement inListElement , int inX, int inY)
		{

			CRenderElement ctrlEle = null;
			switch(mPreviousTab)
			{
			case SCInAppTabNames.eSCInAppTabStarterPack:
				{
					ctrlEle = GetOfferItemAtIndex(inX,inY);
				}
				break;	
			default:
				break;
			}
			return ctrlEle;
		}
		
		/// <summary>
		/// Every list cell is the size of the in_app_item schema on the starter tab, and zero size
		/// elsewhere.
		/// </summary>
		public Neuron.CSize ListElementItemSize(CListElement inListElement)
		{
			CSize _size = CGeometry.CSizeZero;
			
			switch(mPreviousTab)
			{
				case SCInAppTabNames.eSCInAppTabStarterPack:
				{
						_size = SCSchemaManager.Instance.GetSizeForSceneSchema ("main_ui/in_app_item");
					}
					break;	
				default:
					break;
			}	
			return _size;
		}
		#endregion
		
		#region CScene_Delegates
		public void UpdateScene(System.Object inVal)
		{
			
		}
		#endregion
	}
}
