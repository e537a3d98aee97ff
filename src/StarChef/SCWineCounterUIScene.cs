/*
 * Drives a dialog that lists the slots of one special game object, where each slot turns fruit or
 * recipe stock into a timed process that yields a gain count when collected. LoadObjectDetailsFor
 * stores the object's ID, and every other method uses that ID to fetch the object again along with
 * two lists that share an index: slot definitions from the object's utility entity, and per-slot
 * process state from the object itself. The list element builds one row per slot through the
 * CListElementDelegate methods. UpdateUIForCurrentState redraws rows from the process state, and
 * UpdateScene ticks their timers. Taps reach HandleButtonAction, which unlocks, adds supply or
 * collects; each of these sets a row index and an animation type for the next redraw, and that
 * redraw consumes both. A stock shortfall opens a cash purchase priced by GetBypassCashCount, and
 * confirming it re-enters AddIngredient with shouldSkip set.
 */
using System;
using Neuron;
using UnityEngine;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Unity adds an SCDialogScene next to this component, and Awake depends on that when it
	/// fetches the dialog and wires its callbacks without a null check.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCWineCounterUIScene : MonoBehaviour, CListElementDelegate 
	{
		/// <summary>
		/// Object ID saved by LoadObjectDetailsFor. No method keeps a reference to the object; each
		/// one looks it up again by this ID. Until the load runs, the field holds its default of 0.
		/// </summary>
		int mWineCounterObjectID;

		/// <summary>
		/// Row targeted by the next UpdateUIForCurrentState pass. -1 selects every unlocked row.
		/// Action methods set this field just before a refresh, and the refresh resets it to -1.
		/// </summary>
		int mAnimateItemAtIndex;
		/// <summary>
		/// Chooses which animation branches UpdateUIForCurrentState plays on the targeted rows.
		/// Every completed pass sets it back to None.
		/// </summary>
		SCWineCounterUIAnimType mAnimationType;
		/// <summary>
		/// Row index of the most recent collect start. It is kept here because the pair above is
		/// cleared at the end of every refresh, and UpdateUiForCollectionEnd still needs this index
		/// afterwards.
		/// </summary>
		int mAnimateStartIndex;

		/// <summary>
		/// Both references are fetched once in Awake. Every tag lookup for the list, the header and
		/// the rows starts from renderElement.
		/// </summary>
		internal SCDialogScene dialogScene;
		internal CRenderElement renderElement;

		/// <summary>
		/// Wires this component into its dialog. Subscribing to show-complete refreshes the rows
		/// once the dialog is on screen, and SetupScene is handed over as the dialog's setup
		/// callback. mParentScene is cleared here, and every animation later loaded with
		/// dialogScene.mParentScene receives that value.
		/// </summary>
		void Awake()
		{
			renderElement = GetComponent<CRenderElement> ();

			dialogScene = GetComponent<SCDialogScene>();
			dialogScene.m_DialogShowComplete += DialogShowComplete;

			dialogScene.mParentScene = null;

			dialogScene.m_SetupScene = SetupScene;

			if(!SCUtilities.IsDeviceIPad()) 
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuActive(false);
			}

			// The top menu is hidden on non-iPad devices while this dialog is open. OnDestroy
			// shows it again, so the two must stay paired.
			dialogScene.CanCloseDialogForOutsideTap = true;
			// Starting with -1 and None makes the first refresh redraw every unlocked row with no
			// animation.
			mAnimateItemAtIndex = -1;
			mAnimateStartIndex = -1;
			mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeNone;
		}

		/// <summary>
		/// A direct cast throws if the object found is not an SCSpecialObject, while a null result
		/// passes through to the check below.
		/// </summary>
		public void OnDestroy()
		{
			// On destroy, the terrain object's own UI is refreshed, since slot states may have
			// changed while the dialog was open.
			SCSpecialObject specialObj = (SCSpecialObject) SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if(specialObj != null)
				specialObj.UpdateTheTerrainUI(true);

			if(!SCUtilities.IsDeviceIPad()) 
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuActive(true);
			}
		}

		/// <summary>
		/// Resets the details list before any data is loaded. Padding is set to 0 on both axes, and
		/// each border padding copies the value just set, so it is 0 too. This component becomes
		/// the row delegate, scrolling is turned off, and the list stays hidden until
		/// LoadObjectDetailsFor shows it. The header is emptied and styled here; the title text is
		/// written later by LoadObjectDetailsFor.
		/// </summary>
		public void SetupScene()
		{
			dialogScene.SetupScene();

			CListElement infoList = renderElement.ChildWithTag<CListElement>((int)SCWineCounterUISceneTags.eSCUITagWCDetailsList); 

			infoList.renderElement.ClearGraphics ();
			infoList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

			infoList.SetHorizontalPadding(0);
			infoList.SetHorizontalBorderPadding(infoList.GetHorizontalPadding());
			infoList.SetVerticalPadding(0);
			infoList.SetVerticalBorderPadding(infoList.GetVerticalPadding());
			// From now on the list asks ListElementItemOrder, ListElementItemAtIndex and
			// ListElementItemSize for its rows. Those methods depend on mWineCounterObjectID, and
			// when the object lookup returns null they report 0 rows.
			infoList.SetDelegate(this);
			infoList.SetCanScroll(false);
			infoList.renderElement.SetIsVisible(false);

			CTextImageElement headerText = renderElement.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCDetailsHeader);
			if(headerText != null)
			{
				headerText.SetText(String.Empty);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText, "wine_ctr_ui_hdr");
			}
		}

		/// <summary>
		/// Main entry point after setup. It has to run after SetupScene: SetupScene hides the list,
		/// and this method shows it and reloads it, so calling them in the other order would leave
		/// the list hidden.
		/// </summary>
		public void LoadObjectDetailsFor(int inObjectId)
		{
			mWineCounterObjectID = inObjectId;
			// The object and its entity are used here without a null check, so inObjectId must
			// name an existing SCSpecialObject whose entity is an SCUtilityItem.
			SCSpecialObject specialObj = (SCSpecialObject) SCGameObjectManager.Instance.GetGameObjectFromId((uint)inObjectId);
			SCGameEntity gameEnt = specialObj.GetGameEntityRef();

			// An object with any slot or stage level gets its slots filled automatically when
			// loaded. An upgrade-credit dialog is also queued to appear 0.3 seconds later.
			if(specialObj.GetCurrentSlotLevel() > 0 || specialObj.GetCurrentStageLevel() > 0)
			{
				SCUserInterfaceScene scene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				// The delayed call is scheduled on this dialog's own render element.
				renderElement.PerformSelectorAfterDelay(new CSelector(scene.ShowWineCounterUpgradeCreditDialog),0.3f);

				SCUtilityItem utilityItem = (SCUtilityItem) gameEnt;
				List<SCSlotInfo> slotInfos = utilityItem.GetSlotInfos();

				// At least two slots are auto-filled, plus one more when a stage level exists. For
				// example, slot level 3 with a stage level gives 4, and slot level 0 with stage
				// level 0 never enters this block. The count is used as a list index, so both slot
				// lists must hold at least this many entries.
				float autoFillSlotCount = specialObj.GetCurrentSlotLevel();
				if(specialObj.GetCurrentStageLevel() > 0)
				{
					autoFillSlotCount++;
				}
				if(autoFillSlotCount < 2)
				{
					autoFillSlotCount = 2;
				}
				// The slot definitions come from the entity and the process states come from the
				// object. The two lists match by index, which is why the loop reads both lists
				// with i.
				List<SCSlotProcessInfo> slotProcessInfos = specialObj.GetSlotProcessInfos();
				for(int i=0;i<autoFillSlotCount;i++)
				{
					SCSlotProcessInfo slotProcessInfo = slotProcessInfos[i];
					SCSlotInfo slotInfo = slotInfos[i];
					slotProcessInfo.mIsUnlocked = true;
					// The slot's next ingredient is generated before it is read, and generated
					// again after this slot is filled. After the second call the slot already has
					// a new next choice while the current one processes.
					specialObj.GenerateIngredientForSlot(i);
					SCGameEntity ingredientToFill = SCGameEntityManager.Instance.GetGameEntity( slotProcessInfo.mSelectedNextIngreID );
					// Here the coin gain is the maximum sale price times the count to process,
					// with no level bonus. For example, price 15 times count 4 gives 60 coins.
					// This differs from the bonus-inclusive gain that AddIngredient computes.
					float neededIngredients = ((float)ingredientToFill.GetMaximumSalePrice())*slotProcessInfo.mSelectedCountToProcess;
					// The start time is now, and the total time is the slot's base limit with no
					// level extension. mCurrentCapacity is not written on this path, while
					// AddIngredient does write it.
					slotProcessInfo.mProcessStartTime = SCGameTimeManager.Instance().GetCurrentTime();
					slotProcessInfo.mTotalProcessTime = slotInfo.mMaxLimit;
					slotProcessInfo.mTotalGainCount = (uint)neededIngredients;
					slotProcessInfo.mSelectedIngreID = slotProcessInfo.mSelectedNextIngreID;
					// This second generation picks the next choice after mSelectedIngreID has
					// taken the current one, so the two values differ in role.
					specialObj.GenerateIngredientForSlot(i);
				}

				// A zero-time update makes the object recompute slot timers from the new start
				// times before the list is drawn.
				specialObj.Update(0);
			}

			// This is the same header tag that SetupScene cleared. It now receives the localized
			// name of the entity fetched at the top of this method.
			CTextImageElement titleText = renderElement.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCDetailsHeader);
			if(titleText != null)
			{
				titleText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(gameEnt.GetEntityName()));
			}

			CListElement infoList = renderElement.ChildWithTag<CListElement>((int)SCWineCounterUISceneTags.eSCUITagWCDetailsList);

			infoList.renderElement.SetIsVisible(true);
			// Auto-load is turned off after the initial reload. Rows are then rebuilt only through
			// explicit ReloadData calls, as in UnlockSlot.
			infoList.ReloadData();
			infoList.SetAutoLoad(false);

			// Clears any pending request, so the refresh below redraws every unlocked row with no
			// animation. mAnimateStartIndex is left as it is.
			mAnimateItemAtIndex = -1;
			mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeNone;

			UpdateUIForCurrentState();
		}

		/// <summary>
		/// Runs through the show-complete event subscribed in Awake. The argument is ignored, and
		/// the rows are redrawn once more now that the dialog is fully shown.
		/// </summary>
		public void DialogShowComplete(object inObject) 
		{
			UpdateUIForCurrentState ();
		}

		/// <summary>
		/// Collects the finished slot in row inIndex. The touch rect of the collect button's
		/// goodies image is passed to CollectValues together with the index. If the button is not
		/// found, the rect stays CRectZero. The button is then deactivated, and a CollectStart
		/// redraw of that row is requested.
		/// </summary>
		public void CollectButtonTapped(int inIndex) 
		{
			CRect goodiesImgRect = CGeometry.CRectZero;

			CListElement infoList = renderElement.ChildWithTag<CListElement>((int)SCWineCounterUISceneTags.eSCUITagWCDetailsList);
			// The list has one column, so x is always 0 and the row is the slot index.
			CRenderElement ele = infoList.GetObjectAtIndex(0,inIndex);


			SCSpecialObject specialObj = (SCSpecialObject) SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);

			SCUtilityItem utilityItem = (SCUtilityItem) specialObj.GetGameEntityRef();
			List<SCSlotInfo> slotInfos = utilityItem.GetSlotInfos();

			SCSlotInfo slotInfo = slotInfos[inIndex];
			// Only the Recipes region counts as a recipe slot. Any other region value uses the
			// fruit button tag.
			bool isRecipeSlot = ( slotInfo.mEntryRegion == (int) SCWineCounterItemType.eSCWineCounterItemTypeRecipes );
			CControlElement completeBtn = null;
			if(isRecipeSlot)
			{
				completeBtn = ele.ChildWithTag<CControlElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotCompBtn);
			}
			else
			{
				completeBtn = ele.ChildWithTag<CControlElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotCompBtn);
			}
			if(completeBtn != null)
			{
				CRenderElement goodiesImg = completeBtn.renderElement.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCCompBtnGoodiesImg);
				goodiesImgRect = goodiesImg.GetTouchRect();
			}

			specialObj.CollectValues(goodiesImgRect,inIndex);

			// completeBtn is used here without a null check, although the rect lookup above guards
			// against null.
			completeBtn.SetIsActive(false);

			// In the redraw, CollectStart dims the ready text and the add icon to 0.1, keeps the
			// goodies visible, and records this row in mAnimateStartIndex for
			// UpdateUiForCollectionEnd.
			mAnimateItemAtIndex = inIndex;
			mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectStart;

			UpdateUIForCurrentState();
		}

		/// <summary>
		/// Plays the collect-end animation. If no collect start has happened since Awake,
		/// mAnimateStartIndex is still -1. In that case the redraw targets every unlocked row and
		/// each of them gets the CollectEnd fades and move.
		/// </summary>
		public void UpdateUiForCollectionEnd()
		{
			// The end of a collection animates the slot saved by the last collect start, not the
			// current list index. The list selection may have moved since the tap.
			mAnimateItemAtIndex = mAnimateStartIndex;
			mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectEnd;

			UpdateUIForCurrentState();
			// The refresh above already resets the index to -1. This line repeats that reset so no
			// later call reuses the collected slot.
			mAnimateItemAtIndex =-1;
		}

		/// <summary>
		/// Used as a callback with an object argument. AddIngredient passes it to ShowInstantDialog
		/// next to DoInstantSupply, and when it is invoked it closes this wine counter dialog
		/// through dialogScene.
		/// </summary>
		public void CloseDialog(object inObject)
		{
			dialogScene.CloseDialog ();
		}


		/// <summary>
		/// Maps button tags to actions. Every row action uses the y of the list's current index as
		/// the slot, because the tag alone does not say which row was tapped.
		/// eSCUITagWCSplyControlBtn, the icon inside the supply panel, triggers the same add-supply
		/// path as the two add buttons.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			switch(inButtonTag)
			{
			case (int)SCWineCounterUISceneTags.eSCUITagWCCloseBtn:
				dialogScene.CloseDialog();
				break;
			case (int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotCompBtn:
			case (int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotCompBtn:
				SCAudioManager.SC_PLAY_SFX("tap");
				CListElement infoList = renderElement.ChildWithTag<CListElement>((int)SCWineCounterUISceneTags.eSCUITagWCDetailsList);
				// In the current index, y is the row and x is always 0 in this one-column list.
				CPoint currentIndex = infoList.GetCurrentIndex();
				// The button handlers act on the list's current row, so the tapped row must be the
				// current index.
				CollectButtonTapped((int)currentIndex.y);
				break;
			case (int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotAddBtn:
			case (int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotAddBtn:
			case (int)SCWineCounterUISceneTags.eSCUITagWCSplyControlBtn:
				SCAudioManager.SC_PLAY_SFX("tap");
				CListElement infoList2 = renderElement.ChildWithTag<CListElement>((int)SCWineCounterUISceneTags.eSCUITagWCDetailsList);
				CPoint currentIndex2 = infoList2.GetCurrentIndex();
				AddIngredient((int)currentIndex2.y,false);
				break;
			case (int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotUnLockBtn:
			case (int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotUnLockBtn:
				SCAudioManager.SC_PLAY_SFX("tap");
				CListElement infoList3 = renderElement.ChildWithTag<CListElement>((int)SCWineCounterUISceneTags.eSCUITagWCDetailsList);
				CPoint currentIndex3 = infoList3.GetCurrentIndex();
				UnlockSlot((int)currentIndex3.y);
				break;
			default:
				break;
			}
			// The base dialog also receives every tag after the local handling, including close.
			dialogScene.HandleButtonAction(inButtonTag);
		}

		/// <summary>
		/// Unlocks slot inIndex for cash. If the object lookup fails, nothing happens. On success
		/// the slot is marked unlocked, its first ingredient is generated, and the whole list is
		/// reloaded.
		/// </summary>
		public void UnlockSlot(int inIndex)
		{
			SCSpecialObject specialObj = (SCSpecialObject) SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if(specialObj != null)
			{
				SCUtilityItem utilityItem = (SCUtilityItem) specialObj.GetGameEntityRef();
				List<SCSlotInfo> slotInfos = utilityItem.GetSlotInfos();
				List<SCSlotProcessInfo> slotProcessInfos = specialObj.GetSlotProcessInfos();
				
				SCSlotInfo slotInfo = slotInfos[inIndex];
				SCSlotProcessInfo slotProcessInfo = slotProcessInfos[inIndex];
				
				int availCash = 0;
				availCash = SCUserDetailsManager.Instance.GetCashCount();
				// The cash is checked against the unlock price. When it falls short, the currency
				// shop opens instead and nothing is changed.
				if(availCash >= slotInfo.mUnlockCash)
				{
					if(slotInfo.mEntryRegion == (int) SCWineCounterItemType.eSCWineCounterItemTypeFruits)
					{
						// The analytics event depends on the slot's region. A region that is
						// neither fruit nor recipe sends no event, but the cash is still spent
						// below.
						SCEventManager.Instance.SendInstantOptionUsedEvent((int)SCInstantEventType.eSCInstantEventTypeGenericInstantWineCounterIngredient,"Slot_Unlock",(int)slotInfo.mUnlockCash);
					}
					else if(slotInfo.mEntryRegion == (int) SCWineCounterItemType.eSCWineCounterItemTypeRecipes)
					{
						SCEventManager.Instance.SendInstantOptionUsedEvent((int)SCInstantEventType.eSCInstantEventTypeGenericInstantWineCounterRecipe,"Slot_Unlock",(int)slotInfo.mUnlockCash);
					}
					SCUserDetailsManager.Instance.SpendCash((int)slotInfo.mUnlockCash, true);
					
					SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
					
					if(slotProcessInfo != null)
					{
						slotProcessInfo.mIsUnlocked = true;
						// Unlocking generates the slot's first choice before the list reloads, so
						// the new row shows it.
						specialObj.GenerateIngredientForSlot(inIndex);
					}
					CListElement infoList = renderElement.ChildWithTag<CListElement>((int)SCWineCounterUISceneTags.eSCUITagWCDetailsList); 
					// A full reload is needed because ListElementItemAtIndex builds the row once
					// for its locked or unlocked state: unlock button and price, or collect button
					// and supply panel. A plain redraw would not swap those schemas.
					infoList.ReloadData();
					mAnimateItemAtIndex = -1;
					mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeNone;
					UpdateUIForCurrentState();
				}
				else
				{
					// When the cash is short, only the cash shop opens. The slot, the cash and the
					// list stay unchanged.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
				}
			}
		}

		/// <summary>
		/// Fills slot inIndex with its next selected ingredient, or offers to buy the shortfall.
		/// The base gain, the bonus from the player level's fill info and the process time are
		/// computed first. If stock is enough, or shouldSkip is set, the stock is consumed, the lid
		/// or box animation starts and the slot's process state is written. Otherwise an instant
		/// purchase dialog opens.
		/// </summary>
		public void AddIngredient(int inIndex, bool shouldSkip = false)
		{
			SCSpecialObject specialObj = (SCSpecialObject) SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if(specialObj != null)
			{
				SCUtilityItem utilityItem = (SCUtilityItem) specialObj.GetGameEntityRef();
				List<SCSlotInfo> slotInfos = utilityItem.GetSlotInfos();
				List<SCSlotProcessInfo> slotProcessInfos = specialObj.GetSlotProcessInfos();

				int uLevelNum = 0;
				uLevelNum = (int) SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				// The fill info's rates are read directly, so an entry must exist for the player's
				// current level.
				SCWineCtrFillInfo wineCtrFillInfo = SCWineCounterFillInfoManager.Instance.GetWineCouterFillInfo(uLevelNum);

				SCSlotInfo slotInfo = slotInfos[inIndex];
				SCSlotProcessInfo slotProcessInfo = slotProcessInfos[inIndex];

				// Holds the count the slot processes, copied to a float. It is compared with
				// stock, deducted on a normal fill and stored as mCurrentCapacity.
				float neededIngredients = slotProcessInfo.mSelectedCountToProcess;

				uint neededIngredientID = slotProcessInfo.mSelectedNextIngreID;
				SCGameEntity ingredientToFill = SCGameEntityManager.Instance.GetGameEntity( neededIngredientID );

				// Base gain before the level bonus: maximum sale price times count to process.
				float fTotalGainCount = ((float)ingredientToFill.GetMaximumSalePrice())*slotProcessInfo.mSelectedCountToProcess;

				float fCoinGain = 0f;
				// The per-unit bonus is a percentage of the sale price, taken from the player
				// level's fill info. For example, price 20 at rate 10 adds 2 per unit. So 5 units
				// give 20·5 + 2·5 = 110 coins.
				fCoinGain = ingredientToFill.GetMaximumSalePrice() * (wineCtrFillInfo.mCoinGainIncRate / 100f);
				fTotalGainCount = fTotalGainCount + (fCoinGain * (slotProcessInfo.mSelectedCountToProcess));

				int neededIngreCount = 0;

				// Starts from the slot's base limit. The branch below adds a percentage that
				// depends on the region.
				float totalProcessTime = slotInfo.mMaxLimit;

				if(slotInfo.mEntryRegion == (int) SCWineCounterItemType.eSCWineCounterItemTypeFruits)
				{
					// For fruit slots, the stock is the player's available count of this
					// ingredient.
					neededIngreCount = SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient(neededIngredientID);

					// The fill time is extended by a level-based percentage of the slot's base
					// limit. For example, a limit of 600 at rate 20 becomes 600 + 120 = 720
					// seconds. Recipe slots use the recipe rate instead.
					totalProcessTime = totalProcessTime + ((slotInfo.mMaxLimit * wineCtrFillInfo.mFruitUseIncRete) / 100f);
				}
				else
				{
					// For recipe slots, the stock is the player's cooked count of this recipe, or
					// 0 when the recipe is not in the cooked dictionary.
					neededIngreCount = (int)(SCGameStateManager.Instance.GetCookedRecipes().ContainsKey(neededIngredientID) ? SCGameStateManager.Instance.GetCookedRecipes()[neededIngredientID] : 0);

					// Same extension, but using the recipe rate. For example, a limit of 300 at
					// rate 10 becomes 300 + 30 = 330 seconds.
					totalProcessTime = totalProcessTime + ((slotInfo.mMaxLimit * wineCtrFillInfo.mRecipeUseIncRete) / 100f);
				}

				// shouldSkip is true only when this is called from the instant-supply purchase. In
				// that case the fill goes ahead even with too little stock, and only the count
				// actually held is consumed.
				if(neededIngreCount >= neededIngredients || shouldSkip)
				{
					CListElement infoList = renderElement.ChildWithTag<CListElement>((int)SCWineCounterUISceneTags.eSCUITagWCDetailsList);
					// If the row has not been built, the whole fill is skipped: no stock is used
					// and the slot state is unchanged.
					CRenderElement ele = infoList.GetObjectAtIndex(0,inIndex);
					if(ele != null)
					{
						CControlElement addSplyBtn = null;
						CRenderElement newContainer = null;
						CRenderElement newItemImg = null;

						if(slotInfo.mEntryRegion == (int) SCWineCounterItemType.eSCWineCounterItemTypeFruits)
						{
							addSplyBtn = ele.ChildWithTag<CControlElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotAddBtn);
							newContainer = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillSlotItemAddBg);
							newItemImg = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotHoldingImgContainer);

							CRenderElement runningContainer = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotRunningContainer);
							// The running container is hidden while the lid-toss animation plays.
							// LidTossAnimDidEnd shows it again when the animation ends.
							runningContainer.SetIsVisible(false);

							CRenderElement runningFruitImg = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotRunningHoldingImg);
							if(runningFruitImg != null)
							{
								runningFruitImg.SetIsVisible(true);

								// The ingredient folder path plus the ingredient's image name form
								// the image source handed to the lid-toss animation, and
								// LidTossAnimDidEnd is registered as its end callback.
								string folderPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
								string graphicPath = ingredientToFill.GetIngredientImageName();
								folderPath = folderPath + "/" + graphicPath;
								CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(runningFruitImg,dialogScene.mParentScene,
								                                                                              "ui/add_supply_lid_toss_anim",folderPath,
								                                                                              "assets/images/ui_graphics/collection_scene",false,1,
								                                                                              LidTossAnimDidEnd);
								animHelper.AlwaysPlay = true;
							}

							CRenderElement supplyTxtCont = renderElement.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotHoldingImgContainer);
							if(supplyTxtCont != null)
							{
								CRenderElement supplySplyCont = supplyTxtCont.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCReadyTextContainer);
								supplySplyCont.SetIsVisible(false);
							}

							SCEventManager.Instance.SendNewWineCounterFillEvent(ingredientToFill.GetEntityName());
							// On a skip, only the available count is used, because the purchase
							// paid for the shortfall. Otherwise the full required count is
							// deducted.
							SCGameStateManager.Instance.UseIngredient(neededIngredientID, (shouldSkip ? neededIngreCount : (int)neededIngredients));
						}
						else
						{
							// The recipe branch mirrors the fruit branch with recipe tags. It uses
							// the box-open animation and BoxOpenAnimDidEnd, the recipe image from
							// GetImageName(0), and UseRecipe in place of UseIngredient.
							addSplyBtn = ele.ChildWithTag<CControlElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotAddBtn);
							newContainer = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillSlotItemAddBg);
							newItemImg = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotHoldingImgContainer);

							CRenderElement runningContainer = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotRunningContainer);
							runningContainer.SetIsVisible(false);

							CRenderElement runningRecipeImg = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotRunningHoldingImg);
							if(runningRecipeImg != null)
							{
								runningRecipeImg.SetIsVisible(true);

								string folderPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeRecipe, 0);
								string graphicPath = ingredientToFill.GetImageName(0);
								folderPath = folderPath + "/" + graphicPath;
								CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(runningRecipeImg,dialogScene.mParentScene,
								                                                                              "ui/add_supply_lid_open_anim",folderPath,
								                                                                              "assets/images/ui_graphics/collection_scene",false,1,
								                                                                              BoxOpenAnimDidEnd);
								animHelper.AlwaysPlay = true;
							}

							CRenderElement supplyTxtCont = renderElement.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotHoldingImgContainer);
							if(supplyTxtCont != null)
							{
								CRenderElement supplySplyCont = supplyTxtCont.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCReadyTextContainer);
								supplySplyCont.SetIsVisible(false);
							}

							SCEventManager.Instance.SendNewWineCounterFillEvent(ingredientToFill.GetEntityName());
							SCGameStateManager.Instance.UseRecipe(neededIngredientID,(shouldSkip ? neededIngreCount : (int)neededIngredients));

							// After cooked stock is deducted, the order wheel on the terrain is
							// refreshed.
							SCUserInterfaceManager.Instance().GetGameScene().UpdateOrderWheelOnTerrain();
						}
						
						// Turning off the add button, the add background and the supply icon stops
						// the same row from being filled again while its animation runs.
						addSplyBtn.SetIsActive(false);
						newContainer.SetIsVisible(false);
						CControlElement addSplyBgBtn = newItemImg.ChildWithTag<CControlElement>((int)SCWineCounterUISceneTags.eSCUITagWCSplyControlBtn);
						addSplyBgBtn.SetIsActive(false);
						// No redraw is called here. The AddSupply request waits until
						// LidTossAnimDidEnd or BoxOpenAnimDidEnd refreshes, or until any other
						// refresh consumes it first.
						mAnimateItemAtIndex = inIndex;
						mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeAddSupply;

						// Writes the new process: start now, the ingredient just used as the
						// current one, the extended total time, the processed count as capacity,
						// and the gain including the bonus.
						slotProcessInfo.mProcessStartTime = SCGameTimeManager.Instance().GetCurrentTime();
						slotProcessInfo.mSelectedIngreID = neededIngredientID;
						// The float results are truncated to uint when stored. A fractional time
						// or gain is dropped, not rounded.
						slotProcessInfo.mTotalProcessTime = (uint)totalProcessTime;
						slotProcessInfo.mCurrentCapacity = (uint)neededIngredients;
						slotProcessInfo.mTotalGainCount = (uint)fTotalGainCount;

						// Runs after mSelectedIngreID has taken the used ingredient, so the supply
						// panel's next choice moves on while this one processes.
						specialObj.GenerateIngredientForSlot(inIndex);
						specialObj.SetCurrentWorkingState(SCSpecialObjectStates.eSCSpecialObjectStateIdle);
					}
				}
				else
				{
					SCEventManager.Instance.SetBypassGlobalVariables("Wine Counter", (int) SCEventScreenNames.eSCEventScreenNameInstantWineCounter);

					// The purchase dialog receives a one-element list that holds only the
					// ingredient or recipe this slot needs.
					List<int> aEntityIDArray = new List<int>();
					aEntityIDArray.Add((int)neededIngredientID);

					// There is not enough stock, so the player is offered to buy the shortfall
					// with cash. On confirm, DoInstantSupply re-enters this method with shouldSkip
					// set.
					int purchaseAmt = GetBypassCashCount(inIndex,(int)neededIngredients);
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog(SCInstantType.eSCInstantCounterItem, (uint)purchaseAmt, aEntityIDArray, DoInstantSupply, CloseDialog, null);
				}
			}
		}

		/// <summary>
		/// End callback of the lid-toss animation started in AddIngredient. It hides the animated
		/// image, finds the slot row, shows the running container and the ready text that
		/// AddIngredient hid, and then redraws. That redraw is the one that plays the pending
		/// AddSupply request for this row.
		/// </summary>
		public void LidTossAnimDidEnd(UnityEngine.Object inObj)
		{
			CRenderElement runningFruitImg = (CRenderElement) inObj;
			if(runningFruitImg != null)
			{
				runningFruitImg.SetIsVisible(false);
			}
		
			// The callback may be handed an element whose parent is a container. In that case it
			// climbs one more level to reach the slot row that holds the running container.
			CRenderElement ele = runningFruitImg.GetParentElement();
			if(ele.m_Container != null)
			{
				ele = ele.GetParentElement();
			}

			if(ele != null)
			{
				CRenderElement runningContainer = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotRunningContainer);
				runningContainer.SetIsVisible(true);
					
				// The ready text sits inside the row's holding container, which the add_food
				// schema filled when the row was built.
				CRenderElement runningItemImg = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotHoldingImgContainer);
				if(runningItemImg != null)
				{
					CRenderElement runningHiglightCanvas = runningItemImg.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCReadyTextContainer);
					runningHiglightCanvas.SetIsVisible(true);
				}
					
				UpdateUIForCurrentState();
				// The state is refreshed now and again after 0.3 seconds, so the slot picks up the
				// state of the running timer once the lid animation settles.
				renderElement.PerformSelectorAfterDelay(new CSelector(UpdateUIForCurrentState),0.3f);
			}
		}

		/// <summary>
		/// The recipe counterpart of LidTossAnimDidEnd. It runs after the box-open animation and
		/// makes the same visibility changes using the recipe tags.
		/// </summary>
		public void BoxOpenAnimDidEnd(object inObj)
		{
			CRenderElement runningRecipeImg = (CRenderElement) inObj;
			if(runningRecipeImg != null)
			{
				runningRecipeImg.SetIsVisible(false);
			}

			CRenderElement ele = runningRecipeImg.GetParentElement();
			if(ele.m_Container != null)
			{
				ele = ele.GetParentElement();
			}

			if(ele != null)
			{
				CRenderElement runningContainer = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotRunningContainer);
				runningContainer.SetIsVisible(true);
				
				CRenderElement runningItemImg = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotHoldingImgContainer);
				if(runningItemImg != null)
				{
					CRenderElement runningHiglightCanvas = runningItemImg.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCReadyTextContainer);
					runningHiglightCanvas.SetIsVisible(true);
				}
				
				// Redraws now and again after 0.3 seconds, matching the fruit path.
				UpdateUIForCurrentState();
				renderElement.PerformSelectorAfterDelay(new CSelector(UpdateUIForCurrentState),0.3f);
			}
		}

		/// <summary>
		/// End selector of the move animation that the CollectEnd branch adds to the locked
		/// background. Its receiver is that background, which is returned to its layout frame and
		/// scale 1. After that, a full redraw with no animation runs.
		/// </summary>
		public void NewContainerArrived(object inObj)
		{
			CAnimation anim = (CAnimation) inObj;
			CRenderElement animeeEle = anim.GetAnimationReceiver();
			if(animeeEle != null)
			{
				// When the container arrives it snaps back to its layout frame and unit scale. It
				// then clears any pending animation and redraws all slots.
				animeeEle.SetFrame(animeeEle.GetOriginalFrame());
				animeeEle.SetScaleValue(CGeometry.CPointMake(1,1));
			}

			mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeNone;
			mAnimateItemAtIndex = -1;
			UpdateUIForCurrentState();
		}

		/// <summary>
		/// After a fade-out the element is hidden and its alpha is set back to 1. Later code that
		/// only sets it visible then gets it fully opaque, not at the faded value.
		/// </summary>
		public void FadeToHideDidEnd(object inObj) 
		{
			CAnimation anim = (CAnimation) inObj;
			CRenderElement animReceiver = anim.GetAnimationReceiver();
			if(animReceiver != null)
			{
				animReceiver.SetIsVisible(false);
				animReceiver.SetAlpha(1);
			}
		}

		public void FadeToShowDidEnd(object inObj) 
		{
			CAnimation anim = (CAnimation) inObj;
			CRenderElement animReceiver = anim.GetAnimationReceiver();
			if(animReceiver != null)
			{
			}
		}

		/// <summary>
		/// Redraws slot rows from the process state. Each unlocked row that is targeted has its
		/// tagged elements looked up for its region. Then the supply panel, the collect button and
		/// a baseline layout are set, the baseline is overridden for started slots, and the
		/// overlays of the current animation type are played. At the end the collect-start row is
		/// saved and the request is cleared.
		/// </summary>
		public void UpdateUIForCurrentState()
		{
			// Shared values: 0.9 is also the delay of the CollectEnd move and scale and 0.8 is
			// their duration. All three are passed to SCUtilities.Fade in the branches below.
			float toVal = 0.9f;
			float fromVal = 0.4f;
			float nextVal = 0.8f;

			// If the object lookup fails, the pending request is not cleared, because the reset at
			// the end sits inside this check.
			SCSpecialObject specialObj = (SCSpecialObject) SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if(specialObj != null)
			{
				SCUtilityItem utilityItem = (SCUtilityItem) specialObj.GetGameEntityRef();
				List<SCSlotInfo> slotInfos = utilityItem.GetSlotInfos();
				List<SCSlotProcessInfo> slotProcessInfos = specialObj.GetSlotProcessInfos();

				CListElement infoList = renderElement.ChildWithTag<CListElement>((int)SCWineCounterUISceneTags.eSCUITagWCDetailsList);
				if(infoList != null)
				{
					// The loop runs over the process list, and slotInfos is read with the same
					// index, so the definitions list must be at least as long.
					for(int i=0;i<slotProcessInfos.Count;i++)
					{
						SCSlotInfo slotInfo = slotInfos[i];
						SCSlotProcessInfo slotProcessInfo = slotProcessInfos[i];
					
						// Rows the list has not built come back null and are skipped, as are
						// locked rows.
						CRenderElement ele = infoList.GetObjectAtIndex(0,i);
						bool shouldRefresh = false;
						// A value of -1 means no single slot is being animated, so every unlocked
						// slot is refreshed. Otherwise only the slot at mAnimateItemAtIndex is
						// touched, and the others keep whatever animation state they have.
						if(mAnimateItemAtIndex == -1 || (mAnimateItemAtIndex >= 0 && mAnimateItemAtIndex == i))
						{
							shouldRefresh = true;
						}
						if(ele != null && slotProcessInfo.mIsUnlocked && shouldRefresh)
						{
							float reqIngrCount = slotProcessInfo.mSelectedCountToProcess;

							CControlElement completeBtn = null;
							CRenderElement ingreImgContainer = null;
							CProgressElement progressElem = null;
							CRenderElement slotIcon = null;
							CRenderElement ingreDineEffect = null;
							CTextImageElement timeLeftTxt = null;
							CRenderElement unlockIngreBg = null;
							CRenderElement runningContainer = null;
							CRenderElement itemAddBg = null;
							CControlElement addBtn = null;
							CTextImageElement timeLeftMsg1 = null;
							CTextImageElement timeLeftMsg2 = null;
							CRenderElement lockedIngreBg = null;
							CRenderElement recpSpriteContainer = null;
							// The two branches differ only in tags. itemAddBg uses the same tag
							// for both slot types.
							bool isRecipeSlot = ( slotInfo.mEntryRegion == (int) SCWineCounterItemType.eSCWineCounterItemTypeRecipes );
							if(isRecipeSlot)
							{
								completeBtn = ele.ChildWithTag<CControlElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotCompBtn);
								addBtn = ele.ChildWithTag<CControlElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotAddBtn);
								ingreImgContainer = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotHoldingImgContainer);
								unlockIngreBg = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotUnLockIngreBG);
								runningContainer = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotRunningContainer);
								lockedIngreBg = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotLockedBG);
								itemAddBg = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillSlotItemAddBg);
								recpSpriteContainer = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotRecipeSpriteCont);
								progressElem = ele.ChildWithTag<CProgressElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotProgress);
								slotIcon = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotIconAdd);
								ingreDineEffect = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotUnReadyHoldingDineEffect);
								timeLeftTxt = ele.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotTimeLeftTxt);
								timeLeftMsg1 = ele.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotTimeLeftMsgTxt1);
								timeLeftMsg2 = ele.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotTimeLeftMsgTxt2);
							}
							else
							{
								completeBtn = ele.ChildWithTag<CControlElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotCompBtn);
								addBtn = ele.ChildWithTag<CControlElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotAddBtn);
								ingreImgContainer = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotHoldingImgContainer);
								unlockIngreBg = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotUnLockIngreBG);
								runningContainer = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotRunningContainer);
								lockedIngreBg = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotLockedBG);
								itemAddBg = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillSlotItemAddBg);
								recpSpriteContainer = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotRecipeSpriteCont);
								progressElem = ele.ChildWithTag<CProgressElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotProgress);
								slotIcon = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotIconAdd);
								ingreDineEffect = ele.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotUnReadyHoldingDineEffect);
								timeLeftTxt = ele.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotTimeLeftTxt);
								timeLeftMsg1 = ele.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotTimeLeftMsgTxt1);
								timeLeftMsg2 = ele.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotTimeLeftMsgTxt2);
							}
						
							if(ingreImgContainer != null)
							{
								CRenderElement readyTextContainer = ingreImgContainer.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCReadyTextContainer);

								CRenderElement imgHighlight = ingreImgContainer.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCNewContainerHiglight);

								CRenderElement newContainer = ingreImgContainer.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCNewHoldingContainer);
								
								CControlElement addIngreIcon = ingreImgContainer.ChildWithTag<CControlElement>((int)SCWineCounterUISceneTags.eSCUITagWCSplyControlBtn);
								
								CTextImageElement supplyTxt = ingreImgContainer.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCCurrentSupplyTxt);
								
								CTextImageElement supplyNeedTxt = ingreImgContainer.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCSupplyNeedTxt);

								CTextImageElement supplyNameTxt = ingreImgContainer.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCIngreAddTxt);
								
								// The highlight loses its graphics and children before
								// FillImageForSupply draws the new supply image into it.
								imgHighlight.ClearGraphics();
								imgHighlight.RemoveAllChilds(false);
								imgHighlight.SetColor(SCDefaults.SC_CLEAR_COLOR);

								supplyNeedTxt.renderElement.SetIsVisible(true);
								supplyTxt.renderElement.SetIsVisible(true);
								supplyNameTxt.renderElement.SetIsVisible(true);
								
								// The supply panel always shows the next selected ingredient, not
								// the one that is running. The running one is shown by the sprite
								// container, which uses mSelectedIngreID.
								SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(slotProcessInfo.mSelectedNextIngreID);
								imgHighlight.SetIsVisible(true);
								imgHighlight.ClearGraphics();
								// Slots with no start time are drawn as not started, and their
								// supply image is set up by FillImageForSupply.
								this.FillImageForSupply(imgHighlight, gameEntity, (slotProcessInfo.mProcessStartTime<=0));
								
								if(gameEntity != null)
								{
									supplyNameTxt.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntity.GetEntityName()));
								}
								else
								{
									supplyNameTxt.SetText("Add Supply!!");
								}
								
								// The have-count uses the same stock sources as AddIngredient:
								// cooked recipes for recipe slots and available ingredients for
								// fruit slots.
								int supplyAvalCount = 0;
								if(isRecipeSlot)
								{
									supplyAvalCount = (int)(SCGameStateManager.Instance.GetCookedRecipes().ContainsKey(slotProcessInfo.mSelectedNextIngreID) ? SCGameStateManager.Instance.GetCookedRecipes()[slotProcessInfo.mSelectedNextIngreID] : 0);
								}
								else
								{
									supplyAvalCount = SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient(slotProcessInfo.mSelectedNextIngreID);
								}
								
								// For example, 3 in stock with 5 required shows "3" and "/5", and
								// on a slot that has not started the have-text uses the red style.
								supplyTxt.SetText(CUtilities.CStringWithFormat("%d",supplyAvalCount));
								supplyNeedTxt.SetText(CUtilities.CStringWithFormat("/%d",(int)reqIngrCount));
								
								// While a slot runs, the panel hides its ready text and add icon,
								// shows the holding container at half alpha and switches all three
								// texts to the styles with the _d suffix.
								if(slotProcessInfo.mProcessStartTime > 0)
								{
									readyTextContainer.SetIsVisible(false);
									addIngreIcon.renderElement.SetIsVisible(false);
									newContainer.SetIsVisible(true);
									newContainer.SetAlpha(0.5f);
									SCTextConfigManager.Instance().ApplyConfigToTextElement(supplyTxt,"wine_ctr_ui_sply_have_d");
									SCTextConfigManager.Instance().ApplyConfigToTextElement(supplyNeedTxt,"wine_ctr_ui_sply_need_d");
									SCTextConfigManager.Instance().ApplyConfigToTextElement(supplyNameTxt,"wine_ctr_ui_sply_name_d");
								}
								else
								{
									readyTextContainer.SetIsVisible(true);
									addIngreIcon.renderElement.SetIsVisible(true);
									newContainer.SetIsVisible(false);

									// The have-count turns red when the stock is below the
									// required count.
									if(reqIngrCount > supplyAvalCount)
									{
										SCTextConfigManager.Instance().ApplyConfigToTextElement(supplyTxt,"wine_ctr_ui_sply_have_red");
									}
									else
									{
										SCTextConfigManager.Instance().ApplyConfigToTextElement(supplyTxt,"wine_ctr_ui_sply_have");
									}
									
									SCTextConfigManager.Instance().ApplyConfigToTextElement(supplyNeedTxt,"wine_ctr_ui_sply_need");
									SCTextConfigManager.Instance().ApplyConfigToTextElement(supplyNameTxt,"wine_ctr_ui_sply_name");
								}
								
								// AddSupply shows the ready text and add icon and then fades them.
								// FadeToHideDidEnd hides them when the fade ends and resets their
								// alpha.
								if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeAddSupply)
								{
									readyTextContainer.SetIsVisible(true);
									addIngreIcon.renderElement.SetIsVisible(true);
									
									SCUtilities.Fade(readyTextContainer,toVal,0.1f,0.01f,null,FadeToHideDidEnd);
									SCUtilities.Fade(addIngreIcon.renderElement,toVal,0.1f,0.01f,null,FadeToHideDidEnd);
								}
								// CollectStart dims without any animation, so the elements stay at
								// 0.1 until a later pass or fade changes them.
								if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectStart)
								{
									readyTextContainer.SetAlpha(0.1f);
									addIngreIcon.renderElement.SetAlpha(0.1f);
								}
								// CollectEnd fades them with FadeToShowDidEnd, which leaves them
								// visible.
								if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectEnd)
								{
									SCUtilities.Fade(readyTextContainer,fromVal,toVal,1.0f,null,FadeToShowDidEnd);
									SCUtilities.Fade(addIngreIcon.renderElement,fromVal,toVal,1.0f,null,FadeToShowDidEnd);
								}
							}
							
							if(completeBtn != null)
							{
								CTextImageElement goodiesTxt = completeBtn.renderElement.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCCompBtnText);
								
								CRenderElement goodiesImgContainer = completeBtn.renderElement.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCCompBtnGoodiesImgCont);

								CRenderElement goodiesImg = completeBtn.renderElement.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCCompBtnGoodiesImg);

								CRenderElement goodiesImg2 = completeBtn.renderElement.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCCompBtnGoodiesImg2);
								
								// Every pass starts the collect button from its disabled state,
								// hides the goodies and removes the glow animations. Without the
								// removal, each refresh of a ready slot would add another glow on
								// top.
								completeBtn.SetIsActive(false);
								
								goodiesTxt.renderElement.SetIsVisible(false);
								goodiesImgContainer.SetIsVisible(false);
								goodiesImg.SetIsVisible(false);
								goodiesImg2.SetIsVisible(false);
								goodiesImgContainer.RemoveAllAnimations();
								
								// Collect is enabled only for slots that have started and whose
								// remaining time reached zero.
								if(slotProcessInfo.mProcessStartTime > 0 && slotProcessInfo.mRemainingTime <= 0)
								{
									completeBtn.SetIsActive(true);
									
									goodiesTxt.renderElement.SetIsVisible(true);
									goodiesImgContainer.SetIsVisible(true);
									goodiesImg.SetIsVisible(true);
									goodiesImg2.SetIsVisible(true);
									// The goodies text shows the gain stored by AddIngredient or
									// LoadObjectDetailsFor.
									goodiesTxt.SetText(CUtilities.CStringWithFormat("%d",slotProcessInfo.mTotalGainCount));
									// The glow is loaded into the CRenderScene on the GameObject
									// of the dialog's parent element, so that parent must exist
									// and carry that component.
									CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(goodiesImgContainer,renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(),
									                                                                              "ui/star_glow_anim",string.Empty,
									                                                                              "assets/images/ui_graphics/level_up",true,1,
									                                                                              null);
									animHelper.AlwaysPlay = true;
								}
							
								// CollectStart makes the goodies visible even when the ready check
								// above has just hidden them.
								if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectStart)
								{
									goodiesTxt.renderElement.SetIsVisible(true);
									goodiesImg.SetIsVisible(true);
									goodiesImg2.SetIsVisible(true);
								}
								// CollectEnd shows the goodies and fades them out.
								// FadeToHideDidEnd then hides them and restores alpha 1.
								if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectEnd)
								{
									goodiesTxt.renderElement.SetIsVisible(true);
									goodiesImg.SetIsVisible(true);
									goodiesImg2.SetIsVisible(true);
									
									SCUtilities.Fade(goodiesTxt.renderElement,toVal,0.1f,0.01f,null,FadeToHideDidEnd);
									SCUtilities.Fade(goodiesImg,toVal,0.1f,0.01f,null,FadeToHideDidEnd);
									SCUtilities.Fade(goodiesImg2,toVal,0.1f,0.01f,null,FadeToHideDidEnd);
								}
								// Complete runs when UpdateScene detects a finished slot. Its
								// goodies start at 0.1 and fade in.
								if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeComplete)
								{
									goodiesTxt.renderElement.SetAlpha(0.1f);
									goodiesImg.SetAlpha(0.1f);
									goodiesImg2.SetAlpha(0.1f);
									goodiesImgContainer.SetAlpha(0.1f);
									
									SCUtilities.Fade(goodiesTxt.renderElement,fromVal,toVal,1.0f,null,FadeToShowDidEnd);
									SCUtilities.Fade(goodiesImg,fromVal,toVal,1.0f,null,FadeToShowDidEnd);
									SCUtilities.Fade(goodiesImg2,fromVal,toVal,1.0f,null,FadeToShowDidEnd);
									SCUtilities.Fade(goodiesImgContainer,fromVal,toVal,1.0f,null,FadeToShowDidEnd);
								}
							}
							
							// Baseline for an unlocked slot that has not started: add background,
							// unlocked background and add button are available, timer parts are
							// hidden, and the sprite container is emptied. The started block below
							// overrides this.
							ingreDineEffect.SetIsVisible(false);
							timeLeftTxt.renderElement.SetIsVisible(false);
							progressElem.renderElement.SetIsVisible(false);
							slotIcon.SetIsVisible(false);
							runningContainer.SetIsVisible(false);
							timeLeftMsg1.renderElement.SetIsVisible(false);
							timeLeftMsg2.renderElement.SetIsVisible(false);
							lockedIngreBg.SetIsVisible(false);
							itemAddBg.SetIsVisible(true);
							unlockIngreBg.SetIsVisible(true);
							recpSpriteContainer.SetIsVisible(false);
							recpSpriteContainer.RemoveAllAnimations();
							recpSpriteContainer.RemoveAllChilds(false);
							addBtn.SetIsActive(true);

							// A started slot shows its messages, progress, icon, running container
							// and locked background, and it cannot take more supply.
							if(slotProcessInfo.mProcessStartTime > 0)
							{
								timeLeftMsg1.renderElement.SetIsVisible(true);
								timeLeftMsg2.renderElement.SetIsVisible(true);
								progressElem.renderElement.SetIsVisible(true);
								slotIcon.SetIsVisible(true);
								addBtn.SetIsActive(false);
								runningContainer.SetIsVisible(true);
								lockedIngreBg.SetIsVisible(true);
								itemAddBg.SetIsVisible(false);
								// Running means time is left and an ingredient is selected. In
								// that state the timer parts are shown, the remaining-time
								// messages are set, and the running item's image animates in the
								// sprite container. Otherwise the slot shows the collect-now
								// messages with progress and icon hidden.
								if(slotProcessInfo.mRemainingTime > 0 && slotProcessInfo.mSelectedIngreID > 0)
								{
									ingreDineEffect.SetIsVisible(true);
									timeLeftTxt.renderElement.SetIsVisible(true);
									timeLeftMsg1.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_REM_TM_1"));
									timeLeftMsg2.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_REM_TM_2"));
									recpSpriteContainer.SetIsVisible(true);
									recpSpriteContainer.ClearGraphics();
									unlockIngreBg.SetIsVisible(false);
									if(isRecipeSlot)
									{
										// Recipe slots animate the recipe image. The fruit branch
										// animates the ingredient image with the barrel animation.
										string folderPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeRecipe, 0);
										SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(slotProcessInfo.mSelectedIngreID);
										string graphicPath = gameEntity.GetImageName(0);
										folderPath = folderPath + "/" + graphicPath;
										CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(recpSpriteContainer,dialogScene.mParentScene,
										                                                                              "ui/recipe_anim",folderPath,
										                                                                              "assets/images/ui_graphics/collection_scene",true,1,null);
										animHelper.AlwaysPlay = true;
									}
									else
									{
										string folderPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
										SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(slotProcessInfo.mSelectedIngreID);
										string graphicPath = gameEntity.GetIngredientImageName();
										folderPath = folderPath + "/" + graphicPath;
										CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(recpSpriteContainer,dialogScene.mParentScene,
										                                                                              "ui/wine_barrel_anim",folderPath,
										                                                                              "assets/images/ui_graphics/collection_scene",true,1,null);
										animHelper.AlwaysPlay = true;
									}
									// Each segmented animation on the container is moved forward
									// one frame as soon as it is loaded.
									List<CAnimation> recpSpriteContAnims = recpSpriteContainer.Animations();
									for(int j=0;j<recpSpriteContAnims.Count;j++)
									{
										CSegmentedAnimation segAnim = recpSpriteContAnims[j] as CSegmentedAnimation;
										if(segAnim != null)
										{
											segAnim.UpdateToNextFrame();
										}
									}
								}
								else
								{
									progressElem.renderElement.SetIsVisible(false);
									slotIcon.SetIsVisible(false);
									timeLeftMsg1.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_COL_NOW_1"));
									timeLeftMsg2.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_COL_NOW_2"));
								}
							}

							// CollectStart forces the started layout to stay visible on this row,
							// whatever the slot's start time is.
							if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectStart)
							{
								lockedIngreBg.SetIsVisible(true);
								itemAddBg.SetIsVisible(false);
								unlockIngreBg.SetIsVisible(true);
								runningContainer.SetIsVisible(true);
								timeLeftMsg1.renderElement.SetIsVisible(true);
								timeLeftMsg2.renderElement.SetIsVisible(true);
							}
							// CollectEnd first forces the started layout visible, then fades the
							// unlocked background, the running container and the messages, and
							// moves and scales the locked background.
							if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectEnd)
							{
								lockedIngreBg.SetIsVisible(true);
								itemAddBg.SetIsVisible(false);
								unlockIngreBg.SetIsVisible(true);
								runningContainer.SetIsVisible(true);
								timeLeftMsg1.renderElement.SetIsVisible(true);
								timeLeftMsg2.renderElement.SetIsVisible(true);

								SCUtilities.Fade(unlockIngreBg,toVal,0.01f,0.01f,null,FadeToHideDidEnd);
								SCUtilities.Fade(runningContainer,toVal,0.01f,0.01f,null,FadeToHideDidEnd);
								SCUtilities.Fade(timeLeftMsg1.renderElement,toVal,0.01f,0.01f,null,FadeToHideDidEnd);
								SCUtilities.Fade(timeLeftMsg2.renderElement,toVal,0.01f,0.01f,null,FadeToHideDidEnd);

								// The move and scale reach the same origin and 1.265 scale that
								// locked slots are built with in ListElementItemAtIndex. When the
								// move ends, NewContainerArrived restores the original frame and
								// scale.
								lockedIngreBg.SetAnchorPoint(CGeometry.CPointMake(0,0));
								CRect containerFrame = unlockIngreBg.GetFrame();
								CMoveAnimation moveAnim = new CMoveAnimation();
								// Both animations start after a 0.9 second delay and run for 0.8
								// seconds.
								moveAnim.Init(nextVal,containerFrame.origin);
								moveAnim.SetDelay(toVal);
								moveAnim.SetHandlerTarget(this);
								moveAnim.SetAnimationDidEndSelector(NewContainerArrived);
								lockedIngreBg.AddAnimation(moveAnim);

								CScaleAnimation scaleAnimation = new CScaleAnimation().Init(nextVal,
									                                CGeometry.CPointMake(1,1),
									                                CGeometry.CPointMake(1.265f,1.265f));
								scaleAnimation.SetDelay(toVal);
								lockedIngreBg.AddAnimation(scaleAnimation);
							}
							
							// AddSupply fades the locked background from 0.1 back toward the alpha
							// it had before this pass, and fades in the messages and the effect.
							if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeAddSupply)
							{
								float initialAlpha = lockedIngreBg.GetAlpha();
								lockedIngreBg.SetAlpha (0.1f);
								SCUtilities.Fade (lockedIngreBg, fromVal, 0.1f, initialAlpha, null, FadeToShowDidEnd);

								// The shake guide animation on the locked background is given a
								// delay of fromVal.
								CSegmentedAnimation seg = SCSchemaManager.Instance.LoadGuideAnimationForElement(lockedIngreBg, "guide/alert_shake_anim");
								seg.SetDelay(fromVal);

								timeLeftMsg1.renderElement.SetAlpha(0.1f);
								timeLeftMsg2.renderElement.SetAlpha(0.1f);
								ingreDineEffect.SetAlpha(0.1f);
								SCUtilities.Fade(timeLeftMsg1.renderElement,fromVal,0.1f,1.0f,null,FadeToShowDidEnd);
								SCUtilities.Fade(timeLeftMsg2.renderElement,fromVal,0.1f,1.0f,null,FadeToShowDidEnd);
								SCUtilities.Fade(ingreDineEffect,fromVal,0.1f,1.0f,null,FadeToShowDidEnd);

							}
							
							// Complete shows the progress, icon, effect and time text and fades
							// them. FadeToHideDidEnd hides each of them when its fade ends.
							if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeComplete)
							{
								ingreDineEffect.SetIsVisible(true);
								timeLeftTxt.renderElement.SetIsVisible(true);
								progressElem.renderElement.SetIsVisible(true);
								slotIcon.SetIsVisible(true);
								SCUtilities.Fade(progressElem.renderElement,toVal,0.1f,0.01f,null,FadeToHideDidEnd);
								SCUtilities.Fade(slotIcon,toVal,0.1f,0.01f,null,FadeToHideDidEnd);
								SCUtilities.Fade(ingreDineEffect,toVal,0.1f,0.1f,null,FadeToHideDidEnd);
								SCUtilities.Fade(timeLeftTxt.renderElement,toVal,0.1f,0.1f,null,FadeToHideDidEnd);
							}
						}
					}
				}
				// A collect start leaves its slot index in mAnimateStartIndex.
				// UpdateUiForCollectionEnd later reads it to replay the end animation on the same
				// slot. It has to be saved before the reset just below clears mAnimateItemAtIndex.
				if(mAnimationType == SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeCollectStart)
				{
					mAnimateStartIndex = mAnimateItemAtIndex;
				}
				// Every pass consumes the pending animation request. Later refreshes then redraw
				// all unlocked slots with no animation, unless a caller sets the pair again first.
				mAnimateItemAtIndex = -1;
				mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeNone;
			}
		}
		
		/// <summary>
		/// Draws inEntity's supply image into inEle without blocking. It sizes a temporary element
		/// to inEle's frame, builds a cache file name, and starts a coroutine that delivers a
		/// texture. Until the callback runs, inEle keeps whatever it showed before. isDisabled is
		/// given to the texture request, and its negation sets grayscale.
		/// </summary>
		public void FillImageForSupply(CRenderElement inEle, SCGameEntity inEntity, bool isDisabled)
		{
			// The element is updated first, so the frame size read next is current.
			CRenderElement.UpdateElement( inEle );

			CSize imageSize = inEle.GetFrame().size;

			// This temporary element is created for each call and released in the callback.
			CRenderElement snapEle = new GameObject().AddComponent<CRenderElement>();
			snapEle.SetFrame(CGeometry.CRectMake(0,0,imageSize.width, imageSize.height));
			snapEle.SetTextureSizeToTex(false);

			// The cached texture name encodes the entity type, ID, image name and disabled flag,
			// so each combination gets its own file.
			string file = CUtilities.CStringWithFormat("f_%d_%d_%s_%d.texture",
			                                              inEntity.GetEntityType(),
			                                              inEntity.GetEntityID(),
			                                              inEntity.GetImageName(0),
			                                              isDisabled);
			Texture2D tex = CTextureManager.Instance().LoadTextureWithFile(file,TextureAlpha.TextureAlphaHigh);
			// Any cached texture is unloaded and discarded, so the texture is always rebuilt
			// through the coroutine below. The else branch further down is never reached.
			if(tex!=null)
			{
				CTextureManager.Instance().UnloadTextureWithFileName(file, true);
				tex = null;
			}
			if (tex == null)
			{
				bool extProp = false;
				if(CGameManagerWrapper.IsExtensionNameTexturesSet())
				{
					// When extension-name textures are already switched on globally, "_100" is
					// inserted before the file's extension.
					file = SCUtilities.StringByDeletingPathExtenstion(file) + "_100." + SCUtilities.PathExtension(file);
				}
				else
				{
					// The extension-name flag is turned on only for this load on retina or iPad
					// devices. The callback switches it off again, so other loads are unaffected.
					extProp = (SCUtilities.IsRetina() || (SCUtilities.IsDeviceIPad()));
					CGameManagerWrapper.SetUseExtensionNameTextures(extProp);
				}
				// The coroutine runs on CCoroutineCreator's instance, so its lifetime follows that
				// object, not this dialog.
				CCoroutineCreator.Instance().StartCoroutine(SCGameObjectManager.Instance.GetTextureForGameObject(outTexObj=>
				{
					if(extProp)
					{
						CGameManagerWrapper.SetUseExtensionNameTextures(false);
					}

					// Unity's equality treats a destroyed element as null, so the texture is not
					// applied to an element that was destroyed while the load ran.
					if(inEle!=null)
					{
						inEle.SetColor(SCDefaults.SC_WHITE_COLOR);
						snapEle.RemoveAllChilds(false);
						// Grayscale is set to the opposite of isDisabled. Slots that have not
						// started, where the start time is 0 or below, pass true and so render in
						// color.
						inEle.SetGrayScale(!isDisabled);
						inEle.UseTexture(outTexObj);							
						
						// Briefly setting a different scale and then resetting it forces the
						// element to refresh after the texture swap.
						inEle.SetScaleValue(CGeometry.CPointMake(1.01f,1.01f));
						inEle.SetScaleValue(CGeometry.CPointMake(1,1));
						CRenderElement.UpdateElement( inEle );
					}

					// The snapshot element is released in every callback, even when the target
					// element is already gone.
					snapEle.Release();

				}, snapEle, inEntity, file, isDisabled, false));
			}
			else
			{
				inEle.SetGrayScale(!isDisabled);
				inEle.UseTexture(tex);
				snapEle.Release();
			}
		}

		/// <summary>
		/// Timer tick. It forwards to the dialog first, then updates the progress and remaining
		/// time of every built, unlocked row. Apart from the complete animation, it does not change
		/// a row's layout.
		/// </summary>
		public void UpdateScene()
		{
			dialogScene.UpdateScene();

			SCSpecialObject specialObj = (SCSpecialObject) SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if(specialObj != null)
			{
				SCUtilityItem utilityItem = (SCUtilityItem) specialObj.GetGameEntityRef();
				List<SCSlotInfo> slotInfos = utilityItem.GetSlotInfos();
				List<SCSlotProcessInfo> slotProcessInfos = specialObj.GetSlotProcessInfos();

				CListElement infoList = renderElement.ChildWithTag<CListElement>((int)SCWineCounterUISceneTags.eSCUITagWCDetailsList);
				for(int i=0;i<slotProcessInfos.Count;i++)
				{
					SCSlotInfo slotInfo = slotInfos[i];
					SCSlotProcessInfo slotProcessInfo = slotProcessInfos[i];

					// Rows that are not built, and locked slots, are skipped.
					CRenderElement ele = infoList.GetObjectAtIndex(0,i);
					if(ele != null && slotProcessInfo.mIsUnlocked)
					{
						bool isRecipeSlot = ( slotInfo.mEntryRegion == (int) SCWineCounterItemType.eSCWineCounterItemTypeRecipes );
						CProgressElement progressElem = null;
						CTextImageElement timeLeftTxt = null;
						CControlElement completeBtn = null;
						if(isRecipeSlot)
						{
							progressElem = ele.ChildWithTag<CProgressElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotProgress);
							timeLeftTxt = ele.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotTimeLeftTxt);
							completeBtn = ele.ChildWithTag<CControlElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotCompBtn);
						}
						else
						{
							progressElem = ele.ChildWithTag<CProgressElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotProgress);
							timeLeftTxt = ele.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotTimeLeftTxt);
							completeBtn = ele.ChildWithTag<CControlElement>((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotCompBtn);
						}

						// A negative remaining time means the slot finished since the last tick.
						// The complete animation runs only while the collect button is still
						// inactive, and the time is then clamped to zero. So the animation fires
						// once per finished slot rather than every frame.
						if(slotProcessInfo.mRemainingTime < 0)
						{
							if(completeBtn != null)
							{
								if(!completeBtn.GetIsActive())
								{
									mAnimateItemAtIndex = i;
									mAnimationType = SCWineCounterUIAnimType.eSCWineCounterUIAnimTypeComplete;
									// This redraw runs while mRemainingTime is still negative,
									// which already passes the collect check of zero or below, so
									// the collect button becomes active during this pass.
									UpdateUIForCurrentState();
								}
							}
							// Clamping here keeps the timer text and progress from showing
							// negative values. It also stops the slot from re-entering the branch
							// above.
							slotProcessInfo.mRemainingTime=0;
						}
						if(progressElem != null)
						{
							if(slotProcessInfo.mTotalProcessTime>0)
							{
								// Progress is remaining over total times 100, so the bar drains
								// from 100 toward 0. For example, 30 seconds left of 120 gives 25.
								// The check above it skips slots whose total time is zero, which
								// would otherwise divide by zero.
								progressElem.SetValue((((float)slotProcessInfo.mRemainingTime)/slotProcessInfo.mTotalProcessTime)*100);
							}
						}
						if(timeLeftTxt != null)
						{
							// Only a visible label is updated. Hidden labels on slots that have
							// not started or are ready to collect keep their old text.
							if(timeLeftTxt.renderElement.IsVisible())
							{
								timeLeftTxt.SetText(SCUtilities.GetShortStringForTime(slotProcessInfo.mRemainingTime));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Confirm handler of the instant purchase dialog. It reruns AddIngredient with shouldSkip,
		/// so the fill goes ahead and uses only the stock actually held.
		/// </summary>
		public void DoInstantSupply(object inObj)
		{
			CListElement infoList = renderElement.ChildWithTag<CListElement>((int)SCWineCounterUISceneTags.eSCUITagWCDetailsList);
			// DoInstantSupply acts on the list's current index, not on the index that opened the
			// dialog. It relies on the selection being unchanged while the dialog is shown.
			CPoint currentIndex = infoList.GetCurrentIndex();
			AddIngredient((int)currentIndex.y,true);
		}

		/// <summary>
		/// Returns the cash price of the stock missing for slot inIndex. Fruit slots pay for
		/// goodies and time for the missing units. Recipe slots pay for the goodies of their
		/// sub-items, one level of recipes deep, plus cook time. The object is used without a null
		/// check, so it must exist.
		/// </summary>
		public int GetBypassCashCount(int inIndex, int inNeededCount)
		{
			SCSpecialObject specialObj = (SCSpecialObject) SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			
			SCUtilityItem utilityItem = (SCUtilityItem) specialObj.GetGameEntityRef();
			List<SCSlotInfo> slotInfos = utilityItem.GetSlotInfos();
			List<SCSlotProcessInfo> slotProcessInfos = specialObj.GetSlotProcessInfos();
			
			SCSlotInfo slotInfo = slotInfos[inIndex];
			SCSlotProcessInfo slotProcessInfo = slotProcessInfos[inIndex];

			int purchaseAmt = 0;
			int goodiesCount=0;

			if(slotInfo.mEntryRegion == (int) SCWineCounterItemType.eSCWineCounterItemTypeFruits)
			{
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(slotProcessInfo.mSelectedNextIngreID);
				int currentAvail = 0;
				// A null dictionary or a missing key counts as 0 available.
				Dictionary<uint,uint> ingreAvail = SCGameStateManager.Instance.GetAvailableIngredients();
				if(ingreAvail != null && ingreAvail.ContainsKey(slotProcessInfo.mSelectedNextIngreID))
				{
					currentAvail = (int)ingreAvail[slotProcessInfo.mSelectedNextIngreID];
				}

				// Only the missing units are priced. If the player already has enough,
				// requiredCount is zero or below and adds no goodies cost.
				int requiredCount = inNeededCount - currentAvail;
				if(gameEntity != null && requiredCount > 0)
				{
					// For example, 4 goodies per unit with 3 units missing adds 12 goodies.
					goodiesCount = goodiesCount + (gameEntity.GetGoodiesRequired() * requiredCount);
				}

				{
					int cashCost = 0;

					// Which time is used depends on whether any game object of this ingredient is
					// placed.
					List<SCGameObject> gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(slotProcessInfo.mSelectedNextIngreID);
					if(gameObjects.Count > 0)
					{
						// Time-based cash uses half the harvest time per missing unit when this
						// ingredient has objects placed in the world, and half the build time
						// otherwise. Integer division means an odd time of 61 counts as 30.
						cashCost = (int) SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint) ((gameEntity.GetHarvestTime()/2) * requiredCount), SCTimeLinearType.eSCPurposeGeneral);
					}
					else
					{
						cashCost = (int) SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint) ((gameEntity.GetBuildTime()/2) * requiredCount), SCTimeLinearType.eSCPurposeGeneral);
					}
	
					purchaseAmt = purchaseAmt + cashCost;
				}

				// The goodies total is converted to cash and added on top of the time cost.
				purchaseAmt = purchaseAmt + (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)goodiesCount);
			}
			else
			{
				Dictionary<uint,uint> cookedRecipied = SCGameStateManager.Instance.GetCookedRecipes();
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, slotProcessInfo.mSelectedNextIngreID);
				// Here currentAvail actually holds the shortfall. It starts at the full need when
				// no cooked stock exists. For example, needing 5 with 2 cooked gives 3.
				int currentAvail = inNeededCount;
				if(cookedRecipied.ContainsKey(slotProcessInfo.mSelectedNextIngreID))
				{
					currentAvail = inNeededCount - (int)cookedRecipied[slotProcessInfo.mSelectedNextIngreID];
				}

				if(gameEntity != null && currentAvail > 0)
				{
					// These are the recipe's items, each with a count per recipe.
					List<SCAssociatedItemInfo> associatedItems = gameEntity.GetAssociatedItems();
					int cookCashCost=0;
					int ingreCashCost=0;
					foreach(SCAssociatedItemInfo associatedItem in associatedItems)
					{
						SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)associatedItem.mItemID);
						// Each sub-item's need is its per-recipe count times the number of recipes
						// missing. For example, 2 per recipe times 3 missing gives 6.
						int cookedNeed = associatedItem.mCount * currentAvail;
						// A sub-item that is itself a recipe is priced one level deeper: its own
						// items' goodies, plus its cook time for each needed copy. Deeper nesting
						// is not followed.
						if(entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
						{
							int subGoodiesCount=0;
							SCGameEntity subEntity = SCGameEntityManager.Instance.GetGameEntity((uint)associatedItem.mItemID);
							List<SCAssociatedItemInfo> subAssociatedItems = subEntity.GetAssociatedItems();
							foreach(SCAssociatedItemInfo subAssociatedItem in subAssociatedItems)
							{
								SCGameEntity subSubEntity = SCGameEntityManager.Instance.GetGameEntity((uint)subAssociatedItem.mItemID);
								subGoodiesCount = subGoodiesCount + ((subSubEntity.GetGoodiesRequired()) * subAssociatedItem.mCount);
							}

							goodiesCount = goodiesCount + (subGoodiesCount * cookedNeed);

							ingreCashCost = (int) SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint) (subEntity.GetBuildTime() * cookedNeed), SCTimeLinearType.eSCPurposeRecipeCook);
							cookCashCost =  cookCashCost + ingreCashCost;
						}
						else
						{
							// A plain ingredient adds its goodies per unit times its need, for
							// example 3 goodies times 6 units gives 18.
							goodiesCount = goodiesCount + (entity.GetGoodiesRequired() * cookedNeed);
						}
					}
					purchaseAmt = purchaseAmt + (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)goodiesCount);
					
					// The missing recipes' own cook time is added on top of the cost of their
					// sub-items.
					ingreCashCost = (int) SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint) (gameEntity.GetBuildTime() * currentAvail), SCTimeLinearType.eSCPurposeRecipeCook);
					purchaseAmt = purchaseAmt + ingreCashCost;
				}
			}
			// For recipe slots with no shortfall, or a recipe entity that is not found, this is 0.
			return purchaseAmt;
		}

		/*
		 *  CListElementDelegate 
		 */
		public CPoint ListElementItemOrder(CListElement inListElement)
		{
			// The list asks for (columns, rows). With no object found, this stays 0 by 0 and no
			// rows are built.
			CPoint retNum = CGeometry.CPointZero;
			SCSpecialObject specialObj = (SCSpecialObject) SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if(specialObj != null)
			{
				SCUtilityItem utilityItem = (SCUtilityItem) specialObj.GetGameEntityRef();
				// The list is one column wide with one row per slot.
				retNum = CGeometry.CPointMake(1, utilityItem.GetSlotInfos().Count );
			}
			return retNum;
		}

		/// <summary>
		/// Builds the row for slot inY; inX is not used. A new GameObject receives the recipe_fill
		/// or fruit_fill schema and the dialog's touch handlers, and the row is then configured as
		/// locked or unlocked. Unlocked rows get the collect_btn and add_food schemas; locked rows
		/// show the unlock level and cash price. Returns null when the object is not found.
		/// </summary>
		public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
		{
			CRenderElement retObj = null;
			SCUserInterfaceScene scene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			SCSpecialObject specialObj = (SCSpecialObject) SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if(specialObj != null)
			{
				SCUtilityItem utilityItem = (SCUtilityItem) specialObj.GetGameEntityRef();
				List<SCSlotInfo> slotInfos = utilityItem.GetSlotInfos();
				List<SCSlotProcessInfo> slotProcessInfos = specialObj.GetSlotProcessInfos();
				SCSlotInfo slotInfo = slotInfos[inY];
				SCSlotProcessInfo slotProcessInfo = slotProcessInfos[inY];

				bool isRecipeSlot = ( slotInfo.mEntryRegion == (int) SCWineCounterItemType.eSCWineCounterItemTypeRecipes );
				bool isSlotUnlocked = slotProcessInfo.mIsUnlocked;

				retObj = new GameObject().AddComponent<CRenderElement>();
				CRenderElement ingreImgContainer = null;
				CControlElement completeBtn = null;
				CControlElement addSplyBgBtn = null;
				CProgressElement progressElem = null;
				CRenderElement ingreDineEffect = null;
				CRenderElement slotIcon = null;
				CTextImageElement unlockAtTxt = null;
				CTextImageElement unlckLevTxt = null;
				CTextImageElement timeLeftTxt = null;
				CTextImageElement timeLeftMsg1 = null;
				CTextImageElement timeLeftMsg2 = null;
				CRenderElement itemAddBg = null;
				CRenderElement recpSpriteContainer = null;
				CRenderElement newIngreImgContainer = null;
				CControlElement unlockBtn = null;
				CTextImageElement unlockCashTxt = null;
				CRenderElement lockedContainer = null;
				if(isRecipeSlot)
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement(retObj,scene.renderScene,"main_ui/recipe_fill");
					
					// The row copies the dialog's sorting layer and registers its children with
					// the dialog's touch handlers, so its buttons report touches the same way the
					// dialog's own controls do.
					retObj.SortingLayer = renderElement.SortingLayer;
					retObj.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
					
					completeBtn = retObj.ChildWithTag<CControlElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotCompBtn);
					addSplyBgBtn = retObj.ChildWithTag<CControlElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotAddBtn);
					ingreImgContainer = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotHoldingImgContainer);
					progressElem = retObj.ChildWithTag<CProgressElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotProgress);
					ingreDineEffect = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotUnReadyHoldingDineEffect);
					slotIcon = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotIconAdd);
					unlockAtTxt = retObj.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillSlotUnLockAtTxt);
					unlckLevTxt = retObj.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillSlotUnLockLevTxt);
					timeLeftTxt = retObj.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotTimeLeftTxt);
					timeLeftMsg1 = retObj.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotTimeLeftMsgTxt1);
					timeLeftMsg2 = retObj.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotTimeLeftMsgTxt2);
					itemAddBg = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillSlotItemAddBg);
					unlockBtn = retObj.ChildWithTag<CControlElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotUnLockBtn);
					unlockCashTxt = retObj.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotUnLockCashTxt);
					lockedContainer = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotLockedContainer);
					CRenderElement lockedIngreBg = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotLockedBG);
					// Exactly one of the two backgrounds is visible, depending on the lock state.
					lockedIngreBg.SetIsVisible(!isSlotUnlocked);	
					CRenderElement unlockIngreBg = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotUnLockIngreBG);
					unlockIngreBg.SetIsVisible(isSlotUnlocked);
					// On a locked slot the locked background is moved onto the unlocked
					// background's origin at scale 1.265. This matches the end state of the move
					// and scale that the collect-end animation plays.
					if(!isSlotUnlocked)
					{
						CRect frameRect = lockedIngreBg.GetFrame();
						frameRect.origin = unlockIngreBg.GetFrame().origin;
						lockedIngreBg.SetFrame(frameRect);
						lockedIngreBg.SetAnchorPoint(CGeometry.CPointMake(0,0));
						lockedIngreBg.SetScaleValue(CGeometry.CPointMake(1.265f,1.265f));
						lockedIngreBg.SetAlpha(1.0f);
					}
					CRenderElement runningContainer = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotRunningContainer);
					runningContainer.SetIsVisible(isSlotUnlocked);
					newIngreImgContainer = retObj.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotRunningHoldingImg);
					recpSpriteContainer = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillRecipeSlotRecipeSpriteCont);
				}
				else
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement(retObj,scene.renderScene,"main_ui/fruit_fill");
					
					retObj.SortingLayer = renderElement.SortingLayer;
					retObj.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
					
					completeBtn = retObj.ChildWithTag<CControlElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotCompBtn);
					addSplyBgBtn = retObj.ChildWithTag<CControlElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotAddBtn);
					ingreImgContainer = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotHoldingImgContainer);
					progressElem = retObj.ChildWithTag<CProgressElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotProgress);
					ingreDineEffect = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotUnReadyHoldingDineEffect);
					slotIcon = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotIconAdd);
					unlockAtTxt = retObj.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillSlotUnLockAtTxt);
					unlckLevTxt = retObj.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillSlotUnLockLevTxt);
					timeLeftTxt = retObj.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotTimeLeftTxt);
					timeLeftMsg1 = retObj.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotTimeLeftMsgTxt1);
					timeLeftMsg2 = retObj.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotTimeLeftMsgTxt2);
					itemAddBg = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillSlotItemAddBg);
					unlockBtn = retObj.ChildWithTag<CControlElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotUnLockBtn);
					unlockCashTxt = retObj.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotUnLockCashTxt);
					lockedContainer = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotLockedContainer);
					CRenderElement lockedIngreBg = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotLockedBG);
					lockedIngreBg.SetIsVisible(!isSlotUnlocked);	
					CRenderElement unlockIngreBg = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotUnLockIngreBG);
					unlockIngreBg.SetIsVisible(isSlotUnlocked);
					if(!isSlotUnlocked)
					{
						CRect frameRect = lockedIngreBg.GetFrame();
						frameRect.origin = unlockIngreBg.GetFrame().origin;
						lockedIngreBg.SetFrame(frameRect);
						lockedIngreBg.SetAnchorPoint(CGeometry.CPointMake(0,0));
						lockedIngreBg.SetScaleValue(CGeometry.CPointMake(1.265f,1.265f));
						lockedIngreBg.SetAlpha(1.0f);
					}
					CRenderElement runningContainer = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotRunningContainer);
					runningContainer.SetIsVisible(isSlotUnlocked);
					newIngreImgContainer = retObj.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotRunningHoldingImg);
					recpSpriteContainer = retObj.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCFillFruitSlotRecipeSpriteCont);
				}

				// The add background appears only on unlocked rows. The sprite container and the
				// running image start hidden, and AddIngredient and UpdateUIForCurrentState show
				// them later.
				itemAddBg.SetIsVisible(isSlotUnlocked);
				recpSpriteContainer.SetIsVisible(false);
				newIngreImgContainer.SetIsVisible(false);
				
				retObj.SetIsVisible(true);
				retObj.SetColor(SCDefaults.SC_CLEAR_COLOR);
				retObj.ClearGraphics();

				if(progressElem != null)
				{
					// Progress fills from bottom to top with no animated fill and stays hidden
					// until the slot starts.
					progressElem.SetProgressDirection(ProgressDirection.BottomToTop);
					progressElem.SetAnimatedFill(false);
					progressElem.renderElement.SetIsVisible(false);
				}

				if(slotIcon != null)
				{
					slotIcon.SetIsVisible(false);
				}

				if(completeBtn != null && isSlotUnlocked)
				{
					// The collect_btn schema gives the button the text and goodies children that
					// later code looks up by tag. The goodies container stays hidden until a
					// redraw finds the slot ready.
					SCSchemaManager.Instance.LoadSceneSchemaForElement(completeBtn.renderElement,scene.renderScene,"main_ui/collect_btn",true);
					completeBtn.renderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
					completeBtn.renderElement.SetIsVisible(true);
					completeBtn.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					completeBtn.renderElement.ClearGraphics();
					
					CTextImageElement goodiesTxt = completeBtn.renderElement.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCCompBtnText);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(goodiesTxt,"wine_ctr_ui_col_btn_txt");
					
					CRenderElement goodiesImgCont = completeBtn.renderElement.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCCompBtnGoodiesImgCont);
					goodiesImgCont.SetIsVisible(false);
				}
				// This runs even when the block above is skipped. The recipe and fruit schemas
				// must both contain a collect button, or this line fails.
				completeBtn.renderElement.SetIsVisible(isSlotUnlocked);

				if(ingreImgContainer != null && isSlotUnlocked)
				{
					// The add_food schema fills the supply panel with the ready text, highlight,
					// counts and icon that UpdateUIForCurrentState looks up by tag. It is loaded
					// with dialogScene.mParentScene, while the other schemas use the interface
					// scene.
					SCSchemaManager.Instance.LoadSceneSchemaForElement(ingreImgContainer,dialogScene.mParentScene,"main_ui/add_food",true);
					ingreImgContainer.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
					ingreImgContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
					ingreImgContainer.ClearGraphics();

					CRenderElement readyIngreText = ingreImgContainer.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCReadyTextContainer);
					readyIngreText.SetIsVisible(true);

					CRenderElement imgHighlight = ingreImgContainer.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCNewContainerHiglight);
					imgHighlight.SetIsVisible(false);

					CRenderElement missingIngreImg = ingreImgContainer.ChildWithTag((int) SCWineCounterUISceneTags.eSCUITagWCNeedHilightImageCont);
					missingIngreImg.SetIsVisible(false);

					CRenderElement newContainer = ingreImgContainer.ChildWithTag((int)SCWineCounterUISceneTags.eSCUITagWCNewHoldingContainer);
					newContainer.SetIsVisible(false);

					CControlElement addIngreIcon = ingreImgContainer.ChildWithTag<CControlElement>((int)SCWineCounterUISceneTags.eSCUITagWCSplyControlBtn);
					addIngreIcon.renderElement.SetIsVisible(true);
					
					CTextImageElement supplyTxt = ingreImgContainer.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCCurrentSupplyTxt);
					// Localized "HAVE" and "/NEED" labels are placeholders; the next redraw
					// replaces them with the actual counts.
					supplyTxt.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HAVE"));
					SCTextConfigManager.Instance().ApplyConfigToTextElement(supplyTxt,"wine_ctr_ui_sply_have");
					
					CTextImageElement supplyNeedTxt = ingreImgContainer.ChildWithTag<CTextImageElement>((int)SCWineCounterUISceneTags.eSCUITagWCSupplyNeedTxt);
					supplyNeedTxt.SetText("/" + CLocalizationManager.Instance().GetLocalizedStringForKey("NEED"));
					SCTextConfigManager.Instance().ApplyConfigToTextElement(supplyNeedTxt,"wine_ctr_ui_sply_need");

					CTextImageElement supplyNameTxt = ingreImgContainer.ChildWithTag<CTextImageElement>((int) SCWineCounterUISceneTags.eSCUITagWCIngreAddTxt);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(supplyNameTxt,"wine_ctr_ui_sply_name");
				}
				// Visibility is set outside the unlocked branch, so locked slots must still carry
				// these elements in their schema.
				ingreImgContainer.SetIsVisible(isSlotUnlocked);
				ingreDineEffect.SetIsVisible(isSlotUnlocked);
				slotIcon.SetIsVisible(isSlotUnlocked);

				addSplyBgBtn.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				addSplyBgBtn.renderElement.ClearGraphics();
				// The add button is active only on unlocked rows.
				addSplyBgBtn.SetIsActive(isSlotUnlocked);
				
				SCTextConfigManager.Instance().ApplyConfigToTextElement(unlockAtTxt,"wine_ctr_ui_unlk_1");
				unlockAtTxt.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT"));
				unlockAtTxt.renderElement.SetIsVisible(!isSlotUnlocked);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(unlckLevTxt,"wine_ctr_ui_unlk_2");
				// The localized level format receives the level as text. For example, unlock level
				// 12 formats "12" into it.
				string levelFormat = CLocalizationManager.Instance().GetLocalizedStringForKey("LEVEL_NUMBER");
				string levelText = CUtilities.CStringWithFormat("%d",slotInfo.mUnlockLevel);
				unlckLevTxt.SetText(CUtilities.CStringWithFormat(levelFormat,levelText));
				unlckLevTxt.renderElement.SetIsVisible(!isSlotUnlocked);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(timeLeftTxt, "wine_ctr_ui_col_time");
				timeLeftTxt.renderElement.SetIsVisible(isSlotUnlocked);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(timeLeftMsg1, "wine_ctr_ui_msg_txt1");
				timeLeftMsg1.renderElement.SetIsVisible(isSlotUnlocked);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(timeLeftMsg2, "wine_ctr_ui_msg_txt2");
				timeLeftMsg2.renderElement.SetIsVisible(isSlotUnlocked);

				lockedContainer.SetIsVisible(!isSlotUnlocked);
				unlockBtn.renderElement.SetIsVisible(!isSlotUnlocked);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(unlockCashTxt,"wine_ctr_ui_instant_unlk");
				unlockCashTxt.renderElement.SetIsVisible(!isSlotUnlocked);
				// The unlock price text is filled only on locked rows, where it is visible.
				if(!isSlotUnlocked)
				{
					unlockCashTxt.SetText(CUtilities.CStringWithFormat("%d",slotInfo.mUnlockCash));
				}

				return retObj;
			}
			return retObj;
		}

		public CSize ListElementItemSize(CListElement inListElement)
		{
			// Returns a zero size when the object is not found.
			CSize size = CGeometry.CSizeZero;
			SCSpecialObject specialObj = (SCSpecialObject) SCGameObjectManager.Instance.GetGameObjectFromId((uint)mWineCounterObjectID);
			if(specialObj != null)
			{
				// Every row uses the fruit schema's size, recipe rows included, so both schemas
				// must share the same size.
				size = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/fruit_fill");
			}
			return size;
		}
	}
}
