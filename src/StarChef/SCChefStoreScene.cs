/*
 * Drives the chef store dialog, a grid list of the player's sale slots. In the player's own scene,
 * extra cells follow those slots: unlocked and locked FB slots, a buy-a-slot cell and an optional
 * native ad cell. The component is the list's delegate: ListElementItemOrder numbers those extra
 * cells and sets the grid shape, and GetItemAtIndex with FillItemInfoForElement builds each cell
 * from SCChefStoreManager slot data. Taps return through ListItemTapEnded, which turns the list's
 * current row and column into a flat index and dispatches by slot state or special index. Store
 * requests pass UpdateItemAtIndex or UpdatePurchasedItemAtIndex as callbacks, and these rebuild
 * one cell in place while keeping its frame. Awake must run before SetupScene, because it wires
 * the dialog hooks and creates the index list that the delegate refills.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Neuron;


namespace StarChef
{
/// <summary>
/// Needs an SCDialogScene on the same object, which Awake fetches and hooks into. The class is also
/// the CListElementDelegate of the list tagged 9253, answering its order, item and size queries.
/// </summary>
[RequireComponent (typeof (SCDialogScene))]
public class SCChefStoreScene : MonoBehaviour, CListElementDelegate
{
	//ITEM INDEXES
	int mBuySlotIndex;
	/// <summary>
	/// Flat cell index of the locked FB slot, or -1 when none is shown; mBuySlotIndex above holds
	/// the buy cell the same way. ListElementItemOrder resets and reassigns both each time it runs,
	/// so they only match the layout it last computed.
	/// </summary>
	int mLockedFBSlotIndex;
	/// <summary>
	/// Flat indices of the FB slots already unlocked, in ascending order, placed right after the
	/// real sale slots. It stays empty outside the player's own scene. Created once in Awake and
	/// only cleared and refilled afterwards.
	/// </summary>
	List<int> mUnlockedFBSlotIndices;
	/// <summary>
	/// Grid row to pan to once the dialog has finished showing, set by SetupScene; -1 means no pan.
	/// DialogShowComplete reads it and then resets it to -1.
	/// </summary>
	int mAnimSlotIndex;
	/// <summary>
	/// Flat index of the native ad cell, or -1 when the ad cell is not part of the layout.
	/// </summary>
	int mNativeAdIndex;
	
	/// <summary>
	/// This object's element and dialog component, cached in Awake and used by every method that
	/// looks up the content element tagged 9255.
	/// </summary>
	internal CRenderElement 	renderElement;
	internal SCDialogScene 	dialogScene;

	/// <summary>
	/// True when inIndex is one of the FB slot cells that ListElementItemOrder placed as already
	/// unlocked.
	/// </summary>
	public bool IsUnlockedFBSlotIndex(int inIndex)
	{
		return mUnlockedFBSlotIndices.Contains(inIndex);
	}

	/// <summary>
	/// Wires the dialog's show, hide, setup and close hooks to this component and marks every
	/// special index as absent before any layout runs. In the player's own scene it also hides the
	/// main UI buttons, and the top menu when IsDeviceIPad is false; OnDestroy restores them.
	/// </summary>
	void Awake ()
	{
		renderElement 					= GetComponent<CRenderElement>();
		dialogScene 					= GetComponent<SCDialogScene>();

		dialogScene.m_DialogShowWillStart 	+= DialogShowWillStart;
		dialogScene.m_DialogShowComplete	+= DialogShowComplete;
		dialogScene.m_DialogHideComplete 	+= DialogHideComplete;
		// Outside taps go to m_BGTapHandle, which points at CloseDialog, so they still pass
		// through the tutorial check there.
		dialogScene.CanCloseDialogForOutsideTap	= true;
		dialogScene.m_BGTapHandle 				= CloseDialog;
		dialogScene.m_SetupScene 				= SetupScene;
		dialogScene.m_CanCloseDialog			= CanCloseDialog;
		dialogScene.m_CloseDialog				= CloseDialog;

		// Minus one marks a cell kind as absent, so comparing any real, non-negative cell index
		// against these never matches by accident.
		mBuySlotIndex 									= -1;
		mLockedFBSlotIndex 								= -1;
		mAnimSlotIndex 									= -1;
		mNativeAdIndex 									= -1;
		
		// Must exist before SetupScene reloads the list, because ListElementItemOrder only clears
		// and refills this list.
		mUnlockedFBSlotIndices							= new List<int>();

		// Only the player's own scene changes the surrounding UI. OnDestroy tests the same
		// condition again when it undoes these changes.
		if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null
		   && SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		{
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false, true);
			
			if(SCUtilities.IsDeviceIPad() == false)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
			}

			uint currentlevel 								= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// At user level 9 outside taps no longer dismiss the dialog; CheckForStarUpDialog keys
			// on the same level together with tutorial step 221.
			if(currentlevel == 9)
			{
				dialogScene.CanCloseDialogForOutsideTap		= false;
			}
		}
	}
		
	/// <summary>
	/// Mirrors Awake: shows the UI buttons again, and the top menu when IsDeviceIPad is false. This
	/// happens only if the user interface scene still exists and the current scene is still the
	/// player's own.
	/// </summary>
	public void OnDestroy ()
	{
		if(SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null
		   && SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		{
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true, true);

			if(SCUtilities.IsDeviceIPad() == false)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
			}
		}
	}

	/// <summary>
	/// Builds the dialog contents. The dialog component's own setup runs first; then the top schema
	/// loads into the element tagged 9255, the item list and chef hand animation are configured,
	/// and a starting row to pan to is picked.
	/// </summary>
	public void SetupScene ()
	{
		dialogScene.SetupScene();

		// Later lookups go through this element tagged 9255, which holds the top schema and, below
		// it, the list tagged 9253.
		CRenderElement	backContentElement	= renderElement.ChildWithTag(9255);
		
		SCUserInterfaceScene stackScene		= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
		
		// The schema loads into the back content element but uses the user interface scene's
		// render scene. UpdateChildList then attaches the dialog's touch handlers to the newly
		// created children.
		SCSchemaManager.Instance.LoadSceneSchemaForElement(backContentElement, stackScene.renderScene, "main_ui/chefs_store_top_scene", true);
		backContentElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
		backContentElement.ClearGraphics();
		backContentElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
		backContentElement.SetIsVisible(true);

		CTextImageElement 	headerTextElement		= backContentElement.ChildWithTag<CTextImageElement>(13280);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(headerTextElement, "cs_header_text");

		//SETUP ITEM LIST
		CListElement 	itemListElement					= renderElement.ChildWithTag(9255).ChildWithTag<CListElement>(9253, true);

		itemListElement.renderElement.ClearGraphics();
		itemListElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

		// Border padding is set equal to the inner padding, so both axes use 20 at the edges and
		// between cells.
		itemListElement.SetHorizontalPadding(20);
		itemListElement.SetHorizontalBorderPadding(itemListElement.GetHorizontalPadding());
		itemListElement.SetVerticalPadding(20);
		itemListElement.SetVerticalBorderPadding(itemListElement.GetVerticalPadding());

		itemListElement.SetDelegate(this);
		// Scrolling starts off. ListElementItemOrder turns it on when the layout has more than
		// three rows, so the pan code below only runs if that happened after this line.
		itemListElement.SetCanScroll(false);
		itemListElement.SetAutoLoad(false);
		// Loads the list through this delegate. The later reads of GetItemOrder and
		// mUnlockedFBSlotIndices depend on the layout ListElementItemOrder computes for it.
		itemListElement.ReloadData(false, 500, false, 0.3f);
		// List and chef hand are both put on this dialog's sorting layer at sorting order 2.
		itemListElement.renderElement.UpdateSortingLayer(renderElement.SortingLayer, true);
		itemListElement.renderElement.UpdateSortingOrder(2, true);

		CRenderElement chefHand 				= renderElement.ChildWithTag((uint)9282, false);
		// The hand animation is loaded into the CRenderScene found on this element's parent
		// object, not into the user interface render scene used for the schemas.
		CAnimatorHelper chefHandAnim 			= SCSchemaManager.Instance.LoadAnimationForElement(chefHand, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "store/chef_hand_anim", string.Empty, "assets/images/store", true, 1, null);
		//Force the Anim to set alwaysPlay to true
		chefHandAnim.AlwaysPlay 				= true;	
		chefHand.UpdateSortingLayer(renderElement.SortingLayer, true);
		chefHand.UpdateSortingOrder(2, true);
		
		//OTHERS
		if(itemListElement.CanScroll())
		{
			// The row arithmetic below divides by the column count, so a layout with zero columns
			// or zero rows skips the pan entirely.
			if(itemListElement.GetItemOrder().x > 0)
			{
				if(itemListElement.GetItemOrder().y > 0)
				{
					// Zero-based row to pan to; it stays -1 when no slot qualifies.
					int indexToPanTo 			= -1;
					if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
					{
						List<SCChefStoreSlotInfo> soldItems	= SCChefStoreManager.Instance.GetSoldItems();
						if(mUnlockedFBSlotIndices.Count > 0)
						{
							// Targets the middle entry of the unlocked FB slots, using row =
							// (index - index % columns) / columns. For indices 6, 7 and 8 on a
							// two-column grid the middle is 7, giving (7 - 1) / 2 = 3.
							int firstFBIndex 					= mUnlockedFBSlotIndices[mUnlockedFBSlotIndices.Count / 2];
							indexToPanTo 						= (firstFBIndex - (firstFBIndex % (int)itemListElement.GetItemOrder().x)) / (int)itemListElement.GetItemOrder().x;
						}
						else if(soldItems.Count > 0)
						{
							// slot id /indexes are zero based, column and rows are also zero based. so dont subtract 1
							mAnimSlotIndex 						= (soldItems[0].mSlotID - (soldItems[0].mSlotID % (int)itemListElement.GetItemOrder().x)) / (int)itemListElement.GetItemOrder().x;
							// Keeps the sold item's row for the animated pan in DialogShowComplete
							// and starts this pan two rows above it. With one column and the first
							// sold item in slot 5, mAnimSlotIndex is 5 and the list pans to row 3.
							indexToPanTo 						= mAnimSlotIndex - 2;
						}
					}
					else
					{
						// When visiting another player, the first slot on sale wins; otherwise the
						// first non-empty slot is used, with the same two-rows-above offset.
						List<SCChefStoreSlotInfo> saleSlots 	= SCChefStoreManager.Instance.GetSaleItems();
						List<SCChefStoreSlotInfo> nonEmptySlots = SCChefStoreManager.Instance.GetNonEmptySlots();
						if(saleSlots.Count > 0)
						{
							mAnimSlotIndex 						= (saleSlots[0].mSlotID - (saleSlots[0].mSlotID % (int)itemListElement.GetItemOrder().x)) / (int)itemListElement.GetItemOrder().x;
							indexToPanTo 						= mAnimSlotIndex - 2;
						}
						else if(nonEmptySlots.Count > 0)
						{
							mAnimSlotIndex 						= (nonEmptySlots[0].mSlotID - (nonEmptySlots[0].mSlotID % (int)itemListElement.GetItemOrder().x)) / (int)itemListElement.GetItemOrder().x;
							indexToPanTo 						= mAnimSlotIndex - 2;
						}
					}
					// Strictly greater than zero: row 0, or a negative row from the minus-two
					// offset, leaves the list where it is. Targets past the last row are ignored.
					if(indexToPanTo > 0)
					{
						if(indexToPanTo < itemListElement.GetItemOrder().y)
						{
							// This pan is not animated, unlike the one in DialogShowComplete; the
							// step size comes from ListElementItemSize.
							SCUtilities.PanContentsToIndex(itemListElement, ListElementItemSize(itemListElement), indexToPanTo, false);
						}	
					}
				}
			}
		}
	}

	/// <summary>
	/// The tutorial handler sees every button tag first. A true result means it took the tap, and
	/// this scene does nothing more.
	/// </summary>
	public void HandleButtonAction(int inButtonTag)
	{
		//SEND EVENT TO TUTORIAL
		bool tutorialFlag							= SCTutorialManager.Instance().GetTutorialHandler().ChefStoreSceneButtonTappedCallback((uint)inButtonTag);
		
		if(tutorialFlag == false)
		{
			switch(inButtonTag)
			{
				// Tag 10248 is also the tag CanCloseDialog and CloseDialog report to the tutorial.
				// The star-up check runs before the close request.
				case 10248:
				{
					CheckForStarUpDialog();
					CloseDialog();
				}
				break;
			}
		}
	}

	/// <summary>
	/// Shows tutorial step 221 and the star-up goal dialog only at user level 9 while that step is
	/// not completed; otherwise it does nothing.
	/// </summary>
	public void CheckForStarUpDialog()
	{
		uint currentlevel 								= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
		if(currentlevel == 9 && !SCTutorialManager.Instance().IsTutorialStepCompleted(221))
		{
			SCTutorialManager.Instance().ShowTutorialStep(221);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStarUpGoalDialogUI(true);
		}
	}

	/// <summary>
	/// Pressed look: switches the sibling tagged 9257 to its second graphic, and only when it has
	/// more than one. ListItemTapEnded and ListItemTapCanceled switch it back to the first.
	/// </summary>
	public void ListItemTapBegin(System.Object inObject)
	{
		if(inObject != null)
		{
			// inObject must be a CControlElement; the cast throws for any other non-null type.
			CRenderElement renditionElement 	= ((CControlElement)inObject).renderElement;
			CRenderElement containerElement 	= renditionElement.GetParentElement();
			if(containerElement != null)
			{
				CRenderElement shadeElement 			= containerElement.ChildWithTag(9257);
				if(shadeElement != null && shadeElement.GetGraphics().Count > 1)
				{
					shadeElement.SetCurrentGraphicsIndex(1);
				}
			}
		}
	}

	public void ListItemTapEnded(System.Object inObject)
	{
		if(inObject != null)
		{
			// The tutorial callback receives the list's tag 9253 rather than a slot tag. When it
			// returns true, the tap is consumed and nothing below runs.
			bool tutorialFlag							= SCTutorialManager.Instance().GetTutorialHandler().ChefStoreSceneButtonTappedCallback(9253);
			if(tutorialFlag == false)
			{
				CRenderElement renditionElement 		= ((CControlElement)inObject).renderElement;
				CRenderElement containerElement 		= renditionElement.GetParentElement();
				if(containerElement != null)
				{
					CRenderElement shadeElement 			= containerElement.ChildWithTag(9257);
					if(shadeElement != null && shadeElement.GetGraphics().Count > 1)
					{
						shadeElement.SetCurrentGraphicsIndex(0);
					}

					//GET THE LIST ELEMENT AND ITS INDEXES
					CRenderElement 	backContentElement		= renderElement.ChildWithTag(9255);
					CListElement 	itemListElement			= backContentElement.ChildWithTag<CListElement>(9253, true);
					
					CPoint 			cListOrder				= itemListElement.GetItemOrder();
					CPoint 			index					= itemListElement.GetCurrentIndex();
					
					// The slot comes from the list's current index, not from inObject. Flat index
					// = column + row * columns; on a two-column grid, column 1 of row 2 gives 1 +
					// 2 * 2 = 5.
					int 			selectedIndex			= (int)index.x + (int)index.y * (int)cListOrder.x;

					if(selectedIndex >= 0)
					{
						
						// Indices below the unlocked slot count are real sale slots. The special
						// cells start at that count, matching the numbering in
						// ListElementItemOrder.
						int  			numberOfSlots					= SCChefStoreManager.Instance.GetUnlockedSlotCount();
						if(selectedIndex >= 0 && selectedIndex < numberOfSlots)
						{
							// Real slots are looked up by their flat list index; the handlers
							// below then receive the slot's own mSlotID.
							SCChefStoreSlotInfo saleSlotInfo			= SCChefStoreManager.Instance.GetSaleSlotInfo(selectedIndex);
							uint 			saleState				= (uint)saleSlotInfo.mSaleStatus;
							
							// A slot with a request still flagged as sent to the server ignores
							// taps. Statuses not listed in the switch, such as sold to others,
							// also do nothing.
							if(saleSlotInfo.mIsSentToServer == false)
							{
								switch(saleState)
								{
									case (uint)SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty:
				                    {
										SCAudioManager.SC_PLAY_SFX("tap");
										EmptySlotTapped(saleSlotInfo.mSlotID);
				                    }
				                    break;
				                    
				                    case (uint)SCChefStoreSlotStates.eSCChefStoreSlotStateKeptForSale:
				                    {
										SCAudioManager.SC_PLAY_SFX("tap");
										KeptForSaleSlotTapped(saleSlotInfo.mSlotID, 0);
				                    }
									break;
				                    
				                    case (uint)SCChefStoreSlotStates.eSCChefStoreSlotStateSold:
				                    {
										SCAudioManager.SC_PLAY_SFX("tap");
										SoldSlotTapped(saleSlotInfo.mSlotID);
				                    }
				                    break;
								}
							}
						}
						else if(selectedIndex == mLockedFBSlotIndex)
						{
							// The locked FB cell takes the player to adding FB friends.
							SCAudioManager.SC_PLAY_SFX("tap");
							SCFacebookFriend.Instance.AddFacebookFriend();
						}
						else if(selectedIndex == mBuySlotIndex)
						{
							// Cash is compared before anything changes. The slot number sent in
							// the purchase event is the count read before UnlockNewSlot, plus one.
							uint cashCount			= (uint)SCUserDetailsManager.Instance.GetCashCount();
							uint slotUnlockAmount	= (uint)SCChefStoreConfigManager.Instance.GetSlotUnlockCash();
							
							SCAudioManager.SC_PLAY_SFX("tap");
							
							if(slotUnlockAmount <= cashCount)
							{
								// The order here is: record the spent amount, unlock the slot and
								// reload the list, then spend the cash and send the analytics
								// events.
								SCUserDetailsManager.Instance.SetChefStoreSpentAmountForPlot((int)slotUnlockAmount);
								UnlockNewSlot();
								SCUserDetailsManager.Instance.SpendCash((int)slotUnlockAmount, true);
								SCEventManager.Instance.SendCashSinksByLevelEvent(17, (int)slotUnlockAmount);
								SCEventManager.Instance.SendChefsStoreSlotPurchasedEvent(numberOfSlots + 1);
							}
							else
							{
								// Not enough cash opens the in-app scene for cash, and no slot is
								// unlocked.
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
							}
						}
						else if(selectedIndex == mNativeAdIndex)
						{
							// Native ad info 6 is the same entry ListElementItemOrder checked when
							// it placed this cell; it is checked again before showing.
							SCNativeAdInfo cNativeAdInfo = SCAdConfigManager.Instance.GetNativeAdInfoWithId(6);
							if(SCAdManager.Instance.CanShowNativeAd(cNativeAdInfo))
							{
								SCAdManager.Instance.ShowNativeAdView(cNativeAdInfo);
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Releases the pressed look set by ListItemTapBegin when the touch is cancelled.
	/// </summary>
	public void ListItemTapCanceled(System.Object inObject)
	{
		if(inObject != null)
		{
			CRenderElement renditionElement 	= ((CControlElement)inObject).renderElement;
			CRenderElement containerElement 	= renditionElement.GetParentElement();
			if(containerElement != null)
			{
				CRenderElement shadeElement 			= containerElement.ChildWithTag(9257);
				if(shadeElement != null && shadeElement.GetGraphics().Count > 1)
				{
					shadeElement.SetCurrentGraphicsIndex(0);
				}
			}
		}
	}
	
	/// <summary>
	/// Tap on a purchaser's name board, hooked up in FillItemInfoForElement. Like ListItemTapEnded,
	/// it reads the list's current index and flattens it as column + row * columns.
	/// </summary>
	public void NameBoardTapEnded(System.Object inObject)
	{
		CRenderElement 	backContentElement		= renderElement.ChildWithTag(9255);
		CListElement 	itemListElement			= backContentElement.ChildWithTag<CListElement>(9253, true);

		//GET INDEXES
		CPoint 			cListOrder				= itemListElement.GetItemOrder();
		CPoint 			index					= itemListElement.GetCurrentIndex();
		
		int 			selectedIndex			= (int)index.x + (int)index.y * (int)cListOrder.x;
		
		if(selectedIndex >= 0)
		{
			VisitProfileAtIndex(selectedIndex);
		}
	}

	/// <summary>
	/// Runs once the show animation ends. In the player's own scene it sends the store visit; when
	/// FB slots can be unlocked, it drops any pending pan and shows the FB alert instead.
	/// </summary>
	public void DialogShowComplete(System.Object inObject)
	{
		CRenderElement 	backContentElement		= renderElement.ChildWithTag(9255);
		CListElement 	itemListElement			= backContentElement.ChildWithTag<CListElement>(9253, true);
		bool			showFBSlotUnlock		= false;

		if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		{
			//SEND QUERIES TO SERVER
			SCChefStoreManager.Instance.VisitChefStore();

			//NON TARGETTED UPDATES
			if(SCChefStoreManager.Instance.CanUnlockFBSlots())
			{
				mAnimSlotIndex 					= -1;
				showFBSlotUnlock				= true;
			}
		}
		
		//PAN
		if(itemListElement.CanScroll())
		{
			if(itemListElement.GetItemOrder().x > 0)
			{
				if(itemListElement.GetItemOrder().y > 0 && 0 <= mAnimSlotIndex)
				{
					if(mAnimSlotIndex < itemListElement.GetItemOrder().y)
					{
						SCUtilities.PanContentsToIndex(itemListElement, ListElementItemSize(itemListElement), mAnimSlotIndex, true);	
					}
				}
			}
		}

		if(showFBSlotUnlock)
		{
			// The alert coroutine runs on CCoroutineCreator's instance rather than on this
			// component.
			CCoroutineCreator.Instance().StartCoroutine( ShowFBSlotAlert() );
		}

		// Cleared so the row stored by SetupScene drives one pan only.
		mAnimSlotIndex = -1;
	}

	/// <summary>
	/// Waits one second, then fills the localized FB slot message with the current unlocked FB slot
	/// count and shows it with an OK button.
	/// </summary>
	private IEnumerator ShowFBSlotAlert()
	{
        yield return new WaitForSeconds(1);

        string msg = CLocalizationManager.Instance().GetLocalizedStringForKey("FB_CHF_SLT_D");
		msg = CUtilities.CStringWithFormat(msg, new string[]{SCChefStoreManager.Instance.GetUnlockedFBSlotsCount().ToString()});

		SCUtilities.ShowAlertDialogForString("FB_CHF_SLT_H", msg, 162, "OK", string.Empty);

        yield return null;
    }

	public void DialogShowWillStart(System.Object inObject)
	{
		
	}

	/// <summary>
	/// After the dialog hides, asks the tile map scene, if there is one, to refresh its store
	/// items, then removes all update selectors registered with the store manager.
	/// </summary>
	public void DialogHideComplete(CAnimation canimation = null)
	{
		//FORCE PARENT TO UPDATE ITS SLOT LIST
		SCTileMapScene			cTileMapScene	= SCGameObjectManager.Instance.GetTileMapScene();
		if(cTileMapScene != null)
		{
			cTileMapScene.ChefStoreItemsUpdated(null);
		}
		
		SCChefStoreManager.Instance.RemoveAllUpdateSelectors();
	}

	/// <summary>
	/// Only the player's own empty slots open the item pick scene for that slot id; when visiting,
	/// a tap on an empty slot does nothing.
	/// </summary>
	public void EmptySlotTapped(int inSlotId)
	{
		//CHECK
		if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		{
			CRenderElement 	backContentElement		= renderElement.ChildWithTag(9255);
			CListElement 	itemListElement			= backContentElement.ChildWithTag<CListElement>(9253, true);
			
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStoreItemPickScene((uint)inSlotId);
		}
	}
	
	/// <summary>
	/// In the own scene, shows the busy loader on the current cell and opens the delete dialog for
	/// the slot. When visiting, it tries to buy the slot's items, checking unlock level, then
	/// storage room, then coins. inCoinCredited is forwarded to the purchase request;
	/// BuyAnItemAtIndexWithCash passes the coins reported by the out-of-currency dialog.
	/// </summary>
	public void KeptForSaleSlotTapped(int inSlotId, int inCoinCredited)
	{
		//FIND THE ELEMENT
		///CHECK
		if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		{
			CRenderElement 	backContentElement		= renderElement.ChildWithTag(9255);
			CListElement 	itemListElement			= backContentElement.ChildWithTag<CListElement>(9253, true);
			
			CPoint 			index					= itemListElement.GetCurrentIndex();
			// The loader goes on the cell at the list's current index.
			CRenderElement	cRenderElement			= itemListElement.GetObjectAtIndex((int)index.x, (int)index.y);

			if(cRenderElement)
			{
				//ADD ANIMATION
				CRenderElement 	connLoaderElement		= cRenderElement.ChildWithTag((uint)9303);

				CAnimatorHelper connLoadingAnim 		= SCSchemaManager.Instance.LoadAnimationForElement(connLoaderElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/connection_busy_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", true, 1, null);
				//Force the Anim to set alwaysPlay to true
				connLoadingAnim.AlwaysPlay 				= true;	
			}
			
			
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefStoreItemDeleteDialog(inSlotId);
		}
		else
		{
			//CHECK IF BUYABLE
			SCChefStoreSlotInfo cSlotInfo 				= SCChefStoreManager.Instance.GetSaleSlotInfo(inSlotId);
			SCGameEntity 		cGameEntity				= SCGameEntityManager.Instance.GetGameEntity((uint)(cSlotInfo.mItermID));
			
			if(cSlotInfo != null && cGameEntity != null)
			{
				// Items that unlock above the user's level can't be bought; the method returns
				// without any dialog.
				if(cGameEntity.GetUnlockLevel() <= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber())
				{
					bool buyStatus						= false;
					SCStorageSubTypes storageType		= SCStorageSubTypes.eSCStorageTypeNone;
					
					//THIS CAN THROW AN OUT OF STORAGE FULL DIALOG. CHECK FOR SPACE
					int currentCount					= 0;
					int	maxCount						= 0;
					int futureCount						= 0;
					
					if(cGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
					{
						currentCount					= SCGameStateManager.Instance.GetAvailableRecipeCount();
						maxCount						= SCGameStateManager.Instance.GetMaxAvailableRecipeCount();
						futureCount						= currentCount + cSlotInfo.mSaleCount;
						buyStatus						= (futureCount <= maxCount);
						storageType						= SCStorageSubTypes.eSCStorageTypePantry;
					}
					else if(cGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
					{
						currentCount					= SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredientsCount();
						maxCount						= SCGameStateManager.Instance.GetMaxWoodenCabinetIngredientsCount();
						futureCount						= currentCount + cSlotInfo.mSaleCount;
						buyStatus						= (futureCount <= maxCount);
						storageType						= SCStorageSubTypes.eSCStorageTypeWoodenCabinet;
					}
					
					//CONTINUE
					if(buyStatus == true)
					{
						// Coins already committed to pending purchases are subtracted first. With
						// 100 coins and 30 pending, 70 are available; a price of 90 fails, and the
						// dialog below asks for 90 + 30 = 120.
						int userCoinsCount				= SCUserDetailsManager.Instance.GetCoinsCount();
						int userCoinsCountPending		= SCChefStoreManager.Instance.GetAllPendingItemsPriceCount();
						userCoinsCount					-= userCoinsCountPending;
						
						if(userCoinsCount >= cSlotInfo.mSalePrice)
						{
							//ADD ANIMATION
							CRenderElement		backContentElement		= renderElement.ChildWithTag(9255);
							CListElement 		itemListElement			= backContentElement.ChildWithTag<CListElement>(9253, true);
							
							CPoint 				index					= itemListElement.GetCurrentIndex();
							CRenderElement		cRenderElement			= itemListElement.GetObjectAtIndex((int)index.x, (int)index.y);
							// The loader on the cell is only shown when strict purchase from the
							// food truck is enabled in the game variables config.
							if(cRenderElement != null && SCGameVariablesConfigManager.Instance().IsStrictPurchaseFromFoodTruck())
							{
								CRenderElement 	connLoaderElement		= cRenderElement.ChildWithTag((uint)9303);
								CAnimatorHelper connLoadingAnim 		= SCSchemaManager.Instance.LoadAnimationForElement(connLoaderElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/connection_busy_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", true, 1, null);
								//Force the Anim to set alwaysPlay to true
								connLoadingAnim.AlwaysPlay 				= true;	
							}

							//Frindge case of sold item in the slot persiting as bought even when buy failed due network issues..For analytics..
							if(cGameEntity != null)
							{
								SCEventManager.Instance.SendChefStore_PlayerVisitAndPurchaseEvent(cGameEntity.GetEntityName(),cSlotInfo.mSaleCount,cSlotInfo.mSalePrice);
							}
							
							// UpdatePurchasedItemAtIndex receives the slot index when the store
							// manager answers.
							SCChefStoreManager.Instance.RequestForPurchaseOfItem(inSlotId, inCoinCredited, new CSelectorWithParam(UpdatePurchasedItemAtIndex));
						}
						else
						{
							// If the player gets more coins through the dialog,
							// BuyAnItemAtIndexWithCash retries the purchase for the list's current
							// cell.
							SCEventManager.Instance.SetBypassGlobalVariables("Store_Items", 13);
							
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, (uint)(cSlotInfo.mSalePrice + userCoinsCountPending), new CSelectorWithParam(BuyAnItemAtIndexWithCash), null);
						}
					}
					else
					{
						if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
						{
							// The storage full dialog receives the storage type chosen above; for
							// other entity types this is eSCStorageTypeNone.
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog((int)storageType, true);
						}
						else
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog((int)storageType, false);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Retry path from the out-of-currency dialog. inData is cast to SCOutOfCurrencyDialog, so any
	/// other non-null type throws; null leaves coinsRequiredForBuy at 0.
	/// </summary>
	public void BuyAnItemAtIndexWithCash(System.Object inData)
	{
		SCOutOfCurrencyDialog		cOutOfCurrencyDialog	= (SCOutOfCurrencyDialog)inData;
		
		int							coinsRequiredForBuy		= 0;
		if(cOutOfCurrencyDialog != null)
		{
			coinsRequiredForBuy							= (int)cOutOfCurrencyDialog.GetCoinsRequired();
		}
		
		//FIND THE ITEM CLICKED
		CRenderElement 	cBackContentElement			= renderElement.ChildWithTag(9255);
		CListElement 	cItemListElement			= cBackContentElement.ChildWithTag<CListElement>(9253, true);
		
		CPoint 			cListOrder					= cItemListElement.GetItemOrder();
		CPoint 			index						= cItemListElement.GetCurrentIndex();
		
		// Here the row is multiplied by the column count as floats before the cast. For
		// whole-number list coordinates this gives the same index as the integer form used
		// elsewhere.
		int 			selectedIndex				= (int)index.x + (int)(index.y * cListOrder.x);
		
		if(selectedIndex >= 0)
		{
			KeptForSaleSlotTapped(selectedIndex, coinsRequiredForBuy);
		}
	}
	
	/// <summary>
	/// Opens the restaurant of the player who bought the slot, only for real slots with a non-empty
	/// purchaser id. Before switching, it records the visit source and friend name and disables the
	/// list. After the switch it drops the store update selectors and closes the dialog.
	/// </summary>
	public void VisitProfileAtIndex(int inIndex)
	{
		int numberOfSlots					= SCChefStoreManager.Instance.GetUnlockedSlotCount();
		if(inIndex < numberOfSlots)
		{
			SCChefStoreSlotInfo cSlotInfo	= SCChefStoreManager.Instance.GetSaleSlotInfo(inIndex);
			if(cSlotInfo.mPurchasedUserId.Length > 0)
			{
				SCEventManager.Instance.SendChefStore_PlayerVisitEvent();
				SCUserStateManager.Instance.SetVisitSource(SCFriendVisitSource.eSCFriendVisitSourceChefStore);	
				SCUserStateManager.Instance.SetFriendName(cSlotInfo.mPurchasedUserName);

				SCUserInterfaceScene uiScene 		= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				CRenderElement containerElement 	= renderElement.ChildWithTag(9255);
				CListElement listElement			= containerElement.ChildWithTag<CListElement>(9253, true);
				listElement.SetListEnable(false);
				uiScene.ShowFriendRestaurantWithID(cSlotInfo.mPurchasedUserId);
				SCChefStoreManager.Instance.RemoveAllUpdateSelectors();
				CloseDialog();
			}
		}
	}

	/// <summary>
	/// Plays the reveal for unlocked FB slot cells. Each cell's element tagged 9924 is shown with a
	/// star blast, staggered by 0.25 s per cell, and list input is locked. Two seconds later
	/// FBSlotUnlockAnimDidEnd runs and re-enables the list.
	/// </summary>
	public void UnlockFBSlots()
	{
		CRenderElement 	backContentElement		= renderElement.ChildWithTag(9255);
		CListElement 	itemListElement			= backContentElement.ChildWithTag<CListElement>(9253, true);

		CPoint 			cltemListOrder				= itemListElement.GetItemOrder();
		CPoint 			selectedIndex				= new CPoint();
		if(SCChefStoreManager.Instance.CanUnlockFBSlots() && cltemListOrder.x > 0)
		{
			for (int bunnyCount = 0; bunnyCount < mUnlockedFBSlotIndices.Count; bunnyCount++) 
			{
				// Converts the flat index back to a grid position: column = index % columns, row =
				// (index - column) / columns. Index 7 with two columns gives column 1, row 3.
				selectedIndex.x					= mUnlockedFBSlotIndices[bunnyCount] % (int)cltemListOrder.x;
				selectedIndex.y					= (mUnlockedFBSlotIndices[bunnyCount] - selectedIndex.x) / cltemListOrder.x;
				
				CRenderElement	cRenderElement	= itemListElement.GetObjectAtIndex((int)selectedIndex.x, (int)selectedIndex.y);
				if(cRenderElement != null)
				{
					CRenderElement unlockedFBElement	= cRenderElement.ChildWithTag((uint)9924);
					if(unlockedFBElement != null)
					{
						unlockedFBElement.SetIsVisible(true);
						SCUserInterfaceScene stackScene		= SCUserInterfaceManager.Instance().GetUserInterfaceScene();

						AniamtionSelector cPreAnimDidEndAnimDelegate		= null;

						if(bunnyCount == mUnlockedFBSlotIndices.Count - 1)
						{
							cPreAnimDidEndAnimDelegate						= null;
						}

						CAnimatorHelper blastAnimElement	= SCSchemaManager.Instance.LoadAnimationForElement(unlockedFBElement, stackScene.renderScene, "ui/star_blast_anim", string.Empty, "assets/images/particles", false, 1, cPreAnimDidEndAnimDelegate);
						blastAnimElement.AlwaysPlay			= true;
						if(blastAnimElement != null)
						{
							// Delay grows with position in the list: the third cell (bunnyCount 2)
							// starts after 0.5 s.
							blastAnimElement.SetDelay(bunnyCount * 0.25f);
						}

						// List input stays off until FBSlotUnlockAnimDidEnd sets the control
						// active again. It is only switched off when at least one cell has the
						// element tagged 9924.
						itemListElement.controlElement.SetIsActive(false);
					}
				}
			}
			
			// Scheduled whenever the outer check passes, even if the loop found no cell.
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelectorWithParam(FBSlotUnlockAnimDidEnd), this, 2f);
		}
	}
	
	/// <summary>
	/// Collects a sold slot in the player's own scene. It shows the loader on the current cell and
	/// credits the sale price unless the slot is already flagged as sent to the server. Then it
	/// asks the store manager to clear the slot, with UpdateItemAtIndex rebuilding the cell
	/// afterwards.
	/// </summary>
	public void SoldSlotTapped(int inSlotId)
	{
		//CHECK
		if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		{
			SCChefStoreSlotInfo cSlotInfo 				= SCChefStoreManager.Instance.GetSaleSlotInfo(inSlotId);
			
			CRenderElement 	backContentElement		= renderElement.ChildWithTag(9255);
			CListElement 	itemListElement			= backContentElement.ChildWithTag<CListElement>(9253, true);
			
			CPoint 			index					= itemListElement.GetCurrentIndex();
			CRenderElement	cRenderElement			= itemListElement.GetObjectAtIndex((int)index.x, (int)index.y);
			
			if(cRenderElement)
			{
				//ADD ANIMATION
				CRenderElement 	connLoaderElement		= cRenderElement.ChildWithTag((uint)9303);

				CAnimatorHelper connLoadingAnim 		= SCSchemaManager.Instance.LoadAnimationForElement(connLoaderElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/connection_busy_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", true, 1, null);
				//Force the Anim to set alwaysPlay to true
				connLoadingAnim.AlwaysPlay 				= true;	
			}
			
			if(cSlotInfo.mIsSentToServer == false)
			{
				//GET THE RENDER POSITION
				CPoint							cListOrder					= itemListElement.GetItemOrder();

				// Slot id to grid position: x holds the row (floor of id / columns) and y the
				// column (id % columns), so GetObjectAtIndex receives (column, row). Id 5 with two
				// columns gives row 2, column 1.
				CPoint							itemIndex					= CGeometry.CPointMake((float)Math.Floor(inSlotId / cListOrder.x), inSlotId % cListOrder.x);
				CRenderElement					cSlotElement				= itemListElement.GetObjectAtIndex((int)itemIndex.y, (int)itemIndex.x);
				CRect 							touchRect					= SCUserInterfaceManager.Instance().GetUIRect(cSlotElement.GetTouchRect());
				// The coin animation starts at the cell's touch origin in UI coordinates, with
				// half the touch width and height.
				CRect							tempRect					= CGeometry.CRectMake(touchRect.origin.x, touchRect.origin.y, (touchRect.size.width / 2), (touchRect.size.height / 2));
				
				SCAudioManager.SC_PLAY_SFX("sfx_coins_gain");
				// Coins are added locally before the clear request is sent, and the event reports
				// the same amount.
				SCUserDetailsManager.Instance.AddToCoinsCount(cSlotInfo.mSalePrice, false);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCoinsCollectingAnimation(tempRect, cSlotInfo.mSalePrice);
				
				SCEventManager.Instance.SendCoinSourcesByLevelEvent(2, cSlotInfo.mSalePrice);
			}
			
			SCChefStoreManager.Instance.ClearAnItemKeptForSale(inSlotId, new CSelectorWithParam(UpdateItemAtIndex));
			
		}
	}
	
	/// <summary>
	/// Own scene only. Unlocks the next slot on the store manager and reloads the list. When the
	/// layout has more than four rows, it slides the list by the overflow of a reference cell's
	/// right edge. Finally it saves the user state.
	/// </summary>
	public void UnlockNewSlot()
	{
		//CHECK
		if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		{
			SCChefStoreManager.Instance.UnlockNextSlot();

			CRenderElement 	cBackContentElement			= renderElement.ChildWithTag(9255);
			CListElement 	itemListElement				= cBackContentElement.ChildWithTag<CListElement>(9253, true);

			CPoint 			cListOrder					= itemListElement.GetItemOrder();
			// The reference cell is column 0 of the last row when there are more than four rows,
			// otherwise row 1. Both frames are read before ReloadData, so the slide uses the old
			// positions.
			CRenderElement	lastCell					= itemListElement.GetObjectAtIndex(0, (cListOrder.y > 4 ? (int)cListOrder.y - 1 : 1));
			CRect           itemListRect                = itemListElement.renderElement.GetFrame();
            CRect           lastCellRect                = lastCell.GetFrame();

			itemListElement.ReloadData(false, 500, false, 0.3f);

			if(cListOrder.y > 4)
			{
                // Slides left by how far the cell's right edge passes the list's width. A cell at
                // x 900 with width 200 in a list 1000 wide gives a slide of -100.
                itemListElement.SlideBy(-(int)((lastCellRect.origin.x + lastCellRect.size.width) - itemListRect.size.width), 0);
			}
			
			//=== SAVE THE DATA TO SERVER
			SCUserStateManager.Instance.SaveUserStateForPlayer(true, false);
		}
	}
	
	/// <summary>
	/// Sets the add-slot label: CS_ADD in the player's own scene, CS_EMPTY when visiting.
	/// </summary>
	public void UpdateAddItem(CRenderElement inListItem)
	{
		if(inListItem != null)
		{
			CTextImageElement contentTextElement		= inListItem.ChildWithTag<CTextImageElement>(11250, true);
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
			{
				contentTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CS_ADD"));
			}
			else
			{
				contentTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CS_EMPTY"));
			}
		}
	}
	
	/// <summary>
	/// Fills a sale cell already loaded by FillItemInfoForElement, returning early when the item id
	/// has no game entity. A cell is locked only when visiting and the item unlocks above the
	/// user's level; then the icon tagged 9274 and the unlock level text are filled. Otherwise the
	/// image tagged 9259 is filled, element 11249 gets the count as text such as 3x, and element
	/// 11248 gets the price.
	/// </summary>
	public void UpdateSaleItem(CRenderElement inListItem, int inIndex)
	{
		if(inListItem != null)
		{
			SCChefStoreSlotInfo cSlotInfo						= SCChefStoreManager.Instance.GetSaleSlotInfo(inIndex);
			SCGameEntity 		cGameEntity						= SCGameEntityManager.Instance.GetGameEntity((uint)(cSlotInfo.mItermID));
			if (cGameEntity == null)
			{
				return ;
			}

			bool				lockedStatus					= false;
			uint  				userLevel						= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			uint				unlockLevel						= (uint)cGameEntity.GetUnlockLevel();
			
			//CHECK IF THE ITEM IS SOLD ON UI MODE ONLY
			if(SCUserSceneManager.Instance().GetCurrentUserScene() != SCUserSceneTag.eSCUserSceneSelf && unlockLevel > userLevel)
			{
				lockedStatus	= true;
			}
			
			if(lockedStatus == true)
			{
				CRenderElement 	iconElement							= inListItem.ChildWithTag((uint)9274);
				
				if(cGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
				{
					iconElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					SCGameObjectManager.Instance.FillRecipeForElement(iconElement, cSlotInfo.mItermID, SCCookStates.eSCCookStateComplete, true);
				}
				else if(cGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
				{
					iconElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					
					iconElement.SetInfo(cGameEntity);
					
					dialogScene.LoadEntityImageToElement(iconElement);
				}
				
				CTextImageElement 	unlockLevelTextElement		= inListItem.ChildWithTag<CTextImageElement>(11275, true);
				string 				templateString				= CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
				// The localized UNLOCKS_AT_LEVEL template receives the entity's unlock level as
				// its only argument.
				unlockLevelTextElement.SetText(CUtilities.CStringWithFormat(templateString, new string[]{unlockLevel.ToString()}));
				
				CRenderElement		visitMeControl				= inListItem.ChildWithTag((uint)10274, false);
				
				if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
				{
					CRenderElement		profileDummy				= visitMeControl.ChildWithTag((uint)1027);
					CTextImageElement 	nameTextElement				= profileDummy.ChildWithTag<CTextImageElement>(11268, true);
					nameTextElement.SetText(cSlotInfo.mPurchasedUserName);
				}
			}
			else
			{
				CRenderElement 	imageElement						= inListItem.ChildWithTag((uint)9259);
				if(cGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
				{
					imageElement.ClearGraphics();
					imageElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					SCGameObjectManager.Instance.FillRecipeForElement(imageElement, cSlotInfo.mItermID, SCCookStates.eSCCookStateComplete, true);
				}
				else	if(cGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
				{
					imageElement.ClearGraphics();
					imageElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					
					imageElement.SetInfo(cGameEntity);
					
					dialogScene.LoadEntityImageToElement(imageElement);
				}
				
				CTextImageElement 	coinTextElement					= inListItem.ChildWithTag<CTextImageElement>(11249, true);
				coinTextElement.SetText(cSlotInfo.mSaleCount + "x");
				
				CTextImageElement 	countTextElement				= inListItem.ChildWithTag<CTextImageElement>(11248, true);
				countTextElement.SetText(cSlotInfo.mSalePrice.ToString());
			}
		}
	}
	
	/// <summary>
	/// Same pattern as UpdateSaleItem for sold cells. Locked cells get the icon and unlock level.
	/// Others get the image tagged 9254, the price in 11266, the purchaser's name when in the own
	/// scene, and the count in 11391.
	/// </summary>
	public void UpdateSoldItem(CRenderElement inListItem, int inIndex)
	{
		if(inListItem != null)
		{
			SCChefStoreSlotInfo cSlotInfo						= SCChefStoreManager.Instance.GetSaleSlotInfo(inIndex);
			SCGameEntity 		cGameEntity						= SCGameEntityManager.Instance.GetGameEntity((uint)(cSlotInfo.mItermID));
			if (cGameEntity == null)
			{
				return ;
			}
			
			bool				lockedStatus					= false;
			uint  				userLevel						= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			uint				unlockLevel						= (uint)cGameEntity.GetUnlockLevel();
			
			//CHECK IF THE ITEM IS SOLD ON UI MODE ONLY
			if(SCUserSceneManager.Instance().GetCurrentUserScene() != SCUserSceneTag.eSCUserSceneSelf && unlockLevel > userLevel)
			{
				lockedStatus	= true;
			}
			
			if(lockedStatus == true)
			{
				CRenderElement 	iconElement						= inListItem.ChildWithTag((uint)9274);
				if(cGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
				{
					iconElement.ClearGraphics();
					iconElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					SCGameObjectManager.Instance.FillRecipeForElement(iconElement, cSlotInfo.mItermID, SCCookStates.eSCCookStateComplete, true);
				}
				else	if(cGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
				{
					iconElement.ClearGraphics();
					iconElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					
					iconElement.SetInfo(cGameEntity);
					
					dialogScene.LoadEntityImageToElement(iconElement);
				}
				
				CTextImageElement 	unlockLevelTextElement			= inListItem.ChildWithTag<CTextImageElement>(11275, true);
				string 				templateString					= CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
				unlockLevelTextElement.SetText(CUtilities.CStringWithFormat(templateString, new string[]{unlockLevel.ToString()}));
				
				CRenderElement		visitMeControl					= inListItem.ChildWithTag((uint)10274, false);
				
				if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
				{
					CRenderElement		profileDummy					= visitMeControl.ChildWithTag((uint)1027);
					CTextImageElement 	nameTextElement					= profileDummy.ChildWithTag<CTextImageElement>(11268, true);
					nameTextElement.SetText(cSlotInfo.mPurchasedUserName);
				}
			}
			else
			{
				CRenderElement 	imageElement					= inListItem.ChildWithTag((uint)9254);
				
				if(cGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
				{
					imageElement.ClearGraphics();
					imageElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					SCGameObjectManager.Instance.FillRecipeForElement(imageElement, cSlotInfo.mItermID, SCCookStates.eSCCookStateComplete, true);
				}
				else	if(cGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
				{
					imageElement.ClearGraphics();
					imageElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					
					imageElement.SetInfo(cGameEntity);
					
					dialogScene.LoadEntityImageToElement(imageElement);
				}
				
				CTextImageElement 	coinTextElement					= inListItem.ChildWithTag<CTextImageElement>(11266, true);
				coinTextElement.SetText(cSlotInfo.mSalePrice.ToString());
				
				CRenderElement		visitMeControl					= inListItem.ChildWithTag((uint)10267, false);
				if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
				{
					CRenderElement		profileDummy					= visitMeControl.ChildWithTag((uint)1027);
					CTextImageElement 	nameTextElement					= profileDummy.ChildWithTag<CTextImageElement>(11268, true);
					nameTextElement.SetText(cSlotInfo.mPurchasedUserName);
				}

				CTextImageElement 	countTextElement				= inListItem.ChildWithTag<CTextImageElement>(11391, true);
				countTextElement.SetText(cSlotInfo.mSaleCount + "x");
			}
		}
	}
	
	/// <summary>
	/// Builds a new cell for the list. Real slots, and in the player's own scene the special cells,
	/// get a fresh hidden CRenderElement on a new GameObject, filled by FillItemInfoForElement. Any
	/// other index returns null: with 9 cells on a two-column grid, the second position of row 4 is
	/// index 9 and gets no cell.
	/// </summary>
	private CRenderElement GetItemAtIndex(int inX, int inY)
	{
		CRenderElement 	cBackContentElement			= renderElement.ChildWithTag(9255);
		CListElement 	itemListElement				= cBackContentElement.ChildWithTag<CListElement>(9253, true);
		
		CPoint 			cListOrder					= itemListElement.GetItemOrder();
		int 			selectedIndex				= inX + inY * (int)cListOrder.x;
		
		
		//CREATE THE ELEMENT
		CRenderElement 	cItemElement				= null;
		
		int  			numberOfSlots				= SCChefStoreManager.Instance.GetUnlockedSlotCount();
		if(selectedIndex < numberOfSlots)
		{
			cItemElement							= (new GameObject()).AddComponent<CRenderElement>();
			cItemElement.SetIsVisible(false);
			cItemElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			FillItemInfoForElement(cItemElement, selectedIndex);
		}
		
		if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		{
			// Special indices are numbered upward from the unlocked slot count, so they do not
			// overlap the real slots handled above.
			if(selectedIndex == mBuySlotIndex
			   || selectedIndex == mLockedFBSlotIndex 
			   || IsUnlockedFBSlotIndex(selectedIndex) 
			   || selectedIndex == mNativeAdIndex)
			{
				cItemElement						= (new GameObject()).AddComponent<CRenderElement>();
				cItemElement.SetIsVisible(false);
				cItemElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				FillItemInfoForElement(cItemElement, selectedIndex);
			}
		}
		
		return cItemElement;
	}
	
	/// <summary>
	/// Rebuilds a cell from scratch. The cell kind comes from the slot's sale status, with sold to
	/// others drawn as sold; without slot info, the index picks locked FB, unlocked FB, native ad
	/// or, for anything else, buy. Children and animations are removed, the schema for that kind is
	/// loaded, the server loader is set and tap targets are added. Callers that keep a cell in
	/// place save its frame first and restore it afterwards.
	/// </summary>
	public void FillItemInfoForElement(CRenderElement inListItem, int inItemIndex)
	{
		SCChefStoreSlotInfo 	cChefStoreSlotInfo	= SCChefStoreManager.Instance.GetSaleSlotInfo(inItemIndex);

		int typeNumber 								= 0;

		// Null slot info is what marks a special cell; the extended state values share the switch
		// below with the slot states.
		if(cChefStoreSlotInfo != null)
		{
			typeNumber								= (int)cChefStoreSlotInfo.mSaleStatus;

			//Special Case 
			if(cChefStoreSlotInfo.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateSoldToOthers)
			{
				typeNumber							= (int)SCChefStoreSlotStates.eSCChefStoreSlotStateSold;
			}
		}
		else
		{
			if(inItemIndex == mLockedFBSlotIndex)
			{
				typeNumber							= (int)(SCChefStoreSlotExtendedStates.eSCChefStoreSlotExtendedStateLockedFB);
			}
			else if(IsUnlockedFBSlotIndex(inItemIndex))
			{
				typeNumber							= (int)(SCChefStoreSlotExtendedStates.eSCChefStoreSlotExtendedStateUnlockedFB);
			}
			else if(inItemIndex == mNativeAdIndex)
			{
				typeNumber							= (int)(SCChefStoreSlotExtendedStates.eSCChefStoreSlotExtendedStateNativeAd);
			}
			else
			{
				typeNumber							= (int)SCChefStoreSlotExtendedStates.eSCChefStoreSlotExtendedStateBuy;
			}
		}

		//RESET
		inListItem.RemoveAllAnimations();
		// Clears the previous schema's children, so the schema loaded below replaces them instead
		// of adding to them.
		inListItem.RemoveAllChilds(false);
		
		SCUserInterfaceScene stackScene				= SCUserInterfaceManager.Instance().GetUserInterfaceScene();
		
		//LOAD
		switch(typeNumber)
		{
		case (int)SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty:
		{
			SCSchemaManager.Instance.LoadSceneSchemaForElement(inListItem, stackScene.renderScene, "main_ui/list_add_item");
			inListItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			inListItem.SetIsVisible(true);
			inListItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
			inListItem.ClearGraphics();
			
			CTextImageElement 		addTextElement		= inListItem.ChildWithTag<CTextImageElement>(11250, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(addTextElement, "cs_add_item");

			//UPDATE
			UpdateAddItem(inListItem);
		}
		break;
			
		case (int)SCChefStoreSlotStates.eSCChefStoreSlotStateKeptForSale:
		{
			// Locked only while visiting another player and when the item unlocks above the
			// current user's level; in the own scene the sale schema is always used.
			bool  lockedStatus					= false;
			
			//CHECK IF THE ITEM IS SOLD ON UI MODE ONLY
			if(SCUserSceneManager.Instance().GetCurrentUserScene() != SCUserSceneTag.eSCUserSceneSelf)
			{
				uint  userLevel								= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				SCGameEntity 		cGameEntity				= SCGameEntityManager.Instance.GetGameEntity((uint)(cChefStoreSlotInfo.mItermID));
				if(cGameEntity != null)
				{
					uint  					unlockLevel				= (uint)cGameEntity.GetUnlockLevel();
					if(unlockLevel > userLevel)
					{
						lockedStatus	= true;
					}
				}
			}
			
			if(lockedStatus == true)
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(inListItem, stackScene.renderScene, "main_ui/list_unlock_item");
				inListItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				inListItem.SetIsVisible(true);
				inListItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
				inListItem.ClearGraphics();
				
				CControlElement		visitMeControl						= inListItem.ChildWithTag<CControlElement>(10274, false);
				
				if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
				{
					//CREATE NAME
					CAnimatorHelper visitAnim 					= SCSchemaManager.Instance.LoadAnimationForElement(visitMeControl.renderElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/player_visit_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", false, 1, null);
					visitAnim.AlwaysPlay						= true;

					//CREATE NAME
					CRenderElement				profileDummy							= visitMeControl.renderElement.ChildWithTag((uint)1027);
					
					//SET IMAGE
					CRenderElement				imageElement							= profileDummy.ChildWithTag((uint)9280);
					imageElement.ClearGraphics();
				
					if(cChefStoreSlotInfo.mPurchasedFBImageRef != null)
					{
						string					strFacebookId							= cChefStoreSlotInfo.mPurchasedFBId;
						Texture2D 				pFacebookProfilePictureTexture			= cChefStoreSlotInfo.mPurchasedFBImageRef;
						
						if(pFacebookProfilePictureTexture != null)
						{
							imageElement.UseTexture(pFacebookProfilePictureTexture);
						}
					}
					else
					{
						imageElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					}

					CTextImageElement 			nameTextElement							= profileDummy.ChildWithTag<CTextImageElement>(11268, true);
					nameTextElement.SetShouldDisplayAsTexImage(true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(nameTextElement, "cs_buy_name");
					
					CControlElement				nameBoardControl						= profileDummy.ChildWithTag<CControlElement>(9268, false);
					nameBoardControl.AddTarget(NameBoardTapEnded, CTouchEventType.CTouchEnd, null);
				}
				else
				{
					visitMeControl.renderElement.SetIsVisible(false);
				}
				
				CTextImageElement 				unlockTextElement						= inListItem.ChildWithTag<CTextImageElement>(11275, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(unlockTextElement, "cs_unlock_text");
				
				CTextImageElement 				cSoldTextElement						= inListItem.ChildWithTag<CTextImageElement>(11280, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(cSoldTextElement, "cs_sold_text");
				cSoldTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SOLD"));
				
				if(cChefStoreSlotInfo.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateKeptForSale)
				{
					cSoldTextElement.renderElement.SetIsVisible(false);
				}
			}
			else
			{
				// Unlocked sale cell: loads the sale schema and styles the price and count texts,
				// which UpdateSaleItem fills afterwards.
				SCSchemaManager.Instance.LoadSceneSchemaForElement(inListItem, stackScene.renderScene, "main_ui/list_sale_item");
				inListItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				inListItem.SetIsVisible(true);
				inListItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
				inListItem.ClearGraphics();
				
				CTextImageElement 				coinTextElement							= inListItem.ChildWithTag<CTextImageElement>(11248, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(coinTextElement, "cs_coin_val");
				
				CTextImageElement 				countTextElement						= inListItem.ChildWithTag<CTextImageElement>(11249, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(countTextElement, "cs_count_val");


				// The discount badge is shown only to visitors and only when the config flag is
				// non-zero; otherwise elements 11371 and 9371 are hidden.
				if(SCGameVariablesConfigManager.Instance().GetShouldShowFoodTruckDiscountPercent() != 0 
				   && SCUserSceneManager.Instance().GetCurrentUserScene() != SCUserSceneTag.eSCUserSceneSelf)
				{
					cChefStoreSlotInfo							= SCChefStoreManager.Instance.GetSaleSlotInfo(inItemIndex);

					SCGameEntity 									cSaleItemsGameEntity		= SCGameEntityManager.Instance.GetGameEntity((uint)cChefStoreSlotInfo.mItermID);
					if(cSaleItemsGameEntity != null)
					{
						int											priceForASingleItem			= cSaleItemsGameEntity.GetMaximumSalePrice();
						int											priceForAllItemsInTheSlot	= priceForASingleItem * cChefStoreSlotInfo.mSaleCount;
						// Discount against the full price of the slot. With a maximum single price
						// of 10 and 5 items the full price is 50, and a sale price of 40 gives (50
						// - 40) * 100 / 50 = 20, shown as 20%. Integer division truncates, and a
						// result of 0 or less hides the badge.
						int 										discountPercent				= ((priceForAllItemsInTheSlot - cChefStoreSlotInfo.mSalePrice) * 100) / priceForAllItemsInTheSlot;
				
						CTextImageElement 							percentTextElement			= inListItem.ChildWithTag<CTextImageElement>(11371, true);
						SCTextConfigManager.Instance().ApplyConfigToTextElement(percentTextElement, "cs_percent_val");

						if(discountPercent <= 0)
						{
							CRenderElement 	percentBGGraphic			= inListItem.ChildWithTag((uint)9371);
							percentBGGraphic.SetIsVisible(false);
							percentTextElement.renderElement.SetIsVisible(false);
						}
						else
						{
							percentTextElement.SetText(string.Format("{0}%", discountPercent));
						}
					}
				}
				else
				{
					//HIDE REQUIRED THINGS
					inListItem.ChildWithTag((uint)11371).SetIsVisible(false);
					inListItem.ChildWithTag((uint)9371).SetIsVisible(false);
				}
			}
			
			//UPDATE
			UpdateSaleItem(inListItem, inItemIndex);
			
		}
		break;
			
		case (int)SCChefStoreSlotStates.eSCChefStoreSlotStateSold:
		{
			// Same locked rule as the sale case: visiting, and the item unlocks above the user's
			// level.
			bool  lockedStatus					= false;
			
			//CHECK IF THE ITEM IS SOLD ON UI MODE ONLY
			if(SCUserSceneManager.Instance().GetCurrentUserScene() != SCUserSceneTag.eSCUserSceneSelf)
			{
				uint  userLevel								= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				SCGameEntity 		cGameEntity				= SCGameEntityManager.Instance.GetGameEntity((uint)(cChefStoreSlotInfo.mItermID));
				if(cGameEntity != null)
				{
					uint 					unlockLevel			= (uint)cGameEntity.GetUnlockLevel();
					if(unlockLevel > userLevel)
					{
						lockedStatus	= true;
					}
				}
			}
			
			if(lockedStatus == true)
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(inListItem, stackScene.renderScene, "main_ui/list_unlock_item");
				inListItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				inListItem.SetIsVisible(true);
				inListItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
				inListItem.ClearGraphics();
				
				CControlElement		visitMeControl						= inListItem.ChildWithTag<CControlElement>(10274, false);

				if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
				{
					//CREATE NAME
					CAnimatorHelper visitAnim 					= SCSchemaManager.Instance.LoadAnimationForElement(visitMeControl.renderElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/player_visit_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", false, 1, null);
					visitAnim.AlwaysPlay						= true;

					CRenderElement				profileDummy							= visitMeControl.renderElement.ChildWithTag((uint)1027);
					
					CRenderElement				imageElement							= profileDummy.ChildWithTag((uint)9280);
					imageElement.ClearGraphics();
					if(cChefStoreSlotInfo.mPurchasedFBImageRef != null)
					{
						string					strFacebookId							= cChefStoreSlotInfo.mPurchasedFBId;
						Texture2D 				pFacebookProfilePictureTexture			= cChefStoreSlotInfo.mPurchasedFBImageRef;
						
						if(pFacebookProfilePictureTexture != null)
						{
							imageElement.UseTexture(pFacebookProfilePictureTexture);
						}
					}
					else
					{
						imageElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					}
					
					CTextImageElement 			nameTextElement							= profileDummy.ChildWithTag<CTextImageElement>(11268, true);
					nameTextElement.SetShouldDisplayAsTexImage(true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(nameTextElement, "cs_buy_name");
					
					CControlElement					nameBoardControl						= profileDummy.ChildWithTag<CControlElement>(9268, false);
					nameBoardControl.AddTarget(NameBoardTapEnded, CTouchEventType.CTouchEnd, null);
				}
				else
				{
					visitMeControl.renderElement.SetIsVisible(false);
				}
				
				CTextImageElement 				unlockTextElement						= inListItem.ChildWithTag<CTextImageElement>(11275, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(unlockTextElement, "cs_unlock_text");
				
				CTextImageElement 				cSoldTextElement						= inListItem.ChildWithTag<CTextImageElement>(11280, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(cSoldTextElement, "cs_sold_text");
				cSoldTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SOLD"));
			}
			else
			{
				// Sold cell in the own scene or for an unlocked item. In the own scene the
				// purchaser's picture and name are shown, and the name board calls
				// NameBoardTapEnded so the owner can visit the buyer.
				SCSchemaManager.Instance.LoadSceneSchemaForElement(inListItem, stackScene.renderScene, "main_ui/list_sold_item");
				inListItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				inListItem.SetIsVisible(true);
				inListItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
				inListItem.ClearGraphics();
				
				CControlElement		visitMeControl						= inListItem.ChildWithTag<CControlElement>(10267, false);
				
				if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
				{
					//CREATE NAME
					CAnimatorHelper visitAnim 					= SCSchemaManager.Instance.LoadAnimationForElement(visitMeControl.renderElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/player_visit_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", false, 1, null);
					visitAnim.AlwaysPlay						= true;
					
					CRenderElement				profileDummy							= visitMeControl.renderElement.ChildWithTag((uint)1027);
					
					CRenderElement				imageElement							= profileDummy.ChildWithTag((uint)9280);
					imageElement.ClearGraphics();
					if(cChefStoreSlotInfo.mPurchasedFBImageRef != null)
					{
						string					strFacebookId							= cChefStoreSlotInfo.mPurchasedFBId;
						Texture2D 				pFacebookProfilePictureTexture			= cChefStoreSlotInfo.mPurchasedFBImageRef;
						
						if(pFacebookProfilePictureTexture != null)
						{
							imageElement.UseTexture(pFacebookProfilePictureTexture);
						}
					}
					else
					{
						imageElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					}

					CTextImageElement 			nameTextElement							= profileDummy.ChildWithTag<CTextImageElement>(11268, true);
					nameTextElement.SetShouldDisplayAsTexImage(true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(nameTextElement, "cs_buy_name");
					
					CControlElement				nameBoardControl							= profileDummy.ChildWithTag<CControlElement>(9268, false);
					nameBoardControl.AddTarget(NameBoardTapEnded, CTouchEventType.CTouchEnd, null);
				}
				else
				{
					visitMeControl.renderElement.SetIsVisible(false);
				}
				
				CTextImageElement 				coinTextElement							= inListItem.ChildWithTag<CTextImageElement>(11266, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(coinTextElement, "cs_coin_val");
				
				CRenderElement					chefHandLevelDummy						= inListItem.ChildWithTag((uint)9267);	
				CTextImageElement 				cSoldTextElement						= inListItem.ChildWithTag<CTextImageElement>(11281, true);
				CTextImageElement 				cAlreadyPurchasedTextElement			= inListItem.ChildWithTag<CTextImageElement>(11319, true);
				
				CRenderElement					chefHandLevelTag						= inListItem.ChildWithTag((uint)9333);	
				
				// The purchased text, the sold text and the element tagged 9267 are all raised by
				// 20 in z order.
				cAlreadyPurchasedTextElement.renderElement.SetZOrder(cAlreadyPurchasedTextElement.renderElement.GetZorder() + 20);
				cSoldTextElement.renderElement.SetZOrder(cSoldTextElement.renderElement.GetZorder() + 20);
				chefHandLevelDummy.SetZOrder(chefHandLevelDummy.GetZorder() + 20);
				
				// Sold to others shows the ALD_PURC text and keeps the element tagged 9333
				// visible. A slot sold by the player hides both and shows SOLD instead.
				if(cChefStoreSlotInfo.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateSoldToOthers)
				{
					cSoldTextElement.renderElement.SetIsVisible(false);
					
					SCTextConfigManager.Instance().ApplyConfigToTextElement(cAlreadyPurchasedTextElement, "cs_sold_out_text");
					cAlreadyPurchasedTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ALD_PURC"));
				}
				else
				{
					chefHandLevelTag.SetIsVisible(false);
					cAlreadyPurchasedTextElement.renderElement.SetIsVisible(false);
					
					SCTextConfigManager.Instance().ApplyConfigToTextElement(cSoldTextElement, "cs_sold_text");
					cSoldTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SOLD"));
				}
				
				CTextImageElement 				countTextElement						= inListItem.ChildWithTag<CTextImageElement>(11391, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(countTextElement, "cs_count_val");
				countTextElement.SetText(cChefStoreSlotInfo.mSaleCount + "x");
			}
			
			//UPDATE
			UpdateSoldItem(inListItem, inItemIndex);
		}
		break;
			
		// The buy cell shows the slot unlock cash price from the store config, the same amount
		// ListItemTapEnded compares against and charges.
		case (int)SCChefStoreSlotExtendedStates.eSCChefStoreSlotExtendedStateBuy:
		{
			SCSchemaManager.Instance.LoadSceneSchemaForElement(inListItem, stackScene.renderScene, "main_ui/list_buy_item");
			inListItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			inListItem.SetIsVisible(true);
			inListItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
			inListItem.ClearGraphics();
			
			CRenderElement 					cButtonElement						= inListItem.ChildWithTag((uint)9263);
			cButtonElement.UseLocalizedTexture(true);
			
			CTextImageElement 				cUnlockCountTextElement					= inListItem.ChildWithTag<CTextImageElement>(11264, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(cUnlockCountTextElement, "cs_slot_cash");
			cUnlockCountTextElement.SetText(SCChefStoreConfigManager.Instance.GetSlotUnlockCash().ToString());
		}
		break;
			
		case (int)SCChefStoreSlotExtendedStates.eSCChefStoreSlotExtendedStateLockedFB:
		{
			SCSchemaManager.Instance.LoadSceneSchemaForElement(inListItem, stackScene.renderScene, "main_ui/list_fb_item");
			inListItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			inListItem.SetIsVisible(true);
			inListItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
			inListItem.ClearGraphics();
			
			CTextImageElement 				cUnlockCountTextElement				= inListItem.ChildWithTag<CTextImageElement>(11877, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(cUnlockCountTextElement, "cs_slot_fb_unlck");
			cUnlockCountTextElement.SetText(string.Empty);

			CRenderElement 					unlockedFBBunnyElement				= inListItem.ChildWithTag((uint)9924);
			unlockedFBBunnyElement.SetIsVisible(false);


			// Counts the user's stored FB slots plus those unlocked now. The config returns the
			// next threshold as a friend count (Key) and a total FB slot count (Value). With Key
			// 10, 7 FB friends, Value 4 and 2 slots so far, the text asks for 3 more friends for 2
			// more slots; when no friends are needed, the text stays empty.
			int userTotalFBSlotsCount											= SCUserDetailsManager.Instance.GetFBChefStoreSlotsCount() + SCChefStoreManager.Instance.GetUnlockedFBSlotsCount();
			 
			KeyValuePair<int, int> currentFBSlotFriendCount						= SCGameVariablesConfigManager.Instance().GetNextFBChefStoreSlotInfo(userTotalFBSlotsCount);
			int friendCountRequired												= currentFBSlotFriendCount.Key - SCFriendInfoManager.Instance.GetFBFriendInfos().Count;

			int unlockedFBSlotsForReqFriendCount								= currentFBSlotFriendCount.Value - userTotalFBSlotsCount;
			
			if(friendCountRequired > 0)
			{
				string 				unlockCountTemplateString					= CLocalizationManager.Instance().GetLocalizedStringForKey("CS_SLOT_FB_UNLCK");
				string 				unlockCountString							= unlockCountTemplateString;
					unlockCountString 				= (CUtilities.CStringWithFormat(unlockCountString, new string[]{friendCountRequired.ToString(), unlockedFBSlotsForReqFriendCount.ToString()}));
				cUnlockCountTextElement.SetText(unlockCountString);
			}
		}
		break;
			
			
		case (int)SCChefStoreSlotExtendedStates.eSCChefStoreSlotExtendedStateUnlockedFB:
		{
			SCSchemaManager.Instance.LoadSceneSchemaForElement(inListItem, stackScene.renderScene, "main_ui/list_fb_item");
			inListItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			inListItem.SetIsVisible(true);
			inListItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
			inListItem.ClearGraphics();
			
			CTextImageElement 				cUnlockCountTextElement				= inListItem.ChildWithTag<CTextImageElement>(11877, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(cUnlockCountTextElement, "cs_slot_fb_unlck");
			cUnlockCountTextElement.SetText(string.Empty);
			// The empty text set just above is replaced by the UNLOCKED string.
			cUnlockCountTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKED"));
			
			CRenderElement 					unlockedFBBunnyElement				= inListItem.ChildWithTag((uint)9924);
			unlockedFBBunnyElement.SetIsVisible(false);
		}
		break;
		
		// When native ad info 6 is missing, the cell stays empty after the reset, with no schema
		// loaded.
		case (int)SCChefStoreSlotExtendedStates.eSCChefStoreSlotExtendedStateNativeAd:
		{
			
			SCNativeAdInfo cNativeAdInfo 				= SCAdConfigManager.Instance.GetNativeAdInfoWithId(6);
			if(cNativeAdInfo != null)
			{			
				SCSchemaManager.Instance.LoadSceneSchemaForElement(inListItem, stackScene.renderScene, "main_ui/list_native_ad_icon");
				inListItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				inListItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
				inListItem.ClearGraphics();
				
				SCNativeAdIcon 				cSCNativeAdIcon 							= inListItem.ChildWithTag<SCNativeAdIcon>(11156, true);
				CControlElement				nativeAdIconButton							= inListItem.ChildWithTag<CControlElement>(12157, true);	
				CRenderElement 					highlighter								= inListItem.ChildWithTag((uint)11158);
				CTextImageElement 				headingTextElement						= inListItem.ChildWithTag<CTextImageElement>(13157, true);
				
				
				//THIS IS AN ELEMENT THAT CAN BE USED AS A BUTTON
				nativeAdIconButton.renderElement.ClearGraphics();
				nativeAdIconButton.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				// The ad icon button uses the same three tap handlers as slot cells;
				// ListItemTapEnded tells it apart through mNativeAdIndex.
				nativeAdIconButton.AddTarget(ListItemTapBegin, CTouchEventType.CTouchBegin, null);
				nativeAdIconButton.AddTarget(ListItemTapEnded, CTouchEventType.CTouchEnd, null);
				nativeAdIconButton.AddTarget(ListItemTapCanceled, CTouchEventType.CTouchCancelled, null);
				
				// The icon texture is requested from the ad manager into the SCNativeAdIcon child
				// tagged 11156.
				SCAdManager.Instance.LoadNativeAdIconTexture(cNativeAdInfo, cSCNativeAdIcon);
				
				//HIDE
				highlighter.ClearGraphics();
				highlighter.SetIsVisible(false);
				
				SCTextConfigManager.Instance().ApplyConfigToTextElement(headingTextElement, "slt_fnad_spnsd");
			}
		}
		break;
			
			
		// Any other type number gets the add-item schema without the label update UpdateAddItem
		// performs.
		default:
		{
			SCSchemaManager.Instance.LoadSceneSchemaForElement(inListItem, stackScene.renderScene, "main_ui/list_add_item");
			inListItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			inListItem.SetIsVisible(true);
			inListItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
			inListItem.ClearGraphics();
		}
		break;
		}

		//ADD ANIMATIONS FOR SENT TO SERVER ITEMS
		CRenderElement 	sentLoaderElement		= inListItem.ChildWithTag((uint)9303);
		if(sentLoaderElement != null)
		{
			sentLoaderElement.ClearGraphics();

			if (cChefStoreSlotInfo != null && cChefStoreSlotInfo.mIsSentToServer) 
			{
				CAnimatorHelper connLoadingAnim 		= SCSchemaManager.Instance.LoadAnimationForElement(sentLoaderElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/connection_busy_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", true, 1, null);
				//Force the Anim to set alwaysPlay to true
				connLoadingAnim.AlwaysPlay 				= true;	
			}
			else
			{
				sentLoaderElement.SetIsVisible(false);
			}
		}
		
		//SET TAPPABLE
		CControlElement 			shadeElement				= inListItem.ChildWithTag<CControlElement>(10291, true);
		if(shadeElement != null)
		{
			shadeElement.renderElement.ClearGraphics();
			shadeElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			shadeElement.AddTarget(ListItemTapBegin, CTouchEventType.CTouchBegin, null);
			shadeElement.AddTarget(ListItemTapEnded, CTouchEventType.CTouchEnd, null);
			shadeElement.AddTarget(ListItemTapCanceled, CTouchEventType.CTouchCancelled, null);
		}

	}
	
	/// <summary>
	/// Shows the loader on the current cell and asks the store manager to put the item up for sale;
	/// UpdateItemAtIndex rebuilds the cell from the reply.
	/// </summary>
	public void PlaceItemForSale(int inSlotId, int inEntityId, int inCount, int inPrice)
	{
		//ADD ANIMATION
		CRenderElement 		cBackContentElement		= renderElement.ChildWithTag(9255);
		CListElement 		itemListElement			= cBackContentElement.ChildWithTag<CListElement>(9253, true);
		
		CPoint 				index					= itemListElement.GetCurrentIndex();
		CRenderElement		cRenderElement			= itemListElement.GetObjectAtIndex((int)index.x, (int)index.y);
		
		if(cRenderElement)
		{
			CRenderElement 	connLoaderElement		= cRenderElement.ChildWithTag((uint)9303);
			CAnimatorHelper connLoadingAnim 		= SCSchemaManager.Instance.LoadAnimationForElement(connLoaderElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/connection_busy_anim", string.Empty, "assets/images/ui_graphics/chefs_store_ui", true, 1, null);
			//Force the Anim to set alwaysPlay to true
			connLoadingAnim.AlwaysPlay 				= true;	
		}
		
		SCChefStoreManager.Instance.PlaceAnItemToSale(inSlotId, inEntityId, inCount, inPrice, new CSelectorWithParam(UpdateItemAtIndex));
	}
	
	/// <summary>
	/// Callback from the store manager with a slot index. Only real slots are rebuilt. The position
	/// is row = floor(index / columns) and column = index % columns, and the cell's frame is saved
	/// before FillItemInfoForElement and restored after so the cell keeps its place.
	/// </summary>
	public void UpdateItemAtIndex(System.Object inData)
	{
		int 	cIndex		= Convert.ToInt32(inData);
		
		int  	numSlots	= SCChefStoreManager.Instance.GetUnlockedSlotCount();
		if(cIndex < numSlots)
		{
			CRenderElement 	backContentElement		= renderElement.ChildWithTag(9255);
			CListElement 	itemListElement			= backContentElement.ChildWithTag<CListElement>(9253, true);
			
			CPoint			order					= itemListElement.GetItemOrder();
			CPoint			index					= CGeometry.CPointMake((float)Math.Floor(cIndex / order.x), cIndex % order.x);
			
			CRenderElement	cRenderElement			= itemListElement.GetObjectAtIndex((int)index.y, (int)index.x);
			CRect 			tempFrame				= cRenderElement.GetFrame();

			FillItemInfoForElement(cRenderElement, cIndex);
			
			cRenderElement.SetFrame(tempFrame, false);
		}
		
	}
	
	public void UpdatePurchasedItemAtIndex(System.Object inData)
	{
		// Parses the index from the callback data's text, where UpdateItemAtIndex converts it
		// instead; non-numeric text throws.
		int index		= int.Parse(inData.ToString());
		
		int  numSlots	= SCChefStoreManager.Instance.GetUnlockedSlotCount();
		if(index < numSlots)
		{
			SCChefStoreSlotInfo cSlotInfo 				= SCChefStoreManager.Instance.GetSaleSlotInfo(index);
			
			CRenderElement 		cBackContentElement		= renderElement.ChildWithTag(9255);
			CListElement 		itemListElement			= cBackContentElement.ChildWithTag<CListElement>(9253, true);
			CPoint 				cListOrder				= itemListElement.GetItemOrder();
			
			
			CPoint				itemIndex				= CGeometry.CPointMake((float)Math.Floor(index / cListOrder.x), index % cListOrder.x);
			// Same row and column conversion as UpdateItemAtIndex: index 3 with two columns is row
			// 1, column 1.
			CRenderElement		cRenderElement			= itemListElement.GetObjectAtIndex((int)itemIndex.y, (int)itemIndex.x);
			CRect 				tempFrame				= cRenderElement.GetFrame();

			FillItemInfoForElement(cRenderElement, index);
			
			//THIS WAS NECESSARY BECAUSE THIS PARTICULAR NEW SLOT OVERWRITES THE FRAME
			cRenderElement.SetFrame(tempFrame, false);
			
			// For a completed purchase, shows the storage collection UI with the sale count,
			// starting from the centre of the cell's touch rect converted to UI coordinates.
			if(cSlotInfo.mSaleStatus == SCChefStoreSlotStates.eSCChefStoreSlotStateSold)
			{
				CRect touchRect 						= cRenderElement.GetTouchRect();
				CPoint origin 							= touchRect.origin;
				origin.x								+= (touchRect.size.width / 2);
				origin.y								+= (touchRect.size.height / 2);
				
				CPoint uiOrigin 						= SCUserInterfaceManager.Instance().GetUIPoint(origin);
				
				SCGameEntity 		cGameEntity			= SCGameEntityManager.Instance.GetGameEntity((uint)(cSlotInfo.mItermID));
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(cGameEntity, uiOrigin, cSlotInfo.mSaleCount);
			}
		}
	}	

	/// <summary>
	/// Reloads the whole list, and does nothing when the content element or the list is missing.
	/// </summary>
	public void UpdateItemAllItems(System.Object inData)
	{
		CRenderElement 		cBackContentElement						= renderElement.ChildWithTag(9255);
		if(cBackContentElement != null)
		{
			CListElement 		itemListElement							= cBackContentElement.ChildWithTag<CListElement>(9253, true);
			if(itemListElement != null)
			{
				itemListElement.ReloadData(false, 500, false, 0.3f);
			}
		}
	}

	/// <summary>
	/// Rebuilds only the slots that have a purchaser image, keeping each cell's frame. Nothing
	/// happens when the grid has no columns or no rows.
	/// </summary>
	public void UpdatePurchaserImages()
	{
		//UPDATE PURCHASED IMAGES FOR VISIT ME
		int  		numSlots							= SCChefStoreManager.Instance.GetUnlockedSlotCount();
		CRenderElement 		cBackContentElement			= renderElement.ChildWithTag(9255);
		CListElement 		itemListElement				= cBackContentElement.ChildWithTag<CListElement>(9253, true);
		CPoint				cListOrder					= itemListElement.GetItemOrder();
		
		if(cListOrder.x > 0 && cListOrder.y > 0)
		{
			for (int bunnyCount = 0; bunnyCount < numSlots; bunnyCount++) 
			{
				SCChefStoreSlotInfo cSlotInfo 		= SCChefStoreManager.Instance.GetSaleSlotInfo(bunnyCount);
				if(cSlotInfo.mPurchasedFBImageRef != null)
				{
					CPoint				itemIndex				= CGeometry.CPointMake((float)Math.Floor(bunnyCount / cListOrder.x), bunnyCount % cListOrder.x);
					CRenderElement		cRenderElement			= itemListElement.GetObjectAtIndex((int)itemIndex.y, (int)itemIndex.x);
					CRect 				tempFrame				= cRenderElement.GetFrame();
					
					FillItemInfoForElement(cRenderElement, bunnyCount);
					
					//THIS WAS NECESSARY BECAUSE THIS PARTICULAR NEW SLOT OVERWRITES THE FRAME
					cRenderElement.SetFrame(tempFrame, false);
				}
			}
		}
		
	}

	//BUTTONS
	public bool CanCloseDialog()
	{
		// A close is allowed only when the tutorial handler does not take tag 10248.
		bool	tutorialFlag							= true;
		tutorialFlag 									= SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(10248);
		
		return (!tutorialFlag);
	}

	public void CloseDialog()
	{
		// Closes only when the tutorial does not take tag 10248 and the dialog is not still
		// loading; otherwise the request is dropped.
		bool	tutorialFlag							= SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(10248);
		if(tutorialFlag == false && dialogScene.mIsDialogLoading == false)
		{
			dialogScene.CloseDialog();
		}
	}
	
	//ANIM CALLBACK
	public void FBSlotUnlockAnimDidEnd(System.Object inObject)
	{
		// Runs 2 s after UnlockFBSlots starts and re-enables list input. If FB slots can still be
		// unlocked and the grid has columns, it confirms the unlock with the store manager and
		// reloads the list so the cells show the new state.
		CRenderElement 		backContentElement			= renderElement.ChildWithTag(9255);
		CListElement 		itemListElement				= backContentElement.ChildWithTag<CListElement>(9253, true);

		itemListElement.controlElement.SetIsActive(true);

		int indexToPanTo 									= -1;
		if(SCChefStoreManager.Instance.CanUnlockFBSlots())
		{
			if(itemListElement.GetItemOrder().x > 0)
			{
				SCChefStoreManager.Instance.CheckAndUnlockFBSlots();

				if(mUnlockedFBSlotIndices.Count > 0)
				{
					uint firstFBIndex 								= (uint)(mUnlockedFBSlotIndices[mUnlockedFBSlotIndices.Count / 2]);
					uint tempRow									= (uint)((firstFBIndex - (firstFBIndex % itemListElement.GetItemOrder().x)) / itemListElement.GetItemOrder().x);
					indexToPanTo 									= (int)(tempRow);
				}

				itemListElement.ReloadData(false, 500, false, 0.3f);
			}
		}
	}
	
	//LIST
	public CPoint ListElementItemOrder(CListElement inListElement)
	{ 
		// Computes the grid and assigns the special cell indices, resetting them first. In the own
		// scene they follow the real slots: unlocked FB slots, then the locked FB slot if shown,
		// then the buy cell, then the native ad if it can show. With 5 slots, 2 unlocked FB, a
		// locked FB and an ad, the indices are 5 and 6, then 7, 8 and 9, for 10 cells in all.
		CPoint 	cInitialOrder						= CGeometry.CPointZero;
	
		//SLOT INDEXES ARRANGEMENT
		int numberOfSlots							= SCChefStoreManager.Instance.GetUnlockedSlotCount();
		mBuySlotIndex 								= -1;
		mLockedFBSlotIndex 							= -1;
		mNativeAdIndex 								= -1;
		mUnlockedFBSlotIndices.Clear();

		if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		{
			//FACEBOOK UNLOCKS
			int fbUnlockedSlotsCount						= SCChefStoreManager.Instance.GetUnlockedFBSlotsCount();
			for (int count = 0; count < fbUnlockedSlotsCount; count++) 
			{
				mUnlockedFBSlotIndices.Add(numberOfSlots ++);
			}

			if(SCChefStoreManager.Instance.CanDisplayLockedFBSlot())
			{
				mLockedFBSlotIndex					= numberOfSlots ++;
			}

			mBuySlotIndex 								= numberOfSlots ++;

			if(SCAdManager.Instance.CanShowNativeAd(SCAdConfigManager.Instance.GetNativeAdInfoWithId(6)))
			{
				mNativeAdIndex 							= numberOfSlots ++;
			}
		}

		if(SCUtilities.IsDeviceIPad() == true)
		{
			// Two columns when IsDeviceIPad is true, with rows rounded up: (10 + 1) / 2 = 5 for 10
			// cells. Otherwise one column of 10 rows. More than three rows turns scrolling on.
			cInitialOrder							= CGeometry.CPointMake(2, (numberOfSlots + 1) / 2);
		}
		else
		{
			cInitialOrder							= CGeometry.CPointMake(1, numberOfSlots);
		}
		
		if(cInitialOrder.y > 3)
		{
			inListElement.SetCanScroll(true);
		}
		else
		{
			inListElement.SetCanScroll(false);
		}
		
		return cInitialOrder;
	}
	
	public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
	{
		CRenderElement 		cRenderElement						= null;
		
		// Each requested position gets a newly built element from GetItemAtIndex, which may be
		// null.
		cRenderElement 										= GetItemAtIndex(inX, inY);
		
		return cRenderElement;
	}
	
	public CSize ListElementItemSize(CListElement inListElement)
	{
		CSize 	cSize 						= CGeometry.CSizeZero;

		//GET THE SIZE
		cSize 								= SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/list_add_item");
		
		return cSize;
	}
}
}
