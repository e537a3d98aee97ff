/*
 * Shows a dialog that offers to skip a shortage of ingredients, recipes, counter items,
 * collectibles or cooked recipes by paying cash. InitializeScene styles the labels and clears or
 * hides the item backing, cost and fly elements. ShowDialogFor then stores the cost, type and
 * callbacks, and plays an empty-wallet animation that chains into a fly animation. It also sets
 * the texts for the chosen type and either lays out a centred row of item icons or, for hiring,
 * re-centres the button group vertically. InstantButtonTapped spends the cash when the balance
 * covers it, or reports the shortfall and opens the cash store; both paths run a callback and
 * close.
 */
using System.Collections.Generic;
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
	public class SCInstantDialog : MonoBehaviour 
	{
		/// <summary>
		/// Cash cost stored by ShowDialogFor; it stays 0 from Awake if ShowDialogFor gets a type
		/// that none of its branches handles.
		/// </summary>
		private uint							mCashRequired;
		/// <summary>
		/// Chooses which cash-sink event InstantButtonTapped sends.
		/// </summary>
		private SCInstantType					mInstantType;
		/// <summary>
		/// Success and fail callbacks both receive this dialog's render element.
		/// </summary>
		private CSelectorWithParam				mSuccesSelector;
        private CSelectorWithParam              mFailSelector;
		/// <summary>
		/// Run by InstantDialogClosed before the dialog closes.
		/// </summary>
		private CSelector						mOnCloseButtonTappedSelector;
		
		internal CRenderElement					renderElement;
		internal SCDialogScene					dialogScene;
		
		#region InstantDialog Implementation
        private void Awake()
        {
			renderElement       = GetComponent<CRenderElement>();
			dialogScene         = GetComponent<SCDialogScene>();
			mCashRequired       = 0;
			mInstantType        = SCInstantType.eSCInstantCook;
			mSuccesSelector     = null;
            mFailSelector       = null;
			mOnCloseButtonTappedSelector = null;
        }
		
		public void InitializeScene()
		{
			// Instant Button Control
			CControlElement buttonControlElement = renderElement.ChildWithTag<CControlElement>((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_INSTANT_CONTROL,true);
			buttonControlElement.SetIsActive(true);
			
			// Header Text
		    CTextImageElement  headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_HEADER,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText, "ins_dialog_header");
			
			// Desc Text
			CTextImageElement descText = renderElement.ChildWithTag<CTextImageElement>((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_DESCRIPTION,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(descText, "ins_dialog_desc");
			
			// Instant Text
			CTextImageElement instantText = renderElement.ChildWithTag<CTextImageElement>((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_INSTANT_TEXT,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(instantText, "ins_dialog_instant");
			
			// Cash Text
			CTextImageElement cashText = renderElement.ChildWithTag<CTextImageElement>((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_CASH,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(cashText, "ins_dialog_cash");

			CTextImageElement item2CostText = renderElement.ChildWithTag<CTextImageElement>((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_ITEM_2_COST,true);
			// The separate item-cost label is hidden; ShowDialogFor writes the cost to the CASH
			// label instead.
			item2CostText.renderElement.SetIsVisible(false);

			CRenderElement lockBack				= renderElement.ChildWithTag((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_ITEM_BACK);
			lockBack.SetIsVisible(false);
			
			CRenderElement walletElement = renderElement.ChildWithTag((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_WALLET);
			walletElement.ClearGraphics();
			CRenderElement flyElement = renderElement.ChildWithTag((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_FIRE_FLY);
			// The fly element starts with no graphics; WalletAnimationEnded loads its animation
			// later.
			flyElement.ClearGraphics();
			flyElement.SetIsVisible(false);
		}
		
		public void ShowDialogFor(SCInstantType inInstantType, uint inCashCount, List<int> inItems, 
                                  CSelectorWithParam inSuccesSelector, CSelectorWithParam inFailSelector, 
                                  CSelector inOnCloseButtonTapped)
		{
			mSuccesSelector         = inSuccesSelector;
            mFailSelector           = inFailSelector;
			mInstantType            = inInstantType;
			mOnCloseButtonTappedSelector	= inOnCloseButtonTapped;
			
			CRenderElement walletElement	= renderElement.ChildWithTag((uint)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_WALLET, false);
			// One-shot wallet animation whose completion callback, WalletAnimationEnded, starts
			// the fly animation, which in turn hides the flies when it ends.
			CAnimatorHelper walletAnimator	= SCSchemaManager.Instance.LoadAnimationForElement(
				walletElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), 
				"ui/in_app_empty_wallet_anim", 
				string.Empty,
				"assets/images/ui_graphics/in_app_scene", 
				false, 
				1, 
				WalletAnimationEnded);
			walletAnimator.AlwaysPlay = true;

			CTextImageElement headerText		= renderElement.ChildWithTag<CTextImageElement>((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_HEADER, true);
			CTextImageElement descText			= renderElement.ChildWithTag<CTextImageElement>((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_DESCRIPTION, true);
			// The cost text goes to the CASH-tagged label.
			CTextImageElement item2CostText		= renderElement.ChildWithTag<CTextImageElement>((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_CASH, true);
			
			// Cook, serve, catering serve and counter items share one icon-row layout; only the
			// header and description keys differ by type.
			if (inInstantType == SCInstantType.eSCInstantCook || 
				inInstantType == SCInstantType.eSCInstantServe || 
				inInstantType == SCInstantType.eSCInstantCateringServe || 
				inInstantType == SCInstantType.eSCInstantCounterItem) 
			{
				if (inInstantType == SCInstantType.eSCInstantCook) 
				{
					headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_INGREDIENTS"));
					descText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_INGREDIENTS_DESC"));
				}
				else if (inInstantType == SCInstantType.eSCInstantServe || inInstantType == SCInstantType.eSCInstantCateringServe) 
				{
					headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_RECIPES"));
					descText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_RECIPES_DESC"));
				}
				else if (inInstantType == SCInstantType.eSCInstantCounterItem) 
				{
					headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_COUNTER_ITEMS"));
					descText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_COUNTER_ITEMS_DESC"));
				}
				
				// The cost is formatted as a plain integer with "%d".
				item2CostText.SetText(CUtilities.CStringWithFormat("%d", inCashCount));
				
				mCashRequired	= inCashCount;
				// With an empty item list no row is built and only the texts change.
				if (inItems.Count > 0) 
				{
					// A new transparent container, added as a child of the dialog, holds the icons
					// so the whole row can be placed with one frame.
					var lineUpGo = new GameObject();
					var lineUpParentElement = lineUpGo.AddComponent<CRenderElement>();

					renderElement.AddChild(lineUpParentElement);
					lineUpParentElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					
					// each ingredient has this amount of X space to occupy on both sides
					float lfOneSideInflatePadding 	= SCUtilities.GetUIScaledX(10);
					
					CRenderElement lockBack			= renderElement.ChildWithTag((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_ITEM_BACK);
					CRenderElement plusBack			= renderElement.ChildWithTag((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_ITEM_1);
				
					CRect frame						= lockBack.GetFrame();
					CRect plusFrame					= plusBack.GetFrame();
					// size of the owner box, and every thing will be added to this width
					float lfHeight					= frame.size.height;
					// The running width starts at one padding. With padding 10 and height 40, two
					// items sit at x 10 and x 60, and the width reaches 110, then 120 with
					// trailing padding.
					float lfWidth					= lfOneSideInflatePadding;
					
					foreach(int counterItem in inItems)
					{
						CRenderElement itemElement	= new GameObject().AddComponent<CRenderElement>();
						lineUpParentElement.AddChild(itemElement);
						// Icons are squares whose side equals the item backing's height.
						itemElement.SetFrame(CGeometry.CRectMake(lfWidth, 0, lfHeight, lfHeight));
						itemElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
						
						// The entity type is derived from the item id before the icon is filled.
						SCGameObjectManager.Instance.FillItemForElement(itemElement, SCGameEntity.GetGameEntityType((uint)counterItem), counterItem, true, true);
						
						// get rid of alloc
						itemElement.Release();
						
						// inflate the width with possible ingredient
						lfWidth += lfHeight + lfOneSideInflatePadding;
					}
					
					// trailing padding
					lfWidth += lfOneSideInflatePadding;
					
					// center the line up on the plus element
					frame.origin.x = plusFrame.origin.x + plusFrame.size.width / 2 - lfWidth / 2;
					frame.size.width = lfWidth;
					lineUpParentElement.SetFrame(frame);
					
					// One above the plus element's z order, so the icons draw over it.
					lineUpParentElement.SetZOrder(plusBack.GetZorder()+1);
					lineUpParentElement.Release();
				}
				
			} 
			else if (inInstantType == SCInstantType.eSCInstantUpgrade) 
			{
				// The collectible layout matches the branch above; only the texts differ.
				headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_COLLECTIBLES"));
				descText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_COLLECTIBLES_DESC"));
				item2CostText.SetText(CUtilities.CStringWithFormat("%d", inCashCount));
				
				mCashRequired	= inCashCount;
				
				if (inItems.Count > 0) 
				{
					var lineUpGo = new GameObject();
					var lineUpParentElement = lineUpGo.AddComponent<CRenderElement>();

					lineUpParentElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					
					// each ingredient has this amount of X space to occupy on both sides
					float lfOneSideInflatePadding 		= SCUtilities.GetUIScaledX(10);
					float lfWidth						= lfOneSideInflatePadding;
					renderElement.AddChild(lineUpParentElement);
					
					CRenderElement lockBack				= renderElement.ChildWithTag((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_ITEM_BACK);
					CRenderElement plusBack				= renderElement.ChildWithTag((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_ITEM_1);
					
					CRect frame							= lockBack.GetFrame();
					CRect plusFrame						= plusBack.GetFrame();
					// size of the owner box, and every thing will be added to this width
					float lfHeight						= frame.size.height;
					
					foreach(int collectable in inItems)
					{
						CRenderElement itemElement			= new GameObject().AddComponent<CRenderElement>();
						itemElement.SetFrame(CGeometry.CRectMake(	
						                                     	lfWidth,
                                                             	0,
                                                             	lfHeight,
                                                             	lfHeight));
						itemElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
						lineUpParentElement.AddChild(itemElement);
						
						SCGameObjectManager.Instance.FillItemForElement(itemElement, SCGameEntity.GetGameEntityType((uint)collectable), collectable, true, true);
						itemElement.Release();
						// inflate the width with possible ingredient
						lfWidth 											+= lfHeight + lfOneSideInflatePadding;
					}
					
					// trailing padding
					lfWidth 											+= lfOneSideInflatePadding;

					// center the line up on the plus element
					frame.origin.x = plusFrame.origin.x + plusFrame.size.width / 2 - lfWidth / 2;
					frame.size.width = lfWidth;
					lineUpParentElement.SetFrame(frame);
					
					lineUpParentElement.SetZOrder(plusBack.GetZorder()+1);
					lineUpParentElement.Release();
				}
				
			} 
			else if (inInstantType == SCInstantType.eSCInstantHire) 
			{	
				// No icon row for hiring; instead the button group is shifted vertically.
				headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_RECIPE_COOKED"));
				descText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_RECIPE_COOKED_DESC"));
				item2CostText.SetText(CUtilities.CStringWithFormat("%d", inCashCount));
				
				mCashRequired			= inCashCount;
				CRenderElement lockBack	= renderElement.ChildWithTag((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_ITEM_BACK,false);
				CControlElement button	= renderElement.ChildWithTag<CControlElement>((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_INSTANT_CONTROL,false);
				CTextImageElement instant = renderElement.ChildWithTag<CTextImageElement>((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_INSTANT_TEXT,false);
				CTextImageElement cash	= renderElement.ChildWithTag<CTextImageElement>((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_CASH,false);
				CRenderElement wallet	= renderElement.ChildWithTag((int)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_ITEM_2,false);
				
				// get frames
				CRect lockFrame			= lockBack.GetFrame();
				CRect buttonFrame		= button.renderElement.GetFrame(); 
				CRect instantFrame		= instant.renderElement.GetFrame(); 
				CRect cashFrame			= item2CostText.renderElement.GetFrame(); 
				CRect walletFrame		= wallet.GetFrame();
				
				// set them to origin on y
				int differenceInCenter	= (int) (buttonFrame.origin.y - (lockFrame.origin.y + (lockFrame.size.height/2) 
                                                                        ));
				
				// move from center to the overall center
				buttonFrame.origin.y	-= differenceInCenter;
				// All four elements move by the same offset to keep their spacing; in the example
				// the button moves to y 240.
				instantFrame.origin.y	-= differenceInCenter;
				cashFrame.origin.y		-= differenceInCenter;
				walletFrame.origin.y	-= differenceInCenter;
				
				// update them
				button.renderElement.SetFrame(buttonFrame); 
				instant.renderElement.SetFrame(instantFrame); 
				cash.renderElement.SetFrame(cashFrame); 
				wallet.SetFrame(walletFrame);
			}
		}
		
		/// <summary>
		/// Completion callback of the wallet animation; its argument is unused. It loads the
		/// one-shot fly animation with HideFliesAnimation as its completion.
		/// </summary>
		public void WalletAnimationEnded(object inObject)
		{
			CRenderElement flyElement			= renderElement.ChildWithTag((uint)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_FIRE_FLY, false);
			CAnimatorHelper walletFlyAnimator	= SCSchemaManager.Instance.LoadAnimationForElement(
				flyElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), 
				"ui/in_app_empty_wallet_housefly_anim", 
				string.Empty,
				"assets/images/ui_graphics/in_app_scene", 
				false, 
				1, 
				HideFliesAnimation);
			walletFlyAnimator.AlwaysPlay = true;
		}
		
		/// <summary>
		/// Hides the flies once their animation ends.
		/// </summary>
		public void HideFliesAnimation(object inObject)
		{
			CRenderElement flyElement	= renderElement.ChildWithTag((uint)SCOutOfCurrencyDialogTags.STAR_CHEF_ELEMENT_INS_DIALOG_FIRE_FLY, false);
			flyElement.SetIsVisible(false);
		}
		    
        public void InstantButtonTapped()
        {
		    // The sound plays before the balance check, so it plays whether or not the player can
		    // pay.
		    SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
            if(SCUserDetailsManager.Instance.GetCashCount() >= mCashRequired)
            {
                // The bypass event is sent before the cash is deducted.
                SCEventManager.Instance.SendBypassWithCashEvents((int)mCashRequired);
                SCUserDetailsManager.Instance.SpendCash((int) mCashRequired, true); 
				
				// Only cook, hire and serve send a cash-sink event; catering serve, counter items
				// and upgrades send none.
				switch (mInstantType) 
				{
				case SCInstantType.eSCInstantCook:
					SCEventManager.Instance.SendCashSinksByLevelEvent((int)SCEventCashSinksByLevel.eSCEventCashSinksByLevelAttributeSinkInstantCook, (int) mCashRequired);
					break;
				case SCInstantType.eSCInstantHire:
					SCEventManager.Instance.SendCashSinksByLevelEvent((int)SCEventCashSinksByLevel.eSCEventCashSinksByLevelAttributeSinkStaffBypass, (int) mCashRequired);
					break;
				case SCInstantType.eSCInstantServe:
					SCEventManager.Instance.SendCashSinksByLevelEvent((int)SCEventCashSinksByLevel.eSCEventCashSinksByLevelAttributeSinkOrderBypass, (int) mCashRequired);
					break;	
				default:
					break;
				}
				
                if(mSuccesSelector != null)
                    mSuccesSelector(renderElement);
            }
            else
            {
				// The shortfall is cost minus balance; a cost of 15 with 9 cash reports 6.
				SCEventManager.Instance.SendOutofCurrencyEvent((int)SCCurrencyType.eSCCurrencyCash, ((int)mCashRequired-SCUserDetailsManager.Instance.GetCashCount()));
                if(mFailSelector != null)
                    mFailSelector(renderElement);
				
				// The cash store opens after the fail callback has run.
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
            }
			// Close the dialog
			dialogScene.CloseDialog();
        }
        
		public void InstantDialogClosed()
		{
			// The close callback runs before the tap sound and the close.
			if(mOnCloseButtonTappedSelector != null)
				mOnCloseButtonTappedSelector();
			
			SCAudioManager.SC_PLAY_SFX("tap");
			dialogScene.CloseDialog();
		}
		#endregion InstantDialog Implementation
	}
}
