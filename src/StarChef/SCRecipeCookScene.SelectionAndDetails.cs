/*
 * Runs the cooking screen's recipe selection and its detail panels: starting a cook in the
 * selected appliance slot, keeping the recipe menu list in step with the cover-flow, and
 * refreshing the recipe and ingredient panels. Every method reads the same state:
 * mSelectedSlotIndex, the per-slot lists mSelectedRecipeIndex and mRecipeCookCount, the recipe IDs
 * in mRecipeCoverFlowItems and mRecipeMenuItems, and the appliance found through
 * mSelectedApplianceObjectID. UpdateUIForSlotSelection works out each slot's state and, for an
 * empty slot, calls UpdateRecipeDetails and then UpdateIngrediantDetails in that order.
 * CookButtonTapped either uses up the ingredients and starts cooking, or opens an instant-cook
 * dialog whose confirm button calls back through DoInstantCook with the stock check skipped.
 * IsLiteUI picks between two layouts; the lite one has no live cover-flow.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Neuron;

namespace StarChef {
	public partial class SCRecipeCookScene : MonoBehaviour, CCoverFlowDelegate, CListElementDelegate {

		/// <summary>
		/// Acts only when the recipe is unlocked at the player's current level and the cover-flow
		/// is not moving; otherwise the tap does nothing. isBypassed skips the
		/// mHaveEnoughIngredients check, and only DoInstantCook passes true.
		/// </summary>
		public void CookButtonTapped (bool isBypassed = false) {
			// The recipe ID is found in two steps: slot to recipe index, then recipe index to ID.
			// For example, slot 1 with mSelectedRecipeIndex[1] = 3 reads mRecipeCoverFlowItems[3].
			// Both indexes must be valid, because nothing here checks their range.
			SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity (SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint) mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
			SCCookingStationObject cookeryStationObject = (SCCookingStationObject) SCGameObjectManager.Instance.GetGameObjectFromId ((uint)mSelectedApplianceObjectID);
			uint currentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber ();
			int unlockAtLevel = GetUnlockLevelFor (recipeEntity);
			// The int unlock level and the uint player level are both widened to long for this
			// comparison, so a recipe that unlocks at level 5 matches from player level 5 upward.
			bool levelMatched = unlockAtLevel <= currentLevelNumber ? true : false;
			bool isCoverFlowAnimating = false;
			// The lite layout has no animating cover-flow, so the check is skipped there and the
			// animating flag stays false.
			if (IsLiteUI == false) {
				isCoverFlowAnimating = mCoverFlowElement.GetIsCoverFlowAnimating ();
			}
			if (levelMatched && isCoverFlowAnimating == false) {
				if (mHaveEnoughIngredients || isBypassed) {
					// The station records the slot, the recipe ID and the cook count before the
					// slot UI is refilled, so the refill shows the cooking state.
					cookeryStationObject.SetSelectedItemToCook (mSelectedSlotIndex, (uint) mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]], mRecipeCookCount[mSelectedSlotIndex]);
					UpdateApplianceSlotInfo (mSelectedSlotIndex, RecipeCookStates.eSCRecipeCookStateCooking);
					FillApplianceSlotRecipeInfo (RecipeCookStates.eSCRecipeCookStateCooking);
					FillApplianceSlotRecipeDetails (RecipeCookStates.eSCRecipeCookStateCooking);

					recipeEntity = SCGameEntityManager.Instance.GetGameEntity (SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint) mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
					List<SCAssociatedItemInfo> ingredientItemArray = recipeEntity.GetAssociatedItems();

					SCUtilityItem baseItem = (SCUtilityItem)cookeryStationObject.GetGameEntityRef();
					// Reports a successful cook with the station and recipe names. The count is
					// read back from the station's slot cook info, the value just stored by
					// SetSelectedItemToCook.
					SCEventManager.Instance.SendRecipeCookedEvent(baseItem.GetEntityName(), recipeEntity.GetEntityName(), true, false, (int)cookeryStationObject.GetSlotCookInfos()[mSelectedSlotIndex].mSelectedCountToCook);

					// Each associated item is used up at its per-unit count times the slot's cook
					// count. For example, 2 per unit with a cook count of 3 gives
					// UseIngredient(id, 6). Items whose ID is a recipe type are taken from
					// cooked-recipe stock through UseRecipe instead.
					for (int i = 0; i < ingredientItemArray.Count; i++) {
						if (SCGameEntity.GetGameEntityType ((uint) ingredientItemArray[i].mItemID) == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
							SCGameStateManager.Instance.UseRecipe ((uint) ingredientItemArray[i].mItemID, (ingredientItemArray[i].mCount * mRecipeCookCount[mSelectedSlotIndex]));
						}
						else {
							SCGameStateManager.Instance.UseIngredient ((uint) ingredientItemArray[i].mItemID, (ingredientItemArray[i].mCount * mRecipeCookCount[mSelectedSlotIndex]));
						}
					}
					// Pending ingredient requests for this recipe ID are cleared, and then the
					// user state is saved so the used stock is kept.
					SCGameStateManager.Instance.RemoveAllRequestForIngredient ((int) recipeEntity.GetEntityID ());
					SCUserStateManager.Instance.SaveUserStateForPlayer (true, false);
				}
				else {
					// Short on stock: a failed cook event is sent with count -1. The instant
					// dialog then gets the bypass cash cost and the missing ingredient list.
					// Confirming calls DoInstantCook, which runs this method again with isBypassed
					// true; closing calls CloseThisDialog.
					cookeryStationObject = (SCCookingStationObject) SCGameObjectManager.Instance.GetGameObjectFromId ((uint)mSelectedApplianceObjectID);
					SCUtilityItem baseItem = (SCUtilityItem)cookeryStationObject.GetGameEntityRef();
					SCEventManager.Instance.SendRecipeCookedEvent(baseItem.GetEntityName(), recipeEntity.GetEntityName(), false, false, -1);

					List<int> array = GetMissingIngredients();
					int totalBypassCount = GetBypassCashCount();
					SCEventManager.Instance.SetBypassGlobalVariables(recipeEntity.GetEntityName(), 1);
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog (SCInstantType.eSCInstantCook, (uint) totalBypassCount, array, new CSelectorWithParam (DoInstantCook), new CSelectorWithParam (CloseThisDialog));
				}
			}
		}

		/// <summary>
		/// The dialog's parameter object is ignored; the cook always reuses the current slot,
		/// recipe and count.
		/// </summary>
		public void DoInstantCook (object inObject) {
			CookButtonTapped (true);
		}

		public void RecipeMenuButtonTapped () {

		}

		/// <summary>
		/// Maps the tapped menu row to a recipe ID, then finds that ID's position in the cover-flow
		/// list. If the ID is not there, or the cover-flow is moving, or the menu is empty, nothing
		/// changes.
		/// </summary>
		public void RecipeMenuItemTapped () {
			CRenderElement topPortion = renderElement.ChildWithTag (4140);
			bool isCoverFlowAnimating = false;
			if (IsLiteUI == false) {
				isCoverFlowAnimating = mCoverFlowElement.GetIsCoverFlowAnimating ();
			}
			if (isCoverFlowAnimating == false && mRecipeMenuItems.Count > 0) {
				CRenderElement subBGRE = topPortion.ChildWithTag (4480, false);
				if (subBGRE != null) {
					CListElement listElement = subBGRE.ChildWithTag (4601, false).gameObject.GetComponent <CListElement> ();
					if (listElement != null) {
						// The list reports the tapped row as the y part of its current index.
						int clickedIndex = (int) listElement.GetCurrentIndex ().y;
						// Checks the row's range, so a negative or stale row index cannot read
						// past mRecipeMenuItems.
						if (clickedIndex >= 0 && clickedIndex < mRecipeMenuItems.Count) {
							int pressedRecipeID = (int) mRecipeMenuItems[clickedIndex];
							int indexFound = -1;
							for (int i = 0; i < mRecipeCoverFlowItems.Count; i++) {
								if (mRecipeCoverFlowItems[i] == pressedRecipeID) {
									indexFound = i;
									break;
								}
							}
							if (indexFound >= 0) {
								// The full layout slides the cover-flow and highlights the menu
								// row itself. The lite layout passes the index to
								// SelectedCoverFlowElementIndex.
								if (IsLiteUI == false) {
									mCoverFlowElement.CoverFlowSlideToIndex (indexFound, 4);
									SelectRecipeAtIndex (indexFound);
								}
								else {
									SelectedCoverFlowElementIndex (indexFound);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// inSelectedIndex is a position in mRecipeCoverFlowItems and is used without a range
		/// check. The method unhighlights the row at mPreviousItemIndex, highlights the menu row
		/// holding the same recipe ID, and stores that row as the new mPreviousItemIndex. In the
		/// lite layout it then rebuilds the recipe card.
		/// </summary>
		public void SelectRecipeAtIndex (int inSelectedIndex) {
			CRenderElement topPortion = renderElement.ChildWithTag (4140);
			CRenderElement subBGRE = topPortion.ChildWithTag (4480);
			CListElement listElement = null;
			if (subBGRE != null) {
				listElement = subBGRE.ChildWithTag <CListElement> (4601);
			}

			if (listElement != null) {
				CRenderElement unSelectedElement = listElement.GetObjectAtIndex (0, mPreviousItemIndex);

				if (unSelectedElement != null) {
					// Full layout: the selection background (4463) is hidden and the row is dimmed
					// to alpha 0.6. Lite layout: the selected (4571) and unselected (11010)
					// backgrounds swap visibility.
					if (IsLiteUI == false) {
						CRenderElement unSelectedBGSel = unSelectedElement.ChildWithTag (4463);
						if (unSelectedBGSel != null) {
							unSelectedBGSel.SetIsVisible (false);
						}
						CRenderElement unSelectedBGUNSel = unSelectedElement.ChildWithTag (4462);
						if (unSelectedBGUNSel != null) {
							unSelectedBGUNSel.SetAlpha (0.6f);
						}
					}
					else {
						CRenderElement unSelectedBGSel = unSelectedElement.ChildWithTag (4571);
						if (unSelectedBGSel != null) {
							unSelectedBGSel.SetIsVisible (false);
						}
						CRenderElement unSelectedBGUNSel = unSelectedElement.ChildWithTag (11010);
						if (unSelectedBGUNSel != null) {
							unSelectedBGUNSel.SetIsVisible (true);
						}
					}
				}

				int recipeID = mRecipeCoverFlowItems[inSelectedIndex];
				int recipeIndex = -1;
				for (int i = 0; i < mRecipeMenuItems.Count; i++) {
					if (mRecipeMenuItems[i] == recipeID) {
						recipeIndex = i;
						break;
					}
				}

				// If the recipe has no menu row, mPreviousItemIndex keeps its old value, so the
				// next call unhighlights that same row again.
				if (recipeIndex >= 0) {
					unSelectedElement = listElement.GetObjectAtIndex (0, recipeIndex);
					if (unSelectedElement != null) {
						if (IsLiteUI == false) {
							CRenderElement unSelectedBGSel = unSelectedElement.ChildWithTag (4463);
							if (unSelectedBGSel != null) {
								unSelectedBGSel.SetIsVisible (true);
							}
						}
						else {
							CRenderElement unSelectedBGSel = unSelectedElement.ChildWithTag (4571);
							if (unSelectedBGSel != null) {
								unSelectedBGSel.SetIsVisible (true);
							}
							CRenderElement unSelectedBGUNSel = unSelectedElement.ChildWithTag (11010);
							if (unSelectedBGUNSel != null) {
								unSelectedBGUNSel.SetIsVisible (false);
							}
						}
						// Tag 4462 is set back to full alpha in both layouts, which undoes the 0.6
						// dimming of the full layout.
						CRenderElement selectedBGUNSel = unSelectedElement.ChildWithTag (4462);
						if (selectedBGUNSel != null) {
							selectedBGUNSel.SetAlpha (1);
						}
					}

					mPreviousItemIndex = recipeIndex;
				}
			}

			// The card is cleared of colour, graphics and children, then refilled in its idle
			// state. It and its direct sub-elements are grayed when the recipe is still locked.
			if (IsLiteUI) {
				CRenderElement topRE = topPortion.ChildWithTag (4144);
				CRenderElement cardRE = topRE.ChildWithTag (4150);
				cardRE.SetColor (SCDefaults.SC_CLEAR_COLOR);
				cardRE.ClearGraphics ();

				int recipeID = mRecipeCoverFlowItems[inSelectedIndex];
				SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity (SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint) recipeID);
				cardRE.RemoveAllChilds (false);
				cardRE.SetInfo (recipeEntity);
				SCGameObjectManager.Instance.FillRecipeForElement (cardRE, recipeID, SCCookStates.eSCCookStateIdle, true);

				uint currentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber ();
				int unlockAtLevel = GetUnlockLevelFor (recipeEntity);
				bool levelMatched = false;
				if (unlockAtLevel <= currentLevelNumber) {
					levelMatched = true;
				}

				cardRE.SetGrayScale (!levelMatched);
				List <CRenderElement> subREList = cardRE.GetSubElements ();
				for (int i = 0; i < subREList.Count; i++) {
					subREList[i].SetGrayScale (!levelMatched);
				}

				// The new icon is placed from the card size: x = -0.35 × width - 0.5 × iconWidth,
				// y = -0.35 × height + 0.25 × iconHeight. For example, a 200×200 card with a 40×40
				// icon gives x = -90 and y = -60, with the icon turned by -30 degrees.
				if (IsRecentlyUnlockedRecipe ((int) recipeEntity.GetEntityID ())) {
					CSize newIconSize = SCUtilities.GetUIScaledSize (SCDefaults.SC_NEW_ICON_SIZE);

					CRenderElement newIconRE = SCUnityAnimationController.Instance ().GetClonedRenderElement ();
					newIconRE.SetFrame (CGeometry.CRectMake ((mRecipeElementSize.width * -0.35f) - (newIconSize.width * 0.5f), (mRecipeElementSize.height * -0.35f) + (newIconSize.height * 0.25f), newIconSize.width, newIconSize.height), false);
					newIconRE.SetColor (SCDefaults.SC_WHITE_COLOR);
					newIconRE.SetGraphics (new List <string> () { "assets/images/ui_graphics/menu_card/new_icon.png" });
					newIconRE.UpdateSortingLayer (renderElement.SortingLayer, true);
					newIconRE.UpdateSortingOrder (2, true);
					newIconRE.UseLocalizedTexture (true);
					newIconRE.SetRotationAngle (-30.0f);
					newIconRE.SetZOrder (10.0f);

					cardRE.AddChild (newIconRE, false);

					// The cloned element is released only after the card has added it as a child.
					newIconRE.Release ();
				}

				SCCookingStationObject cookeryStationObject = (SCCookingStationObject) SCGameObjectManager.Instance.GetGameObjectFromId ((uint) mSelectedApplianceObjectID);
				SCUtilityItem baseItem = (SCUtilityItem)cookeryStationObject.GetGameEntityRef();
				// The recipe base on the card is shown unless the appliance's utility item asks to
				// hide it.
				bool shouldHideRecipeBase = baseItem.ShouldHideRecipeBase ();
				CRenderElement recipeBaseEle = cardRE.ChildWithTag (SCDefaults.SC_RECIPE_BASE_ELE_TAG);
				if (recipeBaseEle != null) {
					recipeBaseEle.SetIsVisible (shouldHideRecipeBase == false);
				}
			}
		}

		/// <summary>
		/// Does nothing when both the slot and the recipe index are unchanged, so calling it again
		/// with the same values does not redraw. A cook count of zero or less is raised to
		/// kMinimumCountOfUnitToCook before any state is worked out.
		/// </summary>
		public void UpdateUIForSlotSelection (int inSlotIndex, int inItemSelectionIndex = 0, bool isInitial = false) {
			if (mSelectedSlotIndex != inSlotIndex || mSelectedRecipeIndex[inSlotIndex] != inItemSelectionIndex) {
				mSelectedSlotIndex = inSlotIndex;
				mSelectedRecipeIndex[inSlotIndex] = inItemSelectionIndex;

				if (mRecipeCookCount[inSlotIndex] <= 0) {
					mRecipeCookCount[inSlotIndex] = kMinimumCountOfUnitToCook;
				}

				// Stays Locked when the station or its base item cannot be found, and also when
				// the selected slot comes after the point where the loop stops.
				RecipeCookStates selectedSlotState = RecipeCookStates.eSCRecipeCookStateLocked;
				SCCookingStationObject cookeryStationObject = (SCCookingStationObject) SCGameObjectManager.Instance.GetGameObjectFromId ((uint)mSelectedApplianceObjectID);

				if (cookeryStationObject != null) {
					SCUtilityItem baseItem = (SCUtilityItem)cookeryStationObject.GetGameEntityRef();
					List<SCSlotCookInfo> slotCookInfos = cookeryStationObject.GetSlotCookInfos ();

					if (baseItem != null) {
						RecipeCookStates currentState = RecipeCookStates.eSCRecipeCookStateLocked;

						// Each slot is classed as Empty when it is unlocked with a total cook time
						// of 0, Cooking when its total cook time is above 0, and Locked otherwise.
						// In the full layout the loop stops after the first locked slot, so later
						// slots are not refreshed.
						for (int i = 0; i < slotCookInfos.Count; i++) {
							SCSlotCookInfo rInfo = slotCookInfos[i];
							if (rInfo.mTotalCookTime == 0 && rInfo.mIsUnlocked == true) {
								currentState = RecipeCookStates.eSCRecipeCookStateEmpty;
							}
							else if (rInfo.mTotalCookTime > 0) {
								currentState = RecipeCookStates.eSCRecipeCookStateCooking;
							}
							else {
								currentState = RecipeCookStates.eSCRecipeCookStateLocked;
							}

							// The just-unlocked flag is cleared only for the slot being selected.
							// Other slots keep theirs until they are selected.
							if (i == inSlotIndex && rInfo.mIsJustUnlockedNow == true) {
								rInfo.mIsJustUnlockedNow = false;
							}
							UpdateApplianceSlotInfo (i, currentState);
							// mCookStateNeedsUIUpdate is cleared only after the slot's UI has been
							// refreshed.
							rInfo.mCookStateNeedsUIUpdate = false;

							if (i == inSlotIndex) {
								selectedSlotState = currentState;
							}

							if (IsLiteUI == false && rInfo.mIsUnlocked == false) {
								break;
							}
						}
					}
				}

				FillApplianceSlotRecipeInfo (selectedSlotState);

				// The cover-flow animation is skipped on the first call and in the lite layout. It
				// runs between filling the slot info and filling its details.
				if (IsLiteUI == false && isInitial == false) {
					ShowCoverflowAnimation ();
				}
				FillApplianceSlotRecipeDetails (selectedSlotState);

				// The recipe, ingredient, value and button panels are refreshed only for an empty
				// slot, in this order.
				if (selectedSlotState == RecipeCookStates.eSCRecipeCookStateEmpty) {
					UpdateRecipeDetails ();
					UpdateIngrediantDetails ();
					UpdateRecipeAndIngredientValues ();
					UpdateButtons ();
				}
			}
		}

		/// <summary>
		/// Runs the full refresh only when a recipe is selected in an unlocked slot that is not
		/// cooking. An unlocked idle slot with no recipe shows the ITM_NOT_FND name instead, and a
		/// locked or cooking slot is left unchanged.
		/// </summary>
		public void UpdateRecipeDetails () {
			if (mRecipeCoverFlowItems.Count > 0 && mSelectedRecipeIndex.Count > 0 && mSelectedSlotIndex >= 0 && mSelectedRecipeIndex[mSelectedSlotIndex] >= 0 && IsCookingInSelectedSlot () == false && IsSelectedSlotUnlocked ()) {
				CheckAndShowAddToKartControl ();

				SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity (SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint) mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
				SCCookingStationObject cookeryStationObject = (SCCookingStationObject) SCGameObjectManager.Instance.GetGameObjectFromId ((uint)mSelectedApplianceObjectID);
				uint currentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber ();
				int unlockAtLevel = GetUnlockLevelFor (recipeEntity);
				bool levelMatched = unlockAtLevel <= currentLevelNumber ? true : false;
				SCUtilityItem baseItem = (SCUtilityItem)cookeryStationObject.GetGameEntityRef();
				SCSlotInfo ssInfo = baseItem.GetSlotInfos()[mSelectedSlotIndex];
				// Cook time is the build time times the count. For more than one unit, a flat
				// mCookTimeReduction percent is taken off, and then (1 -
				// mCookTimeReductionPercent/100) is applied once for each unit beyond
				// mInitialCapacity, rounding up. For example, 60 × 3 = 180; 10% off gives 162; 5%
				// with capacity 1 gives 162 × 0.95² = 146.2, rounded up to 147.
				int cookTime = recipeEntity.GetBuildTime() * mRecipeCookCount[mSelectedSlotIndex];
				if (mRecipeCookCount[mSelectedSlotIndex] > 1) {
					cookTime -= (int) (cookTime * (ssInfo.mCookTimeReduction / 100.0f));

					float reductionValue = ssInfo.mCookTimeReductionPercent / 100.0f;
					float factorValue = mRecipeCookCount[mSelectedSlotIndex] - (int)ssInfo.mInitialCapacity;
					cookTime = (int)Math.Ceiling((double)(cookTime * Math.Pow(1 - reductionValue, factorValue)));
				}

				// A chef's multiplier is then taken off as a percent. For example, 20 on 147
				// removes (int)29.4 = 29, leaving 118. A cook-time booster pack applies last.
				if (cookeryStationObject.GetAssociatedChef () != null) {
					int multiplier = cookeryStationObject.GetAssociatedChef().GetGameEntityRef().GetMultiplier();
					cookTime -= (int) (cookTime * (multiplier / 100.0f));
				}
				SCUserBoosterPackInfo boosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo ();
				if (boosterPackInfo.IsOfType (SCBoosterPackTypes.eSCBoosterPackCookTime)) {
					cookTime = boosterPackInfo.GetReducedValue (cookTime);
				}

				CRenderElement greenBg = renderElement.ChildWithTag (4140);
				CRenderElement topRE = greenBg.ChildWithTag (4144);
				if (topRE != null) {
					CTextImageElement recipeNameText = topRE.ChildWithTag <CTextImageElement> (6150);
					CTextImageElement timeValueText = topRE.ChildWithTag <CTextImageElement> (11311);
					CRenderElement expRE = topRE.ChildWithTag (9786);
					CTextImageElement inStockValueText = topRE.ChildWithTag <CTextImageElement> (55001);
					CRenderElement inStockTextRE = topRE.ChildWithTag (53000);
					CRenderElement inStockIconRE = topRE.ChildWithTag (53010);

					// A locked recipe shows the UNLOCKS_AT_LEVEL text filled with the level
					// number, blanks the time, and hides the experience and in-stock elements.
					if (levelMatched) {
						recipeNameText.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey(recipeEntity.GetEntityName()));
						if (timeValueText != null) {
							timeValueText.SetText (SCUtilities.GetShortStringForTime (cookTime));
						}
						if (expRE != null) {
							expRE.SetAlpha (1);
						}

						if (inStockValueText != null) {
							// A recipe that has never been cooked is missing from the cooked
							// dictionary, so its stock shows 0.
							uint cookedValue = SCGameStateManager.Instance.GetCookedRecipes().ContainsKey(recipeEntity.GetEntityID()) ? SCGameStateManager.Instance.GetCookedRecipes()[recipeEntity.GetEntityID()] : 0;
							inStockValueText.SetText (cookedValue.ToString ());
							SCTextConfigManager.Instance().ApplyConfigToTextElement (inStockValueText, "items_storage_count");
							inStockValueText.renderElement.SetIsVisible (true);
						}
						if (inStockTextRE != null) {
							inStockTextRE.SetIsVisible (true);
						}
						if (inStockIconRE != null) {
							inStockIconRE.SetIsVisible (true);
						}
					}
					else {
						string localizedText = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
						recipeNameText.SetText (CUtilities.CStringWithFormat (localizedText, new object [] {unlockAtLevel}));
						if (timeValueText != null) {
							timeValueText.SetText (string.Empty);
						}
						if (expRE != null) {
							expRE.SetAlpha (0);
						}

						if (inStockValueText != null) {
							inStockValueText.renderElement.SetIsVisible (false);
						}
						if (inStockTextRE != null) {
							inStockTextRE.SetIsVisible (false);
						}
						if (inStockIconRE != null) {
							inStockIconRE.SetIsVisible (false);
						}
					}
				}

				// In the lite layout, the availability, servings, divider and inventory-background
				// elements follow the recipe's lock state.
				if (IsLiteUI) {
					CTextImageElement availableValueText = greenBg.ChildWithTag <CTextImageElement> (6151);
					CTextImageElement forElement = greenBg.ChildWithTag <CTextImageElement> (6163);
					CRenderElement line02RE = greenBg.ChildWithTag (4456, false);
					CRenderElement totalInvBgRE = greenBg.ChildWithTag (5151);
					CRenderElement totalInvBgUnlockRE = topRE.ChildWithTag (4456);
					if (levelMatched) {
						availableValueText.renderElement.SetIsVisible (true);
						forElement.renderElement.SetIsVisible (true);
						line02RE.SetIsVisible (true);
						totalInvBgRE.SetIsVisible (true);
						totalInvBgUnlockRE.SetIsVisible (true);
					}
					else {
						availableValueText.renderElement.SetIsVisible (false);
						forElement.renderElement.SetIsVisible (false);
						line02RE.SetIsVisible (false);
						totalInvBgRE.SetIsVisible (false);
						totalInvBgUnlockRE.SetIsVisible (false);
					}

					// From level 10 these elements follow only the lock state. At levels 7 to 9
					// the servings element and its divider stay only if the tutorial allows
					// servings buttons. Below level 7 they are always hidden.
					if (currentLevelNumber <= 9) {
						if (currentLevelNumber < 7 || SCTutorialManager.Instance ().GetTutorialHandler ().CanShowServingsButtons () == false) {
							forElement.renderElement.SetIsVisible (false);
							line02RE.SetIsVisible (false);
						}
					}
				}

				// The bottom panel's time text is updated only when that panel has been built,
				// that is, when it has sub-elements.
				CRenderElement btmREMain = renderElement.ChildWithTag (4450);
				if (btmREMain != null && btmREMain.GetSubElements ().Count > 0) {
					CTextImageElement tMinutesText = btmREMain.ChildWithTag <CTextImageElement> (6155);
					if (tMinutesText != null) {
						tMinutesText.SetText (SCUtilities.GetShortStringForTime (cookTime));
					}
				}
			}
			else if (IsCookingInSelectedSlot () == false && IsSelectedSlotUnlocked ()) {
				CRenderElement bottomRE = renderElement.ChildWithTag (4140);
				CRenderElement topRE = bottomRE.ChildWithTag (4144);
				if (topRE != null) {
					CTextImageElement recipeNameText = topRE.ChildWithTag <CTextImageElement> (6150);
					recipeNameText.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("ITM_NOT_FND"));
				}
			}
		}

		/// <summary>
		/// Sets mCartSelectedIndex back to -1 and plays the recipe-details sub-background only for
		/// an unlocked recipe. A locked recipe plays -1 but still has its ingredient slots filled.
		/// When no recipe is selected, only the -1 animation plays.
		/// </summary>
		public void UpdateIngrediantDetails () {
			if (mRecipeCoverFlowItems.Count > 0 && mSelectedRecipeIndex[mSelectedSlotIndex] >= 0) {
				SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity (SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint) mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
				mCartSelectedIndex = -1;
				uint currentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber ();
				int unlockAtLevel = GetUnlockLevelFor (recipeEntity);
				bool levelMatched = unlockAtLevel <= currentLevelNumber ? true : false;
				if (levelMatched) {
					ShowSubBgAnimation ((int)SCCookScreenStates.eSCCookScreenStateRecipeDetails);
					SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneHandleServings();
				}
				else {
					ShowSubBgAnimation (-1);
				}
				List<SCAssociatedItemInfo> associatedItems = recipeEntity.GetAssociatedItems ();
				int currentCount = 0;
				string ingredientImagePath = SCGameEntityManager.Instance.GetImagePath (SCGameEntityTypes.eSCGameEntityTypeIngredients, 2);
				CRenderElement topPortion = renderElement.ChildWithTag (4450);
				// The full layout has 4 ingredient slots and the lite layout has 7. They use tags
				// 4172 + i, so 4172 to 4175 in the full layout.
				int maxIngredientCount = 4;
				if (IsLiteUI) {
					maxIngredientCount = 7;
				}
				if (topPortion != null && topPortion.GetSubElements ().Count > 0) {
					for (int i = 0; i < maxIngredientCount; i++) {
						CRenderElement subRE = topPortion.ChildWithTag (4172 + i, false);
						subRE.SetIsVisible (true);
						// Each slot's children are removed and its schema is loaded again on every
						// refresh, so the touch targets added below go onto fresh controls and do
						// not pile up.
						subRE.RemoveAllChilds (false);
						SCSchemaManager.Instance.LoadSceneSchemaForElement (subRE, dialogScene.mParentScene, mUIScenePath + "appliance_recipe_ingredient_item", isBackgroundLoading: true);
						subRE.UpdateChildList (dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

						subRE.ClearGraphics ();
						CControlElement carviboxCTRL = subRE.ChildWithTag <CControlElement> (5170);
						if (carviboxCTRL != null) {
							carviboxCTRL.renderElement.SetIsVisible (true);
						}
						CRenderElement cartBgIng = subRE.ChildWithTag (4171);
						cartBgIng.SetIsVisible (false);

						CTextImageElement cartNameText = CRenderElement_Ext.ChildWithTag <CTextImageElement> (subRE, 6170, true);
						if (cartNameText != null) {
							cartNameText.renderElement.SetIsVisible (false);
							cartNameText.SetNumberOfLines (SCDefaults.SC_THREE);
						}

						CControlElement removeCartBtn = CRenderElement_Ext.ChildWithTag <CControlElement> (subRE, 5173, true);
						removeCartBtn.renderElement.SetIsVisible(false);
						CRenderElement cartSelTex = subRE.ChildWithTag(4172);
						cartSelTex.SetIsVisible(false);
						CControlElement addToCartBtn = CRenderElement_Ext.ChildWithTag <CControlElement> (subRE, 5172, true);
						addToCartBtn.renderElement.SetIsVisible(false);

						CTextImageElement myInvText = CRenderElement_Ext.ChildWithTag <CTextImageElement> (subRE, 6171, true);
						myInvText.renderElement.SetIsVisible(false);
						CTextImageElement fromCartText = CRenderElement_Ext.ChildWithTag <CTextImageElement> (subRE, 6172, true);
						fromCartText.renderElement.SetIsVisible(false);

						CRenderElement lineAfterInventory = null;
						if (IsLiteUI) {
							CRenderElement lineAfterinventoryTopRE = topPortion.ChildWithTag (12816, false);
							if (lineAfterinventoryTopRE != null) {
								lineAfterinventoryTopRE.SetIsVisible (true);
							}

							lineAfterInventory = subRE.ChildWithTag (4720, false);
							if (lineAfterInventory != null) {
								lineAfterInventory.SetIsVisible (false);
							}

							if (carviboxCTRL != null) {
								carviboxCTRL.renderElement.SetColor (SCDefaults.SC_WHITE_COLOR);
								carviboxCTRL.SetIsActive (true);
								carviboxCTRL.renderElement.SetGraphics (SCUtilities.GetStringArray ("assets/images/ui_graphics/common/white_glow.png"));
							}
							// In the lite layout every slot starts with its glow control hidden.
							// Only a slot that gets an ingredient shows it again.
							carviboxCTRL.renderElement.SetIsVisible (false);
						}

						// The full layout fills slots in order until the ingredients run out, so
						// any item beyond the fourth is not shown. The lite layout places items by
						// count: 1 item goes in slot 4; 2 items in slots 1 and 2; 3 items in slots
						// 4 to 6; 4 items in slots 0 to 3. Any other count fills no slot.
						bool useThis = false;
						if (IsLiteUI == false) {
							useThis = (currentCount != associatedItems.Count);
						}
						else {
							useThis = ((associatedItems.Count == 1 && i == 4) || (associatedItems.Count == 2 && i > 0) || (associatedItems.Count == 3 && i > 3) || associatedItems.Count == 4) && (currentCount != associatedItems.Count);
						}
						if (useThis) {
							SCGameEntity ingItem = SCGameEntityManager.Instance.GetGameEntity ((uint) associatedItems[currentCount].mItemID);

							// All three controls route touch-begin to the where-to-find Begin
							// handler, and touch-end and drag to the End handler. Each carries the
							// ingredient entity as its info.
							carviboxCTRL.AddTarget (ShowWhereToFindIngredientDialogBegin, CTouchEventType.CTouchBegin);
							carviboxCTRL.AddTarget (ShowWhereToFindIngredientDialogEnd, CTouchEventType.CTouchEnd);
							carviboxCTRL.AddTarget (ShowWhereToFindIngredientDialogEnd, CTouchEventType.CTouchDrag);
							carviboxCTRL.renderElement.SetInfo (ingItem);

							removeCartBtn.AddTarget (ShowWhereToFindIngredientDialogBegin, CTouchEventType.CTouchBegin);
							removeCartBtn.AddTarget (ShowWhereToFindIngredientDialogEnd, CTouchEventType.CTouchEnd);
							removeCartBtn.AddTarget (ShowWhereToFindIngredientDialogEnd, CTouchEventType.CTouchDrag);
							removeCartBtn.renderElement.SetInfo (ingItem);

							addToCartBtn.AddTarget (ShowWhereToFindIngredientDialogBegin, CTouchEventType.CTouchBegin);
							addToCartBtn.AddTarget (ShowWhereToFindIngredientDialogEnd, CTouchEventType.CTouchEnd);
							addToCartBtn.AddTarget (ShowWhereToFindIngredientDialogEnd, CTouchEventType.CTouchDrag);
							addToCartBtn.renderElement.SetInfo (ingItem);

							cartBgIng.SetIsVisible (true);

							// An ingredient whose type is a recipe is drawn as a completed recipe
							// with a clear colour. A plain ingredient uses its image file under
							// the ingredient image path.
							if (ingItem.GetEntityType () == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
								cartBgIng.ClearGraphics ();
								SCGameObjectManager.Instance.FillRecipeForElement (cartBgIng, associatedItems[currentCount].mItemID, SCCookStates.eSCCookStateComplete, true);
								CRect cartImageREFrame = cartBgIng.GetFrame ();
								cartBgIng.SetFrame (cartImageREFrame, false);
								cartBgIng.SetColor (SCDefaults.SC_CLEAR_COLOR);
							}
							else {
								string ingredient = ingredientImagePath + "/" + ingItem.GetIngredientImageName ();
								cartBgIng.SetGraphics (SCUtilities.GetStringArray (ingredient));
							}
							if (cartNameText != null) {
								cartNameText.renderElement.SetIsVisible (true);
								SCTextConfigManager.Instance().ApplyConfigToTextElement (cartNameText, "rec_scene_ingr_name");
								cartNameText.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey(ingItem.GetEntityName()));
							}
							int requestCount = 0;

							if (ingItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe){
								// Stock comes from cooked recipes or from available ingredients,
								// depending on the item's type, and is 0 when the item is missing
								// from the dictionary.
								requestCount = (int)(SCGameStateManager.Instance.GetCookedRecipes().ContainsKey((uint)associatedItems[currentCount].mItemID) ? SCGameStateManager.Instance.GetCookedRecipes()[(uint)associatedItems[currentCount].mItemID] : 0);
							} else {
								requestCount = (int)(SCGameStateManager.Instance.GetAvailableIngredients().ContainsKey((uint)associatedItems[currentCount].mItemID) ? SCGameStateManager.Instance.GetAvailableIngredients()[(uint)associatedItems[currentCount].mItemID] : 0);
							}
							myInvText.renderElement.SetIsVisible (true);
							SCTextConfigManager.Instance ().ApplyConfigToTextElement (myInvText, "rec_scene_ingr_qty");
							myInvText.SetText (CUtilities.CStringWithFormat ("%d", new object [] {requestCount}));

							fromCartText.renderElement.SetIsVisible (true);
							SCTextConfigManager.Instance().ApplyConfigToTextElement (fromCartText, "rec_scene_ingr_need");
							// The "need" text uses the ingredient's per-unit count times the cook
							// count, matching the stock check at the enough test.
							fromCartText.SetText (CUtilities.CStringWithFormat ("/%d", new object [] {associatedItems[currentCount].mCount * mRecipeCookCount[mSelectedSlotIndex]}));

							if (IsLiteUI) {
								myInvText.SetFgColor (CGeometry.CRectMake (255, 255, 255, 255));
								fromCartText.SetFgColor (CGeometry.CRectMake (255, 255, 255, 255));
								if (lineAfterInventory != null){
									lineAfterInventory.SetIsVisible(true);
								}
								if (carviboxCTRL != null) {
									carviboxCTRL.renderElement.SetColor (SCDefaults.SC_FADED_COLOR);
									carviboxCTRL.SetIsActive (true);
									carviboxCTRL.renderElement.SetIsVisible (true);
									carviboxCTRL.renderElement.SetGraphics (SCUtilities.GetStringArray ("assets/images/ui_graphics/common/white_glow.png"));
								}
							}

							// removeBtnStatus is true when stock covers the per-unit count times
							// the cook count. For example, needing 2 × 3 = 6 with 4 in stock gives
							// false.
							bool removeBtnStatus = true;

							if (requestCount < associatedItems[currentCount].mCount * mRecipeCookCount[mSelectedSlotIndex]) {
								removeBtnStatus = false;
							}

							// When stock is enough, the remove button is shown but inactive. When
							// stock is short, it is hidden but active until one of the branches
							// below decides whether to show it.
							removeCartBtn.renderElement.SetIsVisible (removeBtnStatus);
							removeCartBtn.SetIsActive (!removeBtnStatus);

							if (ingItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients)
							{
								// From level 6, a short plain ingredient shows its cart highlight
								// and add-to-cart button. The add button is disabled and its info
								// cleared once the requested count already covers the requirement.
								if (currentLevelNumber >= 6)
								{
									cartSelTex.SetIsVisible(!removeBtnStatus);
									addToCartBtn.renderElement.SetIsVisible(!removeBtnStatus);

									int totalRequiredIngredientCount = associatedItems[currentCount].mCount * mRecipeCookCount[mSelectedSlotIndex];
									int requestedCount = SCGameStateManager.Instance.GetRequestedIngredientCountWithRecipeIDAndSlotID(mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]], mSelectedSlotIndex, associatedItems[currentCount].mItemID);

									if (requestedCount > 0 && requestedCount >= totalRequiredIngredientCount)
									{
										addToCartBtn.renderElement.SetInfo(null);
										addToCartBtn.SetIsActive(false);
									}
									else
									{
										addToCartBtn.SetIsActive(true);
									}
								}
								else
								{
									// Below level 6, and for recipe-type items at any level, a
									// short item shows the remove button instead of the
									// add-to-cart button.
									if (removeBtnStatus == false)
									{
										removeCartBtn.renderElement.SetIsVisible(true);
									}
								}
							}
							else if (removeBtnStatus == false) {
								removeCartBtn.renderElement.SetIsVisible(true);
							}

							// currentCount moves on only when a slot is filled, so it always
							// points at the next ingredient to place.
							currentCount++;
						}
						else if (IsLiteUI == false) {
							if (carviboxCTRL.renderElement.GetGraphics ().Count == 3) {
								carviboxCTRL.SetIsActive (false);
							}
							else {
								carviboxCTRL.renderElement.SetIsVisible (false);
							}
						}

						// Every slot is updated once after all of its changes, whether it was
						// filled or left empty.
						CRenderElement.UpdateElement (subRE);
					}
				}
			}
			else {
				ShowSubBgAnimation (-1);
			}
		}
	}
}
