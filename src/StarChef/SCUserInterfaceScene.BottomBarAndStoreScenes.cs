/*
 * Drives the store bar along the bottom of the UI scene. It slides the menu bar in and out, pops
 * the five store category buttons in one after another, badges them with unlock counts and sale
 * markers, and opens the dialog for each store category. MoveStoreMenuBar disables the buttons and
 * starts the slide animations. When the bar's slide ends, StoreMenuAnimationEnded sets the final
 * visibility, clears mIsMenuBarAnimating and calls UpdateBottomBarControl, which may re-enable the
 * buttons through EnableBottomBarControl. Each button pop-up is tagged with
 * kBottomBarPopupAnimationTag so RemoveBottomBarAnimation can strip it, and its start and end
 * handlers reveal the button, its count badge and its sale marker. The Show...Scene methods reuse
 * a dialog child already found by tag, or load, show and then Release a new one.
 */
using System.Collections.Generic;

using UnityEngine;
using Neuron;

namespace StarChef
{
public partial class SCUserInterfaceScene : MonoBehaviour
{
	/// <summary>
	/// Toggles the bar. If mIsMenuBarVisible is true, the bar slides off to the left and the store
	/// button slides to x 0. Otherwise both return to their original frames. mIsMenuBarVisible is
	/// flipped as soon as the slide starts, so it always names the destination state, not the state
	/// on screen.
	/// </summary>
	public void MoveStoreMenuBar()
	{
		CRenderElement topBarGroup = renderElement.ChildWithTag((int)SCUserInterfaceSceneTags.eUserInterfaceSceneTopBarGroup, false);
		CControlElement bottomBarMenuButton = topBarGroup.ChildWithTag<CControlElement>((int)SCUserInterfaceSceneTags.eBottomBarMenuButton, true);
		CRenderElement openSaleTagSparkle = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eBottomBarOpenSaleTagSparkle);
		CRenderElement menuButtonSparkle = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eBottomBarMenuButtonSparkle);
		CControlElement bottomBarStoreButton = topBarGroup.ChildWithTag<CControlElement>((int)SCUserInterfaceSceneTags.eBottomBarStoreButton, true);
		CRenderElement bottomBar = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eBottomBar);
		CRenderElement bottomBarOpenSaleTag = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eBottomBarOpenSaleTag);
		CRenderElement bottomBarCloseSaleTag = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eBottomBarCloseSaleTag);
		// Hides the store category buttons and their badges at once, cancelling any pending or
		// running pop-ups, before the bar starts moving.
		EnableBottomBarControl(false);


		CRect frame;
		CRect storeFrame;
		CRect bottomBarSaleTagFrame = CGeometry.CRectZero;

		// Targets come from the original frames, not the current ones, so the open and closed
		// positions are always computed from the resting layout.
		frame = bottomBar.GetOriginalFrame();
		storeFrame = bottomBarStoreButton.renderElement.GetOriginalFrame();

		// The open sale tag is optional. When it is absent, bottomBarSaleTagFrame stays CRectZero
		// and both sale tag moves below are skipped.
		if(bottomBarOpenSaleTag != null)
		{
			bottomBarSaleTagFrame = bottomBarOpenSaleTag.GetOriginalFrame();
		}

		bottomBar.SetIsVisible(true);

		List<CAnimation> animations = bottomBar.Animations();

		// Any animation still on the bar makes this call a no-op, so repeated taps during a slide
		// cannot stack conflicting moves or flip the flag twice.
		if(animations.Count == 0)
		{
			// Cleared again only in StoreMenuAnimationEnded, when the bar's move finishes.
			mIsMenuBarAnimating = true;

			if(mIsMenuBarVisible == true)
			{
				mIsMenuBarVisible = false;

				// An x of minus the width leaves the bar's right edge at 0. For example, a
				// 600-wide bar moves to x -600, fully off the left side, with y unchanged.
				CPoint menuBarPoint = CGeometry.CPointMake(-frame.size.width, frame.origin.y);
				CMoveAnimation barMoveAnimation = new CMoveAnimation();
				barMoveAnimation.Init(SCUserInterfaceManager.kUIBottomMainMenuCloseSpeed, menuBarPoint);
				barMoveAnimation.SetHandlerTarget(this);
				// Only the bar's move gets the end handler, so StoreMenuAnimationEnded runs once
				// per toggle. The store button and sale tag moves finish without a callback.
				barMoveAnimation.SetAnimationDidEndSelector(StoreMenuAnimationEnded);
				bottomBar.AddAnimation(barMoveAnimation);

				bottomBarStoreButton.renderElement.SetIsVisible(true);

				CPoint storeMenuPoint = CGeometry.CPointMake(0, storeFrame.origin.y);
				CMoveAnimation storeMoveAnimation = new CMoveAnimation();
				storeMoveAnimation.Init(SCUserInterfaceManager.kUIBottomMainMenuCloseSpeed, storeMenuPoint);
				bottomBarStoreButton.renderElement.AddAnimation(storeMoveAnimation);

				if(SCSalesManager.Instance.HasAnyOffersForAppliances() || SCSalesManager.Instance.HasAnyOffersForDecorative())
				{
					if(bottomBarOpenSaleTag != null)
					{
						bottomBarOpenSaleTag.SetIsVisible(true);
						// The tag's target x is its original x minus the store button's original
						// x. This keeps the tag's offset from the button as the button moves to 0.
						// For example, tag x 420 and store x 400 give a target x of 20.
						storeMenuPoint = CGeometry.CPointMake(bottomBarSaleTagFrame.origin.x - storeFrame.origin.x, bottomBarSaleTagFrame.origin.y);
						storeMoveAnimation = new CMoveAnimation();
						storeMoveAnimation.Init(SCUserInterfaceManager.kUIBottomMainMenuCloseSpeed, storeMenuPoint);
						bottomBarOpenSaleTag.AddAnimation(storeMoveAnimation);
					}
				}

				// The menu button, both sparkles and the close sale tag stay hidden during the
				// slide. StoreMenuAnimationEnded shows the menu button and close sale tag again
				// once the bar is off screen.
				bottomBarMenuButton.renderElement.SetIsVisible(false);
				openSaleTagSparkle.SetIsVisible(false);
				menuButtonSparkle.SetIsVisible(false);
				bottomBarCloseSaleTag.SetIsVisible(false);

				// The bottom-right buttons are toggled only on non-iPad devices. The first
				// argument is true on the closing path and false on the opening path.
				if(SCUtilities.IsDeviceIPad() == false)
				{

					ShowBottomRightButtons(true, true);
				}
			}
			else
			{
				mIsMenuBarVisible = true;

				CPoint menuBarPoint = CGeometry.CPointMake(frame.origin.x, frame.origin.y);
				CMoveAnimation barMoveAnimation = new CMoveAnimation();
				barMoveAnimation.Init(SCUserInterfaceManager.kUIBottomMainMenuOpenSpeed, menuBarPoint);
				// Only the opening slide uses a cubic ease-out. The closing path sets no ease.
				barMoveAnimation.SetEase(new CEaseCubicOut());
				barMoveAnimation.SetHandlerTarget(this);
				barMoveAnimation.SetAnimationDidEndSelector(StoreMenuAnimationEnded);
				bottomBar.AddAnimation(barMoveAnimation);

				bottomBarStoreButton.renderElement.SetIsVisible(true);

				CPoint storeMenuPoint = CGeometry.CPointMake(storeFrame.origin.x, storeFrame.origin.y);
				// The speed is scaled by the ratio of the store button's remaining distance to the
				// bar's remaining distance. For example, a button at 0 heading to 400 and a bar at
				// -600 heading to 0 give speed = open speed × 400 / 600, about 0.67 of the open
				// speed.
				float speed = SCUserInterfaceManager.kUIBottomMainMenuOpenSpeed * Mathf.Abs(bottomBarStoreButton.renderElement.GetFrame().origin.x - storeMenuPoint.x);
				speed = speed / Mathf.Abs(menuBarPoint.x - bottomBar.GetFrame().origin.x);
				CMoveAnimation storeMoveAnimation = new CMoveAnimation();
				storeMoveAnimation.Init(speed, storeMenuPoint);
				storeMoveAnimation.SetEase(new CEaseCubicOut());
				bottomBarStoreButton.renderElement.AddAnimation(storeMoveAnimation);

				if(SCSalesManager.Instance.HasAnyOffersForAppliances() || SCSalesManager.Instance.HasAnyOffersForDecorative())
				{
					if(bottomBarOpenSaleTag != null)
					{
						bottomBarOpenSaleTag.SetIsVisible(true);
						// On opening, the sale tag goes back to its absolute original position
						// rather than an offset.
						storeMenuPoint = CGeometry.CPointMake(bottomBarSaleTagFrame.origin.x, bottomBarSaleTagFrame.origin.y);
						storeMoveAnimation = new CMoveAnimation();
						// The sale tag reuses the store button's scaled speed and ease, so the two
						// travel together.
						storeMoveAnimation.Init(speed, storeMenuPoint);
						storeMoveAnimation.SetEase(new CEaseCubicOut());
						bottomBarOpenSaleTag.AddAnimation(storeMoveAnimation);
					}

				}

				bottomBarMenuButton.renderElement.SetIsVisible(false);
				openSaleTagSparkle.SetIsVisible(false);
				menuButtonSparkle.SetIsVisible(false);
				bottomBarCloseSaleTag.SetIsVisible(false);

				if(SCUtilities.IsDeviceIPad() == false)
				{

					ShowBottomRightButtons(false, true);
				}

			}//endif mIsMenuBarVisible == true

			// Both sparkle animations are refreshed after every visibility change above, on either
			// path.
			UpdateCloseSalesTagSparkleAnimation(null);
			UpdateOpenSalesTagSparkleAnimation(null);
		}
	}


	/// <summary>
	/// End handler of the bar's slide. Because mIsMenuBarVisible was already flipped, true here
	/// means the bar just finished opening: the menu button and close sale tag stay hidden. False
	/// means it just closed: the menu button and close sale tag appear, and the store button and
	/// open sale tag are hidden.
	/// </summary>
	public void StoreMenuAnimationEnded (object inObj)
	{
		CRenderElement topBarGroup = renderElement.ChildWithTag<CRenderElement>((int)SCUserInterfaceSceneTags.eUserInterfaceSceneTopBarGroup, false);
		CControlElement bottomBarMenuButton = topBarGroup.ChildWithTag<CControlElement>((int)SCUserInterfaceSceneTags.eBottomBarMenuButton, true);
		CControlElement bottomBarStoreButton = topBarGroup.ChildWithTag<CControlElement>((int)SCUserInterfaceSceneTags.eBottomBarStoreButton, true);

		CRenderElement bottomBarOpenSaleTag = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eBottomBarOpenSaleTag);
		CRenderElement bottomBarCloseSaleTag = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eBottomBarCloseSaleTag);

		if(mIsMenuBarVisible == true)
		{
			bottomBarMenuButton.renderElement.SetIsVisible(false);
			bottomBarCloseSaleTag.SetIsVisible(false);
		}
		else
		{
			bottomBarMenuButton.renderElement.SetIsVisible(true);
			bottomBarCloseSaleTag.SetIsVisible(true);
			bottomBarStoreButton.renderElement.SetIsVisible(false);

			if(bottomBarOpenSaleTag != null)
			{
				bottomBarOpenSaleTag.SetIsVisible(false);
			}
		}

		// Clearing the flag here, after the visibility switch, marks the toggle as fully done.
		mIsMenuBarAnimating = false;

		// Re-enabling only after the slide means the button pop-ups start after the bar has
		// settled.
		UpdateBottomBarControl();

	}//end StoreMenuAnimationEnded


	//------------------------------------------------------------------//
	//------------------------------------------------------------------//
	//------------------------------------------------------------------//
	
	public void UpdateBottomBarControl()
	{
		// Acts only when the current user scene is 0. Buttons are enabled only in gameplay mode
		// with the bar open. Any other mode, or a closed bar, passes false and hides them.
		if(SCUserSceneManager.Instance().GetCurrentUserScene() == 0)
		{
			EnableBottomBarControl(mUIMode == SCUserInterfaceMode.eUIModeGamePlay && mIsMenuBarVisible == true);
		}
	}
	
	//------------------------------------------------------------------//
	
	public void EnableBottomBarControl (bool inState)
	{
		// With true, every hidden store button is queued for a staggered pop-up, and its unlock
		// count element is stored as the button's info for ButtonPopupDidEnd to reveal. With
		// false, everything is hidden at once. Sale tags and markers are then re-evaluated.
		// Nothing happens if the top bar group is missing.
		CRenderElement topBarGroup = renderElement.ChildWithTag((int)SCUserInterfaceSceneTags.eUserInterfaceSceneTopBarGroup, false);
		
		if(topBarGroup != null)
		{
			CControlElement appliancesButton = topBarGroup.ChildWithTag<CControlElement>((int)SCUserInterfaceSceneTags.eStoreAppliancesButton, true);
			CControlElement backyardButton = topBarGroup.ChildWithTag<CControlElement>((int)SCUserInterfaceSceneTags.eStoreBackyardButton, true);
			CControlElement tablesetButton = topBarGroup.ChildWithTag<CControlElement>((int)SCUserInterfaceSceneTags.eStoreTablesetsButton, true);
			CControlElement staffButton = topBarGroup.ChildWithTag<CControlElement>((int)SCUserInterfaceSceneTags.eStoreStaffButton, true);
			CControlElement decorativesButton = topBarGroup.ChildWithTag<CControlElement>((int)SCUserInterfaceSceneTags.eStoreDecorativesButton, true);

			CRenderElement appliancesUnlockedCountRenderElement = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eStoreAppliancesButtonUnlockCount);
			CRenderElement backyardUnlockedCountRenderElement = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eStoreBackyardButtonUnlockCount);
			CRenderElement tablesetUnlockedCountRenderElement = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eStoreTablesetsButtonUnlockCount);
			CRenderElement staffUnlockedCountRenderElement = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eStoreStaffButtonUnlockCount);
			CRenderElement decorativesUnlockedCountRenderElement = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eStoreDecorativesButtonUnlockCount);

			bool appliancesIsOnSale = SCSalesManager.Instance.HasAnyOffersForAppliances();
			bool decorativesIsOnSale = SCSalesManager.Instance.HasAnyOffersForDecorative();

			// All five buttons and five count elements must exist. Otherwise only the sale tag and
			// marker section after this block runs.
			if(appliancesButton != null && backyardButton != null  && tablesetButton != null && staffButton != null && decorativesButton != null &&
				appliancesUnlockedCountRenderElement != null && backyardUnlockedCountRenderElement != null && tablesetUnlockedCountRenderElement != null && 
				staffUnlockedCountRenderElement != null && decorativesUnlockedCountRenderElement != null)
			{

				// The open-sale sparkle and all five on-sale markers start hidden. They are
				// re-shown at the end of this method or in ButtonPopupDidEnd, depending on each
				// button's state.
				CRenderElement openSaleTagSparkle = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eBottomBarOpenSaleTagSparkle);
				openSaleTagSparkle.SetIsVisible(false);
				CRenderElement storeAppliancesOnSaleRenderElement = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eStoreAppliancesButtonOnSale);
				storeAppliancesOnSaleRenderElement.SetIsVisible(false);
				CRenderElement storeBackyardOnSaleRenderElement = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eStoreBackyardButtonOnSale);
				storeBackyardOnSaleRenderElement.SetIsVisible(false);
				CRenderElement storeTablesetOnSaleRenderElement = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eStoreTablesetsButtonOnSale);
				storeTablesetOnSaleRenderElement.SetIsVisible(false);
				CRenderElement storeStaffOnSaleRenderElement = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eStoreStaffButtonOnSale);
				storeStaffOnSaleRenderElement.SetIsVisible(false);
				CRenderElement storeDecorativesOnSaleRenderElement = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eStoreDecorativesButtonOnSale);
				storeDecorativesOnSaleRenderElement.SetIsVisible(false);

				CRenderElement menuButtonSparkle = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eBottomBarMenuButtonSparkle);
				// The menu-button badge count is unlocked terrain entities plus decorative slots
				// still free at the player's level.
				int count = SCGameStateManager.Instance.GetCountOfUnlockedTerrainEntities();
				CRenderElement bottomBarMenuButton = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eBottomBarMenuButton);

				uint currentLvl = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				int unlockDecoLimit = SCGameEntityManager.Instance.GetMaxQuantityOfEntity(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1, (int)currentLvl);
				List<SCGameObject> decorativeList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1, false);
				
				int numOfDecorativesOwned = decorativeList.Count;
				// Free slots are the level's maximum minus the number owned. For example, limit 5
				// and owned 3 give 2. If more are owned than the limit, the result is negative and
				// lowers count.
				int decorativeUnlockCount = unlockDecoLimit - numOfDecorativesOwned;

				// For example, 1 unlocked terrain entity plus 2 free decorative slots gives count
				// 3.
				count += decorativeUnlockCount;

				// A visible menu button means the bar is closed, per StoreMenuAnimationEnded. Its
				// badge sparkle shows only when disabling and count is above zero.
				if(bottomBarMenuButton.IsVisible() == true)
				{
					menuButtonSparkle.SetIsVisible((inState == false && count > 0));

					if(count > 0)
					{
						// The badge text is refreshed whenever count is positive, even if the
						// sparkle stays hidden this time.
						CTextImageElement textElement = menuButtonSparkle.ChildWithTag<CTextImageElement>(kUnlockCountTextTag, true);
						textElement.SetText(CUtilities.CStringWithFormat("%d", count));
						
						SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "unlck_noitif_count");
					}

					// The open-sale sparkle is shown only while the menu button is visible, and
					// hidden in every other case.
					if(appliancesIsOnSale == true || decorativesIsOnSale == true)
					{
						CRenderElement saleTagSparkle = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eBottomBarOpenSaleTagSparkle);
						saleTagSparkle.SetIsVisible(true);
					}
				}
				else
				{
					menuButtonSparkle.SetIsVisible(false);
					CRenderElement saleTagSparkle = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eBottomBarOpenSaleTagSparkle);
					saleTagSparkle.SetIsVisible(false);
				}

				UpdateCloseSalesTagSparkleAnimation(null);
				UpdateOpenSalesTagSparkleAnimation(null);

				//show some sparkles
				int unlockCount = 0;

				if(inState == true)
				{
					Neuron.CTimeManager.Instance().RemoveSelectorWithObject(ShowAndAnimateBottomBarControl, renderElement);
				
					// The pop-up stagger is 0.01 per button, so the five buttons are queued at 0,
					// 0.01, 0.02, 0.03 and 0.04 in this order.
					float uiDelay = 0.01f;

					// appliances
					unlockCount = SCGameStateManager.Instance.GetCountOfUnlockedApplianceEntities();
					// With no unlocks the button gets no info, so its count element is not
					// revealed when its pop-up ends.
					if(unlockCount > 0)
					{
                        appliancesButton.renderElement.SetInfo(appliancesUnlockedCountRenderElement);
                        CTextImageElement textElement = appliancesUnlockedCountRenderElement.ChildWithTag<CTextImageElement>(kUnlockCountTextTag, true);
                        textElement.SetText(CUtilities.CStringWithFormat("%d", unlockCount));
						SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "unlck_noitif_count");
					}

					// Only a button whose visibility differs from inState, meaning a hidden one,
					// is re-animated. A button already visible keeps its state.
					if(appliancesButton.renderElement.IsVisible() != inState)
					{
						// The control element is passed as the selector's object.
						// ShowAndAnimateBottomBarControl casts it to MonoBehaviour to find the
						// CRenderElement on its game object.
						renderElement.PerformSelectorWithObjectAfterDelay(ShowAndAnimateBottomBarControl, appliancesButton, uiDelay * 0.0f);
					}

					// backyard
					unlockCount = SCGameStateManager.Instance.GetCountOfUnlockedFarmEntities();
					if(unlockCount > 0)
					{
						backyardButton.renderElement.SetInfo(backyardUnlockedCountRenderElement);
						CTextImageElement textElement = backyardUnlockedCountRenderElement.ChildWithTag<CTextImageElement>(kUnlockCountTextTag, true);
						textElement.SetText(CUtilities.CStringWithFormat("%d", unlockCount));
						SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "unlck_noitif_count");
					}

					if(backyardButton.renderElement.IsVisible() != inState)
					{
						renderElement.PerformSelectorWithObjectAfterDelay(ShowAndAnimateBottomBarControl, backyardButton, uiDelay * 1.0f);
					}
				
					// tablesets
					unlockCount = SCGameStateManager.Instance.GetCountOfUnlockedTableSetEntities();
					// The table set badge also appears when decorative slots remain free. With 0
					// table set unlocks, limit 5 and 3 owned, it shows 2.
					if(unlockCount > 0 || unlockDecoLimit > numOfDecorativesOwned)
					{
						if(unlockCount == 0)
						{
							unlockCount = decorativeUnlockCount;

						}
						tablesetButton.renderElement.SetInfo(tablesetUnlockedCountRenderElement);
						CTextImageElement textElement = tablesetUnlockedCountRenderElement.ChildWithTag<CTextImageElement>(kUnlockCountTextTag, true);
						textElement.SetText(CUtilities.CStringWithFormat("%d", unlockCount));
						SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "unlck_noitif_count");
					}

					if(tablesetButton.renderElement.IsVisible() != inState)
					{
						renderElement.PerformSelectorWithObjectAfterDelay(ShowAndAnimateBottomBarControl, tablesetButton, uiDelay * 2.0f);
					}
				
					// staff
					unlockCount = SCGameStateManager.Instance.GetCountOfUnlockedStaffEntities();
					if(unlockCount > 0)
					{
						staffButton.renderElement.SetInfo(staffUnlockedCountRenderElement);
						CTextImageElement textElement = staffUnlockedCountRenderElement.ChildWithTag<CTextImageElement>(kUnlockCountTextTag, true);
						textElement.SetText(CUtilities.CStringWithFormat("%d", unlockCount));
						SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "unlck_noitif_count");
					}

					if(staffButton.renderElement.IsVisible() != inState)
					{
						renderElement.PerformSelectorWithObjectAfterDelay(ShowAndAnimateBottomBarControl, staffButton, uiDelay * 3.0f);	// this one slow slide
					}

					// decos
					unlockCount = SCGameStateManager.Instance.GetCountOfUnlockedDecoEntities();
					if(unlockCount > 0)
					{
						decorativesButton.renderElement.SetInfo(decorativesUnlockedCountRenderElement);
						CTextImageElement textElement = decorativesUnlockedCountRenderElement.ChildWithTag<CTextImageElement>(kUnlockCountTextTag, true);
						textElement.SetText(CUtilities.CStringWithFormat("%d", unlockCount));
						SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "unlck_noitif_count");
					}

					if(decorativesButton.renderElement.IsVisible() != inState)
					{
						renderElement.PerformSelectorWithObjectAfterDelay(ShowAndAnimateBottomBarControl, decorativesButton, uiDelay * 4.0f);
					}
				}
				else
				{
					// Disabling is immediate: pop-ups are stripped and each button's anchor point
					// is reset to (-1, -1), replacing the pop-up anchor set in
					// ShowAndAnimateBottomBarControl.
					Neuron.CTimeManager.Instance().RemoveSelectorWithObject(ShowAndAnimateBottomBarControl, renderElement);
				
					RemoveBottomBarAnimation(appliancesButton.renderElement);
					appliancesButton.renderElement.SetIsVisible(inState);
					appliancesButton.renderElement.SetAnchorPoint(new CPoint(-1, -1));

					RemoveBottomBarAnimation(backyardButton.renderElement);
					backyardButton.renderElement.SetIsVisible(inState);
					backyardButton.renderElement.SetAnchorPoint(new CPoint(-1, -1));

					RemoveBottomBarAnimation(tablesetButton.renderElement);
					tablesetButton.renderElement.SetIsVisible(inState);
					tablesetButton.renderElement.SetAnchorPoint(new CPoint(-1, -1));

					RemoveBottomBarAnimation(staffButton.renderElement);
					staffButton.renderElement.SetIsVisible(inState);
					staffButton.renderElement.SetAnchorPoint(new CPoint(-1, -1));

					RemoveBottomBarAnimation(decorativesButton.renderElement);
					decorativesButton.renderElement.SetIsVisible(inState);
					decorativesButton.renderElement.SetAnchorPoint(new CPoint(-1, -1));

					// Count elements are hidden directly here. On the enabling path they appear
					// only through ButtonPopupDidEnd.
					appliancesUnlockedCountRenderElement.SetIsVisible(inState);
					backyardUnlockedCountRenderElement.SetIsVisible(inState);
					tablesetUnlockedCountRenderElement.SetIsVisible(inState);
					staffUnlockedCountRenderElement.SetIsVisible(inState);
					decorativesUnlockedCountRenderElement.SetIsVisible(inState);
				}
			}

			// The open sale tag is always hidden first. It reappears only when there is a sale,
			// the bar is open and the bottom bar element is visible.
			CRenderElement bottomBarOpenSaleTag = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eBottomBarOpenSaleTag);
			
			if(bottomBarOpenSaleTag != null)
			{
				bottomBarOpenSaleTag.SetIsVisible(false);
			}
			
			if(appliancesIsOnSale == true || decorativesIsOnSale == true)
			{
				
				if(bottomBarOpenSaleTag != null && mIsMenuBarVisible == true)
				{
					// scarecrowImage holds the element tagged eBottomBar, the same element
					// MoveStoreMenuBar slides.
					CRenderElement scarecrowImage = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eBottomBar);
					
					if(scarecrowImage.IsVisible() == true)
					{
						bottomBarOpenSaleTag.SetIsVisible(true);
					}
					
				}
			}

			// The marker is shown now only for a button already visible. A button still waiting
			// for its pop-up gets its marker in ButtonPopupDidEnd instead.
			if(appliancesButton != null && appliancesButton.renderElement.IsVisible() == true && appliancesIsOnSale == true)
			{
				CRenderElement appliancesOnSaleRenderElement = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eStoreAppliancesButtonOnSale);
				appliancesOnSaleRenderElement.SetIsVisible(true);
			}
			
			if(decorativesButton != null && decorativesButton.renderElement.IsVisible() == true && decorativesIsOnSale == true)
			{
				CRenderElement decorativesOnSaleRenderElement = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eStoreDecorativesButtonOnSale);
				decorativesOnSaleRenderElement.SetIsVisible(true);
			}
		}

	}//end EnableBottomBarControl

	//------------------------------------------------------------------//
	
	public void ShowAndAnimateBottomBarControl (object inObject)
	{
		// inObject must be a MonoBehaviour, or the cast throws. If its game object has no
		// CRenderElement, nothing happens.
		CRenderElement element = ((MonoBehaviour)inObject).gameObject.GetComponent<CRenderElement>();

		if(element != null)
		{
			// remove all old animation
			RemoveBottomBarAnimation(element);

			// set the origin so the anim looks slick
			element.SetAlpha(0);
			CRect elementsFrame = element.GetFrame();
			// The pivot sits at half the width and 80% of the height. For example, a 100×60 frame
			// gives anchor (50, 48).
			element.SetAnchorPoint(new CPoint(elementsFrame.size.width * 0.5f, elementsFrame.size.height * 0.8f));

			// The loaded animation calls ButtonPopupDidEnd when it finishes. ButtonPopupWillStart
			// is attached just below, making the element visible when the animation starts.
			CSegmentedAnimation popUpAnim = SCSchemaManager.Instance.LoadGuideAnimationForElement(element, "guide/pop_up_anim", false, ButtonPopupDidEnd);
			popUpAnim.SetAnimationWillStartSelector(ButtonPopupWillStart);
			// Advancing one frame and then updating the element applies the animation's first
			// frame right away.
			popUpAnim.UpdateToNextFrame();

			CRenderElement.UpdateElement(element);

			// set the tag
			List<CAnimation> animList = element.Animations();
			// The last animation in the list is taken to be the pop-up just loaded, and it
			// receives the tag that RemoveBottomBarAnimation looks for.
			if(animList.Count > 0)
			{
				CAnimation anim = animList[animList.Count -1];
				anim.SetTag(kBottomBarPopupAnimationTag);
			}
		}
		
	}//end ShowAndAnimateBottomBarControl
	
	//------------------------------------------------------------------//
	
	public void RemoveBottomBarAnimation (CRenderElement inElement)
	{
		// Removes only animations tagged kBottomBarPopupAnimationTag and leaves any others on the
		// element. A null element does nothing.
		if(inElement != null)
		{
			List<CAnimation> animList = inElement.Animations();
			
			for(int i = 0; i < animList.Count; i++)
			{
				if(animList[i].GetTag() == kBottomBarPopupAnimationTag)
				{
					inElement.RemoveAnimation(animList[i]);
				}
			}
		}
	}//end RemoveBottomBarAnimation

	//------------------------------------------------------------------//
	
	public void ButtonPopupWillStart (object inObject)
	{
		// inObject is the starting animation. Its receiver becomes visible only now, after any
		// queued delay.
		CRenderElement element = ((CAnimation)inObject).GetAnimationReceiver();
		
		if(element != null)
		{
			element.SetIsVisible(true);
		}
	}//end ButtonPopupWillStart

	//------------------------------------------------------------------//
	
	public void ButtonPopupDidEnd (object inObject)
	{
		// inObject is the finished animation. The count element stored as the receiver's info is
		// shown, and the info is cleared so it is revealed only once.
		CRenderElement element = ((CAnimation)inObject).GetAnimationReceiver();
		
		if(element != null && element.GetInfo() != null)
		{
			CRenderElement unlockCount = (CRenderElement)element.GetInfo();
			unlockCount.SetIsVisible(true);
			
			element.SetInfo(null);
		}

		if(element != null)
		{
			CRenderElement topBarGroup = renderElement.ChildWithTag((int)SCUserInterfaceSceneTags.eUserInterfaceSceneTopBarGroup, false);

			// The element's tag is read as a SCUserInterfaceSceneTags value. Only the appliances
			// and decoratives buttons can carry sale markers, and each marker is shown only if
			// that category still has offers.
			switch((SCUserInterfaceSceneTags)element.GetTag())
			{
				case SCUserInterfaceSceneTags.eStoreAppliancesButton:

					if(SCSalesManager.Instance.HasAnyOffersForAppliances() == true)
					{
						CRenderElement storeAppliancesOnSaleRenderElement = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eStoreAppliancesButtonOnSale);
						storeAppliancesOnSaleRenderElement.SetIsVisible(true);
					}

					break;
				
				case SCUserInterfaceSceneTags.eStoreDecorativesButton:

					if(SCSalesManager.Instance.HasAnyOffersForDecorative() == true)
                    {
						CRenderElement storeDecorativesOnSaleRenderElement = topBarGroup.ChildWithTag((int)SCUserInterfaceSceneTags.eStoreDecorativesButtonOnSale);
						storeDecorativesOnSaleRenderElement.SetIsVisible(true);
					}

					break;

				default:

					break;
				
			}//end switch
		}
	
	}//end ButtonPopupDidEnd

	//------------------------------------------------------------------//
	
	public void ShowApplicancesScene()
	{
		// An existing appliances dialog is made visible and refreshed. Otherwise a new one is
		// loaded and shown at the appliances button's touch-rect origin, converted with
		// GetUIPoint.
		SCAppliancesScene applianceScene = renderElement.ChildWithTag<SCAppliancesScene>((int)SCDialogSceneTags.eAppliancesSceneTag);
		
		if(applianceScene != null)
		{
			applianceScene.renderElement.SetIsVisible(true);
			applianceScene.RefreshApplianceScene();
		}
		else
		{
			CRenderElement topBarGroup = renderElement.ChildWithTag((int)SCUserInterfaceSceneTags.eUserInterfaceSceneTopBarGroup, false);
			CControlElement button = topBarGroup.ChildWithTag<CControlElement>((int)SCUserInterfaceSceneTags.eStoreAppliancesButton, true);
			
			CPoint point = SCUserInterfaceManager.Instance().GetUIPoint(button.renderElement.GetTouchRect().origin);
			applianceScene = new SCAppliancesScene();

			// Non-iPad devices always load the plain layout. On iPad the sale layout is chosen
			// when appliance offers exist.
			if(SCUtilities.IsDeviceIPad() == false)
			{
				applianceScene = SCDialogManager.Instance.LoadDialogFor<SCAppliancesScene>("main_ui/appliance_scene", (int)SCUserInterfaceManager.SceneTags.eDialogScene, null, HandleTouchEndEvent);
			}
			else
			{
				if(SCSalesManager.Instance.HasAnyOffersForAppliances() == true)
				{
					applianceScene = SCDialogManager.Instance.LoadDialogFor<SCAppliancesScene>("main_ui/appliance_scene_sale", (int)SCUserInterfaceManager.SceneTags.eDialogScene, null, HandleTouchEndEvent);
				}
				else
				{
					applianceScene = SCDialogManager.Instance.LoadDialogFor<SCAppliancesScene>("main_ui/appliance_scene", (int)SCUserInterfaceManager.SceneTags.eDialogScene, null, HandleTouchEndEvent);
				}
			}
			
			SCDialogManager.Instance.SetupAndShowDialog(applianceScene.dialogScene, renderScene, renderElement, (uint)SCDialogSceneTags.eAppliancesSceneTag, (uint)SCUserInterfaceManager.SceneTags.eDialogScene, point);
			
			// Each loaded scene is handed to SetupAndShowDialog before its render element is
			// released, and every Show method here keeps that order.
			applianceScene.renderElement.Release();
		}
	}
	
	//------------------------------------------------------------------//
	
	public void ShowTableSetScene()
	{
		// Same reuse-or-load pattern as the appliances scene, with a single layout and the table
		// sets button as the origin.
		SCTableSetScene tableSetScene = renderElement.ChildWithTag<SCTableSetScene>((int)SCDialogSceneTags.eTableSetSceneTag);
		
		if(tableSetScene != null)
		{
			tableSetScene.renderElement.SetIsVisible(true);
			tableSetScene.RefreshTableSetScene();
		}
		else
		{
			CRenderElement topBarGroup = renderElement.ChildWithTag((int)SCUserInterfaceSceneTags.eUserInterfaceSceneTopBarGroup, false);
			CControlElement button = topBarGroup.ChildWithTag<CControlElement>((int)SCUserInterfaceSceneTags.eStoreTablesetsButton, true);
			
			CPoint point = SCUserInterfaceManager.Instance().GetUIPoint(button.renderElement.GetTouchRect().origin);
			tableSetScene = SCDialogManager.Instance.LoadDialogFor<SCTableSetScene>("main_ui/restaurant_scene", (int)SCUserInterfaceManager.SceneTags.eDialogScene, null, HandleTouchEndEvent);
			
			SCDialogManager.Instance.SetupAndShowDialog(tableSetScene.dialogScene, renderScene, renderElement, (int)SCDialogSceneTags.eTableSetSceneTag, (uint)SCUserInterfaceManager.SceneTags.eDialogScene, point);
			
			tableSetScene.renderElement.Release();
		}
	}

	//------------------------------------------------------------------//
	
	public void ShowDecorativesScene()
	{
		// Same pattern as the appliances scene. Non-iPad devices use the plain decorative layout,
		// and iPad uses the sale layout only when decorative offers exist.
		SCDecorativesScene decorativeScene = renderElement.ChildWithTag<SCDecorativesScene>((int)SCDialogSceneTags.eDecorativesSceneTag);
		
		if(decorativeScene != null)
		{
			decorativeScene.renderElement.SetIsVisible(true);
			decorativeScene.RefreshDecorativeScene();
		}
		else
		{
			CRenderElement topBarGroup = renderElement.ChildWithTag((int)SCUserInterfaceSceneTags.eUserInterfaceSceneTopBarGroup, false);
			CControlElement button = topBarGroup.ChildWithTag<CControlElement>((int)SCUserInterfaceSceneTags.eStoreDecorativesButton, true);
			
			CPoint point = SCUserInterfaceManager.Instance().GetUIPoint(button.renderElement.GetTouchRect().origin);
			decorativeScene = new SCDecorativesScene();
			
			if(SCUtilities.IsDeviceIPad() == false)
			{
				decorativeScene = SCDialogManager.Instance.LoadDialogFor<SCDecorativesScene>("main_ui/decorative_scene", (int)SCUserInterfaceManager.SceneTags.eDialogScene, null, HandleTouchEndEvent);
			}
			else if(SCSalesManager.Instance.HasAnyOffersForDecorative() == true)
			{
				decorativeScene = SCDialogManager.Instance.LoadDialogFor<SCDecorativesScene>("main_ui/decorative_scene_sale", (int)SCUserInterfaceManager.SceneTags.eDialogScene, null, HandleTouchEndEvent);
			}
			else
			{
				decorativeScene = SCDialogManager.Instance.LoadDialogFor<SCDecorativesScene>("main_ui/decorative_scene", (int)SCUserInterfaceManager.SceneTags.eDialogScene, null, HandleTouchEndEvent);
			}
			
			SCDialogManager.Instance.SetupAndShowDialog(decorativeScene.dialogScene, renderScene, renderElement, (int)SCDialogSceneTags.eDecorativesSceneTag, (uint)SCUserInterfaceManager.SceneTags.eDialogScene, point);
			
			decorativeScene.renderElement.Release();
		}
	}

	//------------------------------------------------------------------//
	
	public void ShowIngredientsScene(uint inSubType, CPoint inScreenPoint)
	{
		// The caller supplies the screen point. inSubType is applied only when the dialog is newly
		// loaded, after it has been shown. A reused dialog is just made visible.
		SCIngredientsScene ingredientScene = renderElement.ChildWithTag<SCIngredientsScene>((int)SCDialogSceneTags.eIngredientSceneTag);
		
		if(ingredientScene != null)
		{
			ingredientScene.renderElement.SetIsVisible(true);
		}
		else
		{
			ingredientScene = SCDialogManager.Instance.LoadDialogFor<SCIngredientsScene>("main_ui/ingredient_scene", (int)SCUserInterfaceManager.SceneTags.eDialogScene, null, HandleTouchEndEvent);

			SCDialogManager.Instance.SetupAndShowDialog(ingredientScene.dialogScene, renderScene, renderElement, (int)SCDialogSceneTags.eIngredientSceneTag, (uint)SCUserInterfaceManager.SceneTags.eDialogScene, inScreenPoint);
			
			ingredientScene.SelectForIngredientType(inSubType);
			
			ingredientScene.renderElement.Release();
		}
	}
	
	//------------------------------------------------------------------//
	
	public void ShowStaffsScene(int inTab = 0)
	{
		// inTab is applied only to a newly loaded dialog, before it is shown. A reused dialog
		// keeps its current tab.
		SCStaffsScene staffsScene = renderElement.ChildWithTag<SCStaffsScene>((int)SCDialogSceneTags.eStaffsSceneTag);
		
		if(staffsScene != null)
		{
			staffsScene.renderElement.SetIsVisible(true);
		}
		else
		{
			CRenderElement topBarGroup = renderElement.ChildWithTag((int)SCUserInterfaceSceneTags.eUserInterfaceSceneTopBarGroup, false);
			CControlElement button = topBarGroup.ChildWithTag<CControlElement>((int)SCUserInterfaceSceneTags.eStoreStaffButton, true);
			
			CPoint point = SCUserInterfaceManager.Instance().GetUIPoint(button.renderElement.GetTouchRect().origin);
			staffsScene = SCDialogManager.Instance.LoadDialogFor<SCStaffsScene>("main_ui/staff_scene", (int)SCUserInterfaceManager.SceneTags.eDialogScene, null, HandleTouchEndEvent);

			staffsScene.SetSelectedTab((SCStaffsTabNames)inTab);

			SCDialogManager.Instance.SetupAndShowDialog(staffsScene.dialogScene, renderScene, renderElement, (int)SCDialogSceneTags.eStaffsSceneTag, (uint)SCUserInterfaceManager.SceneTags.eDialogScene, point);

			staffsScene.renderElement.Release();
		}
	}
	
	/// <summary>
	/// (-1, -1) tells the overload below to use the backyard button's position.
	/// </summary>
	public void ShowBackyardItemsScene()
	{
		ShowBackyardItemsScene(new CPoint(-1, -1));
	}
	
	public void ShowBackyardItemsScene(CPoint inScreenPos)
	{
		SCBackyardItemsScene backyardItemsScene = renderElement.ChildWithTag<SCBackyardItemsScene>((int)SCDialogSceneTags.eBackyardItemsSceneTag);
		
		if(backyardItemsScene != null)
		{
			backyardItemsScene.renderElement.SetIsVisible(true);
		}
		else
		{
			CPoint point = inScreenPos;
			
			// Only an exact (-1, -1) falls back to the backyard button's touch-rect origin. Any
			// other point is used as given.
			if(CGeometry.CPointEqualToPoint(point, new CPoint(-1, -1)))
			{
				CRenderElement topBarGroup = renderElement.ChildWithTag((int)SCUserInterfaceSceneTags.eUserInterfaceSceneTopBarGroup, false);
				CControlElement button = topBarGroup.ChildWithTag<CControlElement>((int)SCUserInterfaceSceneTags.eStoreBackyardButton, true);
				
				point = SCUserInterfaceManager.Instance().GetUIPoint(button.renderElement.GetTouchRect().origin);
			}
			
			backyardItemsScene = SCDialogManager.Instance.LoadDialogFor<SCBackyardItemsScene>("main_ui/backyard_scene", (int)SCUserInterfaceManager.SceneTags.eDialogScene, null, HandleTouchEndEvent);
			
			SCDialogManager.Instance.SetupAndShowDialog(backyardItemsScene.dialogScene, renderScene, renderElement, (int)SCDialogSceneTags.eBackyardItemsSceneTag, (uint)SCUserInterfaceManager.SceneTags.eDialogScene, point);
			
			backyardItemsScene.renderElement.Release();
		}
	}

	//------------------------------------------------------------------//
	//													recipes			//
	//------------------------------------------------------------------//
	
	public void ShowRecipeMenu(uint inNewRecipeId)
	{
		// Looks up the recipe's subtype so the menu opens on the right page. An unknown recipe id
		// opens nothing.
		SCGameEntity currentEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, inNewRecipeId);
		
		if(currentEntity != null)
		{
			ShowRecipeMenu((SCRecipeSubTypes)currentEntity.GetEntitySubType(), inNewRecipeId);
		}
	}//end ShowRecipeMenu
	
	/// <summary>
	/// A reused menu gets the new recipe id and flips to the page. A new menu is shown at the
	/// default dialog point first, then gets the id, is initialised and flips, in that order.
	/// </summary>
	public void ShowRecipeMenu(SCRecipeSubTypes inRecipeType = SCRecipeSubTypes.eSCRecipeTypeAppetizer, uint inNewRecipeId = 0)
	{
		SCMenuViewScene menuViewScene = renderElement.ChildWithTag<SCMenuViewScene>((int)UserSceneUITags.eUserSceneUIRecipeReferenceTag);
		
		if(menuViewScene != null)
		{
			menuViewScene.SetNewRecipeID(inNewRecipeId);
			
			menuViewScene.FlipToPageIndex(inRecipeType,true);
			menuViewScene.renderElement.SetIsVisible(true);
		}
		else
		{
			menuViewScene = SCDialogManager.Instance.LoadDialogFor<SCMenuViewScene>("main_ui/recipe_menu", (int)SCUserInterfaceManager.SceneTags.eDialogScene, null, HandleTouchEndEvent);
			
			SCDialogManager.Instance.SetupAndShowDialog( menuViewScene.dialogScene, renderScene, renderElement, (uint)UserSceneUITags.eUserSceneUIRecipeReferenceTag, (int)SCUserInterfaceManager.SceneTags.eDialogScene, SCDialogScene.SC_DIALOG_DEFAULT_PT);
			menuViewScene.SetNewRecipeID(inNewRecipeId);
			menuViewScene.InitializeMenuScene();
			menuViewScene.FlipToPageIndex(inRecipeType,true);
			
			menuViewScene.renderElement.Release();
		}
		
	}//end ShowRecipeMenu
	
	//------------------------------------------------------------------//
	//												RECIPE STORE SCENE		//
	//------------------------------------------------------------------//
	
	public void ShowRecipeStoreScene(uint inGameObjectID, CPoint inScreenPoint, bool inShouldAutomaticallyShowAllViews)
	{
		// Uses the eDialogScene1 layer and the same "main_ui/storage_scene" layout as the
		// refrigerator dialog, told apart by its own tag. The game object id is set before
		// showing, and SetupScene runs after. A reused dialog is only made visible.
		SCRecipeStoreScene recipeStoreScene = renderElement.ChildWithTag<SCRecipeStoreScene>((int)UserSceneUITags.eUserSceneUIRecipeStorage);
		
		if(recipeStoreScene != null)
		{
			recipeStoreScene.renderElement.SetIsVisible(true);
		}
		else
		{
			recipeStoreScene = SCDialogManager.Instance.LoadDialogFor<SCRecipeStoreScene>("main_ui/storage_scene", (int)SCUserInterfaceManager.SceneTags.eDialogScene1, null, HandleTouchEndEvent);
			recipeStoreScene.RecipeStorageGameObjectID = inGameObjectID;
			
			SCDialogManager.Instance.SetupAndShowDialog(recipeStoreScene.dialogScene, renderScene, renderElement, (uint)UserSceneUITags.eUserSceneUIRecipeStorage, (int)SCUserInterfaceManager.SceneTags.eDialogScene1, inScreenPoint);
			
			recipeStoreScene.SetupScene(inShouldAutomaticallyShowAllViews);
			
			recipeStoreScene.renderElement.Release();
		}
	}//end ShowRecipeStoreScene
	
	//------------------------------------------------------------------//
	//												REFRIGERATOR STORE SCENE	//
	//------------------------------------------------------------------//

	
	public void ShowStoreRefrigeratorScene(uint inGameObjectID, CPoint inScreenPoint, bool inShouldAutomaticallyShowAllViews = false)
	{
		
		// Mirrors ShowRecipeStoreScene, with the refrigerator's tag and game object id property.
		// inShouldAutomaticallyShowAllViews defaults to false.
		SCStoreRefrigeratorScene refrigiratorStorageScene = renderElement.ChildWithTag<SCStoreRefrigeratorScene>((int)UserSceneUITags.eUserSceneUIRefrigiratorStorage);
		
		if(refrigiratorStorageScene != null)
		{
			refrigiratorStorageScene.renderElement.SetIsVisible(true);
		}
		else
		{
			refrigiratorStorageScene = SCDialogManager.Instance.LoadDialogFor<SCStoreRefrigeratorScene>("main_ui/storage_scene", (int)SCUserInterfaceManager.SceneTags.eDialogScene1, null, HandleTouchEndEvent);
			refrigiratorStorageScene.RefrigiratorStorageGameObjectID = inGameObjectID;
			
			SCDialogManager.Instance.SetupAndShowDialog(refrigiratorStorageScene.dialogScene, renderScene, renderElement, (uint)UserSceneUITags.eUserSceneUIRefrigiratorStorage, (int)SCUserInterfaceManager.SceneTags.eDialogScene1, inScreenPoint);
			
			refrigiratorStorageScene.SetupScene(inShouldAutomaticallyShowAllViews);
			
			refrigiratorStorageScene.renderElement.Release();
		}
	}//end ShowRefrigeratorStoreScene
	
	//------------------------------------------------------------------//

	private const int kUnlockCountTextTag = 3400;
	/// <summary>
	/// Tags the button pop-up animations so RemoveBottomBarAnimation can find and remove them
	/// without touching other animations.
	/// </summary>
	private const int kBottomBarPopupAnimationTag = 80000;
}

}//end namespace StarChef
