/*
 * Shows the player the coins, cash and goodies bought through in-app purchase that are still
 * waiting to be claimed, and credits them when the claim button is tapped. Awake routes the
 * dialog's setup hook to SetupScene. SetupScene reads the three pending amounts from
 * SCUserDetailsManager and hides every amount slot. It then reveals a three-, two- or one-slot
 * layout, chosen by how many amounts are positive. That count is kept in mDisplayCount, and
 * HandleButtonAction reads it later to start the collect animations from the same slots. A claim
 * credits each positive amount, saves user state and closes the dialog after a 0.1 second delay.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;

namespace StarChef
{
	[RequireComponent( typeof( SCDialogScene ) ) ]
	public class SCInAppCollectDialog : MonoBehaviour
	{
		/// <summary>
		/// Number of pending amounts (coins, cash, goodies) above zero, from 0 to 3. SetupScene
		/// sets it and HandleButtonAction reads it, so setup must run before a claim for the
		/// animations to match the layout.
		/// </summary>
		int mDisplayCount;
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
        
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			// The dialog's setup callback now points at SetupScene below, which still calls the
			// dialog's own SetupScene first.
			dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
			// Outside taps don't close this dialog, so within this class it closes through the
			// claim path in HandleButtonAction.
			dialogScene.CanCloseDialogForOutsideTap = false;
			mDisplayCount = 0;
		}
		
		public void SetupScene()
		{
			// The base dialog setup runs first; everything after it only reconfigures children
			// already under renderElement.
			dialogScene.SetupScene();
			// The pending amounts are read once here; an amount of zero or less leaves its slot
			// hidden.
			int COINS = SCUserDetailsManager.Instance.GetInAppPurchasedCoins();
			int CASH = SCUserDetailsManager.Instance.GetInAppPurchasedCash();
			int GOODIES = SCUserDetailsManager.Instance.GetInAppPurchasedGoodies();

			CTextImageElement study1 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_HDR,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study1, "iap_claim_dlg_hdr" );
			study1.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("IAP_CLAIM_DLG_HDR"));
			
			CTextImageElement study2 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_DESC,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study2, "iap_claim_dlg_desc" );
			study2.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("IAP_CLAIM_DLG_DESC"));
			
			CTextImageElement study3 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_BTN_TEXT,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study3, "iap_claim_dlg_btn" );
			study3.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CLAIM"));
			
			// All five amount labels share one text style and start hidden. VAL1 to VAL3 serve the
			// three-slot layout, VAL4 and VAL5 the two-slot layout, and VAL2 is reused alone for
			// the one-slot layout.
			CTextImageElement study4 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_VAL1,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study4, "iap_claim_dlg_val" );
			study4.renderElement.SetIsVisible(false);

			CTextImageElement study5 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_VAL2,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study5, "iap_claim_dlg_val" );
			study5.renderElement.SetIsVisible(false);
			
			CTextImageElement study6 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_VAL3,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study6, "iap_claim_dlg_val" );
			study6.renderElement.SetIsVisible(false);
			
			CTextImageElement study7 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_VAL4,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study7, "iap_claim_dlg_val" );
			study7.renderElement.SetIsVisible(false);
			
			CTextImageElement study8 = renderElement.ChildWithTag<CTextImageElement>((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_VAL5,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement( study8, "iap_claim_dlg_val" );
			study8.renderElement.SetIsVisible(false);

			// The decorations tagged _MLT and _DUL start hidden. The _MLT trio goes with the
			// three-slot layout (only CASH_MLT in the one-slot layout), and the _DUL pair goes
			// with the two-slot layout.
			CRenderElement uC = renderElement.ChildWithTag((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_COIN_MLT);
			uC.SetIsVisible(false);
			CRenderElement uD = renderElement.ChildWithTag((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_CASH_MLT);
			uD.SetIsVisible(false);
			CRenderElement uE = renderElement.ChildWithTag((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_GOOD_MLT);
			uE.SetIsVisible(false);
			CRenderElement uF = renderElement.ChildWithTag((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_COIN_DUL);
			uF.SetIsVisible(false);
			CRenderElement uG = renderElement.ChildWithTag((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_COIN_DUL1);
			uG.SetIsVisible(false);

			// Icon slots CASH, COIN and GOODIES form the three-slot row, and CASH1 and COIN1 form
			// the two-slot row. A tag does not fix a slot's image, because each branch below swaps
			// in the graphic it needs.
			CRenderElement u1 = renderElement.ChildWithTag((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_CASH);
			u1.SetIsVisible(false);
			CRenderElement u2 = renderElement.ChildWithTag((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_COIN);
			u2.SetIsVisible(false);
			CRenderElement u3 = renderElement.ChildWithTag((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_GOODIES);
			u3.SetIsVisible(false);
			CRenderElement u4 = renderElement.ChildWithTag((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_CASH1);
			u4.SetIsVisible(false);
			CRenderElement u5 = renderElement.ChildWithTag((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_COIN1);
			u5.SetIsVisible(false);
			// Reset before counting so that a repeated SetupScene call starts from zero. For
			// example, COINS 500, CASH 0 and GOODIES 20 give a count of 2.
			mDisplayCount = 0;
			if ( COINS > 0) {
				mDisplayCount++;
			}
			
			if ( CASH > 0) {
				mDisplayCount++;
			}
			
			if ( GOODIES > 0) {
				mDisplayCount++;
			}

			// All three pending: the CASH-tagged slot gets the coin image, COIN gets the cash
			// image and GOODIES gets the goodies image. Labels VAL1 to VAL3 show +COINS, +CASH and
			// +GOODIES in that order.
			if (mDisplayCount == 3) {
               u1.SetIsVisible(true);
               u2.SetIsVisible(true);
               u3.SetIsVisible(true);
				
				// Each graphic swap clears the element's list and adds a single path, so the slot
				// shows only that image.
				List<string> gc = u1.GetGraphics();
				gc.Clear();
				gc.Add( "assets/images/ui_graphics/in_app_scene/coin_pack_0003.png");
				u1.SetGraphics(gc);
				
				List<string> gs = u2.GetGraphics();
				gs.Clear();
				gs.Add( "assets/images/ui_graphics/in_app_scene/cash_pack_0003.png");
				u2.SetGraphics(gs);
				
				List<string> gg = u3.GetGraphics();
				gg.Clear();
				gg.Add( "assets/images/ui_graphics/in_app_scene/goodies_pack_0003.png");
				u3.SetGraphics(gg);
				
               uC.SetIsVisible(true);
               uD.SetIsVisible(true);
               uE.SetIsVisible(true);
				study4.renderElement.SetIsVisible(true);
				study5.renderElement.SetIsVisible(true);
				study6.renderElement.SetIsVisible(true);
			
				// CStringWithFormat takes a printf-style pattern, so COINS of 250 is shown as
				// +250.
				study4.SetText(CUtilities.CStringWithFormat("+%d",COINS));
				study5.SetText(CUtilities.CStringWithFormat("+%d",CASH));
				study6.SetText(CUtilities.CStringWithFormat("+%d",GOODIES));
			}
			else if (mDisplayCount == 2) {
                // Two pending: the CASH1 and COIN1 slots, both _DUL decorations and labels VAL4
                // and VAL5 are shown. The image and amount each slot gets depends on which pair is
                // positive.
                u4.SetIsVisible(true);
                u5.SetIsVisible(true);
                uF.SetIsVisible(true);
                uG.SetIsVisible(true);
				study7.renderElement.SetIsVisible(true);
				study8.renderElement.SetIsVisible(true);
				
				// When cash is pending it always goes to CASH1 with VAL4, and when coins are
				// pending they always go to COIN1 with VAL5. Goodies take whichever slot is left
				// over.
				if (  (CASH > 0) && (COINS >0) )
				{
					List<string> u4g = u4.GetGraphics();
					u4g.Clear();
					u4g.Add( "assets/images/ui_graphics/in_app_scene/cash_pack_0003.png");
					u4.SetGraphics(u4g);
					
					List<string> u5g = u5.GetGraphics();
					u5g.Clear();
					u5g.Add( "assets/images/ui_graphics/in_app_scene/coin_pack_0003.png");
					u5.SetGraphics(u5g);
					
					study7.SetText(CUtilities.CStringWithFormat("+%d",CASH));
					study8.SetText(CUtilities.CStringWithFormat("+%d",COINS));
				}
				else if ((CASH > 0) && (GOODIES >0))
				{
					List<string> u4g = u4.GetGraphics();
					u4g.Clear();
					u4g.Add( "assets/images/ui_graphics/in_app_scene/cash_pack_0003.png");
					u4.SetGraphics(u4g);
					
					List<string> u5g = u5.GetGraphics();
					u5g.Clear();
					u5g.Add( "assets/images/ui_graphics/in_app_scene/goodies_pack_0003.png");
					u5.SetGraphics(u5g);
					
					study7.SetText(CUtilities.CStringWithFormat("+%d",CASH));
					study8.SetText(CUtilities.CStringWithFormat("+%d",GOODIES));
				}
				else if ( (COINS >0) && (GOODIES >0)  )
				{
					List<string> u4g = u4.GetGraphics();
					u4g.Clear();
					u4g.Add( "assets/images/ui_graphics/in_app_scene/goodies_pack_0003.png");
					u4.SetGraphics(u4g);
					
					List<string> u5g = u5.GetGraphics();
					u5g.Clear();
					u5g.Add( "assets/images/ui_graphics/in_app_scene/coin_pack_0003.png");
					u5.SetGraphics(u5g);
					
					study7.SetText(CUtilities.CStringWithFormat("+%d",GOODIES));
					study8.SetText(CUtilities.CStringWithFormat("+%d",COINS));
				}
			}
			else if (mDisplayCount == 1) {
                // One pending: only the COIN-tagged slot, the CASH_MLT decoration and label VAL2
                // are shown, whichever amount it is.
                u2.SetIsVisible(true);
                uD.SetIsVisible(true);
				study5.renderElement.SetIsVisible(true);
				if ( COINS > 0){
					List<string> getC = u2.GetGraphics();
					getC.Clear();
					getC.Add( "assets/images/ui_graphics/in_app_scene/coin_pack_0003.png");
					u2.SetGraphics(getC);
				
					study5.SetText(CUtilities.CStringWithFormat("+%d",COINS));
				}
				else if ( GOODIES > 0){
					List<string> getGd = u2.GetGraphics();
					getGd.Clear();
					getGd.Add( "assets/images/ui_graphics/in_app_scene/goodies_pack_0003.png");
					u2.SetGraphics(getGd);
				
					study5.SetText(CUtilities.CStringWithFormat("+%d",GOODIES));
				}
				else {
					// With exactly one positive amount and neither coins nor goodies above zero,
					// this branch can only be cash.
					List<string> getGd = u2.GetGraphics();
					getGd.Clear();
					getGd.Add( "assets/images/ui_graphics/in_app_scene/cash_pack_0003.png");
					u2.SetGraphics(getGd);
				
					study5.SetText(CUtilities.CStringWithFormat("+%d",CASH));
				}
			}
		}
        
		/// <summary>
		/// Only the claim button tag is handled; any other tag passes through the switch with no
		/// effect.
		/// </summary>
		public void HandleButtonAction( int inButtonTag )
		{
			switch ( inButtonTag )
			{
				case (int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_BTN:
				{
					CControlElement sshop = renderElement.ChildWithTag<CControlElement>((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_BTN,true);
					// The button is deactivated first so that a second tap can't credit again
					// during the 0.1 second wait before the dialog closes.
					sshop.SetIsActive(false);
					
					// The amounts are read again and held in locals before the credit calls, so
					// the animations below get the figures the player saw.
					int COINS = SCUserDetailsManager.Instance.GetInAppPurchasedCoins();
					int CASH = SCUserDetailsManager.Instance.GetInAppPurchasedCash();
					int GOODIES = SCUserDetailsManager.Instance.GetInAppPurchasedGoodies();

					// Each local holds the slot that SetupScene gave a certain image, which is why
					// the names differ from the tags. For example, coinRenderElement is the
					// CASH-tagged slot, which showed the coin pack in the three-slot layout.
					CRenderElement coinRenderElement = renderElement.ChildWithTag((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_CASH);
					CRenderElement cashRenderElement = renderElement.ChildWithTag((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_COIN);
					CRenderElement goodiesRenderElement = renderElement.ChildWithTag((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_CASH1);
					CRenderElement cash1RenderElement = renderElement.ChildWithTag((int)SCInAppCollectDialogTags.ID_IAP_CLAIM_DLG_COIN1);
					SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

					// Only positive amounts are credited. With mDisplayCount at 0 nothing is
					// credited, but state is still saved and the dialog still closes.
					if (COINS > 0) {
						SCUserDetailsManager.Instance.CreditInAppPurchasedCoins();
					}
					
					if (CASH > 0){
						SCUserDetailsManager.Instance.CreditInAppPurchasedCash();
					}
					
					if (GOODIES > 0){
						SCUserDetailsManager.Instance.CreditInAppPurchasedGoodies();
					}
					
					// State is saved after all the credits, so one write covers every category.
					SCUserStateManager.Instance.SaveUserStateForPlayer( false, false );


					// Each coin or cash animation starts from the screen rect of the slot that
					// showed that icon, converted with GetUIRect. Goodies animations take only the
					// amount.
					if (mDisplayCount == 3) {
						
						CRect coin_icon = SCUserInterfaceManager.Instance().GetUIRect(coinRenderElement.GetTouchRect());
						UIScene.ShowCoinsCollectingAnimation(coin_icon, COINS);
						
						CRect cash_icon = SCUserInterfaceManager.Instance().GetUIRect(cashRenderElement.GetTouchRect());
						UIScene.ShowCashCollectingAnimation(cash_icon, CASH);
						
						UIScene.ShowGoodiesCollectionAnimation(GOODIES);
					}
					else if (mDisplayCount == 2) {
						// Same pairing as in SetupScene: CASH1 held cash and COIN1 held coins
						// whenever they were present.
						if ( (CASH > 0) && (COINS >0) )
						{
							
							CRect cash_icon = SCUserInterfaceManager.Instance().GetUIRect(goodiesRenderElement.GetTouchRect());
							UIScene.ShowCashCollectingAnimation(cash_icon, CASH);
							
							CRect coin_icon = SCUserInterfaceManager.Instance().GetUIRect(cash1RenderElement.GetTouchRect());
							UIScene.ShowCoinsCollectingAnimation(coin_icon, COINS);
						}
						else if ( (CASH > 0) && (GOODIES >0)  )
						{
							UIScene.ShowGoodiesCollectionAnimation(GOODIES);
							
							CRect cash_icon = SCUserInterfaceManager.Instance().GetUIRect(goodiesRenderElement.GetTouchRect());
							UIScene.ShowCashCollectingAnimation(cash_icon, CASH);
						}
						else if ( (COINS >0) && (GOODIES >0) )
						{	
							CRect coin_icon = SCUserInterfaceManager.Instance().GetUIRect(cash1RenderElement.GetTouchRect());
							UIScene.ShowCoinsCollectingAnimation(coin_icon, COINS);
							
							UIScene.ShowGoodiesCollectionAnimation(GOODIES);
						}
					}
					else if ( mDisplayCount == 1) {
						// Matches the one-slot layout, where the COIN-tagged slot held the single
						// image for any of the three cases.
						if ( COINS > 0){
							
							CRect coin_icon = SCUserInterfaceManager.Instance().GetUIRect(cashRenderElement.GetTouchRect());
							UIScene.ShowCoinsCollectingAnimation(coin_icon, COINS);
						}
						else if ( GOODIES > 0)
						{
							UIScene.ShowGoodiesCollectionAnimation(GOODIES);
						}
						else
						{
							CRect cash_icon = SCUserInterfaceManager.Instance().GetUIRect(cashRenderElement.GetTouchRect());
							UIScene.ShowCashCollectingAnimation(cash_icon, CASH);
						}
					}

					// Closing is scheduled on the render element 0.1 seconds later instead of
					// being called directly.
					renderElement.PerformSelectorAfterDelay( new CSelector(dialogScene.CloseDialog), 0.1f);
				}	
				break;
			}
		}
	};
}
