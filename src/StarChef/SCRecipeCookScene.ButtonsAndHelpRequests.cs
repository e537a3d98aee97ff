/*
 * Refreshes the cook dialog's ingredient rows, serving counter and upgrade buttons for the
 * selected recipe and slot, and handles the dialog's button taps and help-request flow. Most
 * handlers change shared state first: the per-slot arrays mSelectedRecipeIndex and
 * mRecipeCookCount, or a slot's capacity. They then call UpdateRecipeAndIngredientValues and
 * UpdateButtons, and often UpdateRecipeDetails, so the UI matches the new numbers. Each handler
 * first asks the tutorial handler whether it claims the tap, and skips its own work if it does.
 * Help requests run in a chain: DoHelpRequest sends a new request or starts a share. The share
 * callbacks then mark the request shared or re-enable the button, and HelpRequestSent resets the
 * help panel once the floating text animation ends.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using StarChef;
using Neuron;

namespace StarChef
{
	public partial class SCRecipeCookScene : MonoBehaviour, CCoverFlowDelegate, CListElementDelegate
	{
		/// <summary>
		/// Writes the current and required quantity of each item for the selected recipe, colours
		/// and toggles that item's controls, and leaves mHaveEnoughIngredients true only if every
		/// item is covered. The flag starts true, so it stays true if there are no cover-flow
		/// recipes, no recipe is selected, or the ingredient container is missing or empty. Callers
		/// read the flag after this returns.
		/// </summary>
		public void UpdateRecipeAndIngredientValues() {
			mHaveEnoughIngredients = true;
			// A negative selected index means no recipe is picked for this slot, so every row is
			// left untouched.
			if ( mRecipeCoverFlowItems.Count > 0 && mSelectedRecipeIndex[mSelectedSlotIndex] >= 0 ) {

				SCGameEntity selectedRecipe = SCGameEntityManager.Instance.GetGameEntity( SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[ mSelectedRecipeIndex[mSelectedSlotIndex] ] );
				uint levelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

				List<SCAssociatedItemInfo> associatedItems = selectedRecipe.GetAssociatedItems();
				// index always moves in step with i, so both refer to the same associated item.
				int index = 0;

				CRenderElement ingredientContainer = renderElement.ChildWithTag( SCConfigBindingManager.kSCIngredientContainer );
				if ( ingredientContainer!=null && ingredientContainer.GetSubElements().Count > 0 ) {
					
					for ( int i=0; i < associatedItems.Count; i++ ) {

						CRenderElement associatedItemElement = null;
						// The full UI has one row per item, tagged with the container tag plus i.
						// The lite UI has fixed row positions and centres short lists, as set out
						// below.
						if (!IsLiteUI) {
							associatedItemElement = ingredientContainer.ChildWithTag( SCConfigBindingManager.kSCIngredientItemContainer + i );
						}
						else {
							int viewIndex = i ;
							// Row mapping for the lite UI: one item goes to row 4; three items go
							// to rows 4, 5 and 6; two items go to rows 1 and 2. Any other count
							// maps item i to row i.
							if (associatedItems.Count == 1 || associatedItems.Count == 3)
							{
								viewIndex = viewIndex + 4 ;
							}
							
							if (associatedItems.Count == 2)
							{
								viewIndex ++ ;
							}
							associatedItemElement = ingredientContainer.ChildWithTag( SCConfigBindingManager.kSCIngredientItemContainer + viewIndex );
						}

						SCGameEntity associatedEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)associatedItems[index].mItemID );

						int currentAvailableQty = 0;
						// Recipe items are counted from the cooked-recipe store and all other
						// items from the ingredient store. An item missing from its store counts
						// as zero.
						if ( associatedEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe ) {
							currentAvailableQty = (int)(SCGameStateManager.Instance.GetCookedRecipes().ContainsKey( (uint)associatedItems[index].mItemID ) ? SCGameStateManager.Instance.GetCookedRecipes()[(uint)associatedItems[index].mItemID] : 0);
						}
						else {
							currentAvailableQty = (int)(SCGameStateManager.Instance.GetAvailableIngredients().ContainsKey( (uint)associatedItems[index].mItemID ) ? SCGameStateManager.Instance.GetAvailableIngredients()[(uint)associatedItems[index].mItemID] : 0);
						}

						// Curr Ingredient Value
						CTextImageElement currentQtyTextElement = associatedItemElement.ChildWithTag<CTextImageElement>( SCConfigBindingManager.kSCCurrentIngredientValue, true );
						currentQtyTextElement.SetText( CUtilities.CStringWithFormat( "%d", currentAvailableQty ) );

						// Req Ingredient Value
						CTextImageElement requiredQtyTextElement = associatedItemElement.ChildWithTag<CTextImageElement>( SCConfigBindingManager.kSCRequiredIngredientValue, true );
						// The required figure scales with the serving count. For example, an item
						// needing 2 per serving at 3 servings shows "/6".
						requiredQtyTextElement.SetText( CUtilities.CStringWithFormat( "/%d", associatedItems[index].mCount * mRecipeCookCount[mSelectedSlotIndex] ) );

						bool isEnoughToCookForCurrentAssociatedItem = true;
						// An item counts as short when stock is below the per-serving count times
						// the servings. With 2 per serving, 3 servings and 4 in stock, 4 < 6, so
						// it is short.
						if ( currentAvailableQty < associatedItems[index].mCount*mRecipeCookCount[mSelectedSlotIndex] ) {
							isEnoughToCookForCurrentAssociatedItem = false;
						}

						CControlElement addIngredientControl = associatedItemElement.ChildWithTag<CControlElement>( SCConfigBindingManager.kSCAddIngredientControl, true );
						// Visibility and active state are set to opposite values here. The
						// branches below can make the control visible again when the item is
						// short.
						addIngredientControl.renderElement.SetIsVisible( isEnoughToCookForCurrentAssociatedItem );
						addIngredientControl.SetIsActive( !isEnoughToCookForCurrentAssociatedItem );

						if(associatedEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients) {
							// At level 6 and above, short ingredients show the unlock button and
							// row, and the add control keeps the visibility set above. Below level
							// 6, and for recipe items at any level, a short item simply shows the
							// add control.
							if(levelNumber >= 6) {
								var unlockButton = associatedItemElement.ChildWithTag( SCConfigBindingManager.kSCIngredientItemContainer ) ;
								unlockButton.SetIsVisible(!isEnoughToCookForCurrentAssociatedItem) ;

								var  UnlockControl = associatedItemElement.ChildWithTag<CControlElement>( SCConfigBindingManager.kSCUnlockIngredientButton, true);
								UnlockControl.renderElement.SetIsVisible(!isEnoughToCookForCurrentAssociatedItem);

								int requiredQtyForCurrentAssociatedItem = associatedItems[index].mCount*mRecipeCookCount[mSelectedSlotIndex];
								int requestedQty = SCGameStateManager.Instance.GetRequestedIngredientCountWithRecipeIDAndSlotID(mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]], mSelectedSlotIndex, associatedItems[index].mItemID);
								// The unlock control is switched off once earlier requests for
								// this recipe and slot already cover the full required amount.
								// With 6 required and 6 requested it turns inactive; with 4
								// requested it stays active.
								if( requestedQty > 0 && requestedQty >= requiredQtyForCurrentAssociatedItem ) {
									UnlockControl.SetIsActive(false);
								}
								else{
									UnlockControl.SetIsActive(true);		
								}
							}
							else if (!isEnoughToCookForCurrentAssociatedItem){
                                addIngredientControl.renderElement.SetIsVisible(true);
							}
						}
						else if (!isEnoughToCookForCurrentAssociatedItem) {
							addIngredientControl.renderElement.SetIsVisible(true);
						}

						// The two layouts use different colour pairs for sufficient and short
						// quantities.
						if (!IsLiteUI)
						{
							if ( isEnoughToCookForCurrentAssociatedItem ) {
								currentQtyTextElement.SetFgColor( SCDefaults.SC_UI_BROWN_TEXT_FONT_COLOR ) ;
							}
							else {
								currentQtyTextElement.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR ) ;
							}
						}
						else
						{
							if ( isEnoughToCookForCurrentAssociatedItem ) {
								currentQtyTextElement.SetFgColor( SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR ) ;
							}
							else {
								currentQtyTextElement.SetFgColor(SCDefaults.SC_UI_ORENGE_TEXT_FONT_COLOR ) ;
							}

						}

						// A single short item makes the whole recipe not cookable at this serving
						// count.
						mHaveEnoughIngredients &= isEnoughToCookForCurrentAssociatedItem;
						index += 1;
					}

					// The full UI shows a localized servings string with the count filled in. The
					// lite UI shows "x" plus the count, and tints the servings lock image when
					// every item is covered.
					if (!IsLiteUI) {
						CTextImageElement recipeServingsTextElement = ingredientContainer.ChildWithTag<CTextImageElement>( SCConfigBindingManager.kSCRecipeServingsValue, true );
                        string key = CLocalizationManager.Instance().GetLocalizedStringForKey( "SERVINGS_COUNT" );
						recipeServingsTextElement.SetText( CUtilities.CStringWithFormat( key, mRecipeCookCount[mSelectedSlotIndex]) );
					}
					else {
						CRenderElement cookContainer = renderElement.ChildWithTag( SCTags.kSCCookContainer );
						CTextImageElement	count = cookContainer.ChildWithTag<CTextImageElement>( SCTags.kSCUnitCountPerCookTextField, true );
						count.SetText(string.Format("x{0}",mRecipeCookCount[mSelectedSlotIndex]));

						var mServings   = ingredientContainer.ChildWithTag( SCTags.kSCIngredientServingLockImage, false ) ;

						if (mHaveEnoughIngredients) {
							// This fixed colour marks that all ingredients are covered; otherwise
							// the image is reset to white.
							mServings.SetColor( CGeometry.CRectMake((float)0.4, (float)0.9, (float)0.2, 1)) ;
						} else {
							mServings.SetColor( SCDefaults.SC_WHITE_COLOR);
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the serving-count buttons from the slot's current capacity and the station's
		/// maximum. It reads mRecipeCookCount, so callers change the count first and call this
		/// afterwards.
		/// </summary>
		public void UpdateButtons() {
			CRenderElement ingredientContainer = renderElement.ChildWithTag( SCConfigBindingManager.kSCIngredientContainer );
			if ( ingredientContainer!=null && ingredientContainer.GetSubElements().Count > 0 ) {
				// Update the buttons wrt the input count
				SCCookingStationObject currentCookingStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId( (uint)mSelectedApplianceObjectID );
				// Runtime capacity comes from the station object's per-slot cook info. The ceiling
				// mMaxCapacity comes from the station's entity definition, and both lists are
				// indexed by the selected slot.
				SCSlotCookInfo slotCookInfo = currentCookingStation.GetSlotCookInfos()[mSelectedSlotIndex];
				SCUtilityItem currentCookingStationRef = (SCUtilityItem)currentCookingStation.GetGameEntityRef();
				List<SCSlotInfo> currentCookingStationSlotInfos = currentCookingStationRef.GetSlotInfos();

				if (!IsLiteUI)
				{
					CControlElement minusButton = ingredientContainer.ChildWithTag<CControlElement>( SCConfigBindingManager.kSCCountMinusButton, true );
					// Minus needs at least 2 servings and plus needs room below capacity. With
					// capacity 4, a count of 1 disables minus and a count of 4 disables plus.
					minusButton.SetIsActive( mRecipeCookCount[mSelectedSlotIndex] > 1 ? true : false );

					CControlElement plusButton = ingredientContainer.ChildWithTag<CControlElement>( SCConfigBindingManager.kSCCountPlusButton, true );
					plusButton.SetIsActive( mRecipeCookCount[mSelectedSlotIndex] < slotCookInfo.mCurrentCapacity ? true : false );

					CControlElement upgradeButton = ingredientContainer.ChildWithTag<CControlElement>( SCConfigBindingManager.kSCCountUpgradeButton, true );
					if ( upgradeButton != null ) {
						int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
						// Plus visibility is only changed once the player is above level 9, or at
						// level 7 or more when the tutorial allows the servings buttons. Otherwise
						// it keeps whatever visibility it had.
						if ( currentLevelNumber > 9 || ( currentLevelNumber >= 7 && SCTutorialManager.Instance().GetTutorialHandler().CanShowServingsButtons() ) ) {
							plusButton.renderElement.SetIsVisible( mRecipeCookCount[mSelectedSlotIndex] < slotCookInfo.mCurrentCapacity ) ;
						}

						// Upgrade is active only when the count has reached capacity and capacity
						// is still below the maximum. It stays visible even at the maximum, where
						// it is shown but inactive.
						upgradeButton.SetIsActive( mRecipeCookCount[mSelectedSlotIndex] == slotCookInfo.mCurrentCapacity && slotCookInfo.mCurrentCapacity < currentCookingStationSlotInfos[mSelectedSlotIndex].mMaxCapacity );
						upgradeButton.renderElement.SetIsVisible( mRecipeCookCount[mSelectedSlotIndex] == slotCookInfo.mCurrentCapacity && slotCookInfo.mCurrentCapacity <= currentCookingStationSlotInfos[mSelectedSlotIndex].mMaxCapacity );
					}
				}
				else {

					CRenderElement cookContainer = renderElement.ChildWithTag( SCTags.kSCCookContainer );
					CControlElement minusButton = cookContainer.ChildWithTag<CControlElement>( SCConfigBindingManager.kSCCountMinusButton, true );
					minusButton.SetIsActive( mRecipeCookCount[mSelectedSlotIndex] > 1 ? true : false );
					
					CControlElement plusButton = cookContainer.ChildWithTag<CControlElement>( SCConfigBindingManager.kSCCountPlusButton, true );
					plusButton.SetIsActive( mRecipeCookCount[mSelectedSlotIndex] < slotCookInfo.mCurrentCapacity ? true : false );
					
					CControlElement upgradeButton = cookContainer.ChildWithTag<CControlElement>( SCConfigBindingManager.kSCCountUpgradeButton, true );

					SCGameEntity selectedRecipe = SCGameEntityManager.Instance.GetGameEntity( SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[ mSelectedRecipeIndex[mSelectedSlotIndex] ] );
					uint levelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					// In the lite UI the servings buttons are also hidden until the player's level
					// reaches the selected recipe's unlock level.
					int unlockLevel = GetUnlockLevelFor( selectedRecipe);

					bool canEnable = unlockLevel <= levelNumber;
					uint currentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					if ( currentLevelNumber > 9 || ( levelNumber >= 7 && SCTutorialManager.Instance().GetTutorialHandler().CanShowServingsButtons() ) ) {
						// The lite branch changes visibility only when the upgrade button exists,
						// and it hides minus as well when the recipe is locked.
						if ( upgradeButton!=null ) {
							minusButton.renderElement.SetIsVisible( canEnable );
							plusButton.renderElement.SetIsVisible( mRecipeCookCount[mSelectedSlotIndex] < slotCookInfo.mCurrentCapacity && canEnable ) ;
							upgradeButton.SetIsActive( mRecipeCookCount[mSelectedSlotIndex] == slotCookInfo.mCurrentCapacity && slotCookInfo.mCurrentCapacity < currentCookingStationSlotInfos[mSelectedSlotIndex].mMaxCapacity );
							upgradeButton.renderElement.SetIsVisible( ( mRecipeCookCount[mSelectedSlotIndex] == slotCookInfo.mCurrentCapacity && slotCookInfo.mCurrentCapacity <= currentCookingStationSlotInfos[mSelectedSlotIndex].mMaxCapacity ) && canEnable);
						}
					}
				}
			}
		}

		/// <summary>
		/// The cover flow calls this when the user moves to another recipe. The index is stored
		/// before the refreshes because each of them reads mSelectedRecipeIndex for the current
		/// slot.
		/// </summary>
		public void SelectedCoverFlowElementIndex( int inIndex ) {
			mSelectedRecipeIndex[mSelectedSlotIndex] = inIndex;

			CRenderElement recipeDetailsContainer = renderElement.ChildWithTag( SCConfigBindingManager.kSCRecipeDetailsContainer );
			// The recipe details panel is optional, so its refresh and the matching selection are
			// skipped when it is absent.
			if ( recipeDetailsContainer != null ) {
				UpdateRecipeDetails();
			}

			UpdateIngrediantDetails();
			UpdateRecipeAndIngredientValues();
			UpdateButtons();

			if ( recipeDetailsContainer != null ) {
				SelectRecipeAtIndex( inIndex );
			}
		}

		/// <summary>
		/// Sends a tapped dialog button to its handler unless the tutorial claims the tap.
		/// dialogScene.HandleButtonAction is called afterwards in every case, including tutorial
		/// taps and unknown tags.
		/// </summary>
		public void HandleButtonAction( int inButtonTag ) {

			// Tutorial
			bool willHandleTutorialAction = SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneHandleButtonTappedCallback( (uint)inButtonTag );
			if ( willHandleTutorialAction ) {
				// do nothing, let tutorial handle it.
			}
			else {
				switch ( inButtonTag ) {
				case SCConfigBindingManager.kSCCloseDialogButtonTag:
					SCAudioManager.SC_PLAY_SFX( SCAudioManager.kTapButtonSFX );
					{
						CloseDialog();
					}
					break;
				case SCConfigBindingManager.kSCCookButtonTag:
					SCAudioManager.SC_PLAY_SFX( SCAudioManager.kTapButtonSFX );
					CookButtonTapped( false );
					break;
				case SCConfigBindingManager.kSCCookSpeedupButtonTag:
					CookSpeedupButtonTapped();
					break;
				case SCConfigBindingManager.kSCCollectButtonTag:
					SCAudioManager.SC_PLAY_SFX( SCAudioManager.kItemCollectionSFX );
					CollectRecipeButtonTapped();
					break;
				case SCConfigBindingManager.kSCRecipeMenuButton:
					SCAudioManager.SC_PLAY_SFX( SCAudioManager.kTapButtonSFX );
					RecipeMenuButtonTapped();
					break;
				case SCConfigBindingManager.kSCRecipeMenuItem:
					SCAudioManager.SC_PLAY_SFX( SCAudioManager.kTapButtonSFX );
					RecipeMenuItemTapped();
					break;
				case SCConfigBindingManager.kSCRecipeSlotANewButton:
				case SCConfigBindingManager.kSCRecipeSlotBNewButton:
				case SCConfigBindingManager.kSCRecipeSlotCNewButton:
				case SCConfigBindingManager.kSCRecipeSlotDNewButton:
					SCAudioManager.SC_PLAY_SFX( SCAudioManager.kTapButtonSFX );
					{
						// The slot index is the tag's offset from slot A's tag, so slots A to D
						// become 0 to 3. This only works while the four tags stay consecutive.
						int slotIndex = inButtonTag - SCConfigBindingManager.kSCRecipeSlotANewButton;
						UpdateUIForSlotSelection( slotIndex, mSelectedRecipeIndex[slotIndex], false );
					}
					break;

				// The send tag calls DoHelpRequest with isDeactive true, which only shows a status
				// message. The disabled-button tag calls it with the default false, which can send
				// or share a request.
				case SCConfigBindingManager.kSCHelpReqSendButtonTag:
					DoHelpRequest(true);
					break;
				case SCConfigBindingManager.kSCHelpReqDisabledButtonTag:
					DoHelpRequest();
					break;
				default:
					break;
				}
			}

			dialogScene.HandleButtonAction( inButtonTag );
		}

		/// <summary>
		/// Works out the price and the new cook-time reduction for one more serving of capacity on
		/// the selected slot, then opens the upgrade dialog with them. Nothing changes here;
		/// UpgradeServingsForSlot applies the upgrade once it is confirmed.
		/// </summary>
		public void HandleUnitCountUpgrade( object inObject ) {
			SCAudioManager.SC_PLAY_SFX(SCAudioManager.kTapButtonSFX);

			SCCookingStationObject currentCookingStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId( (uint)mSelectedApplianceObjectID );
			SCSlotCookInfo cookInfo = currentCookingStation.GetSlotCookInfos()[mSelectedSlotIndex];
			SCUtilityItem currentCookingStationRef = (SCUtilityItem)currentCookingStation.GetGameEntityRef();

			int price = 0;

			List<SCSlotInfo> currentCookingStationSlotInfos = currentCookingStationRef.GetSlotInfos();

			price = currentCookingStationSlotInfos[mSelectedSlotIndex].mServingsUnlockCash;
			float percIncr = currentCookingStationSlotInfos[mSelectedSlotIndex].mServingsUnlockCashIncresePercent / 100f;
			float exp = cookInfo.mCurrentCapacity - currentCookingStationSlotInfos[mSelectedSlotIndex].mInitialCapacity;
			// The price grows by the given percent for each serving already added above the
			// initial capacity. For example, a base of 100, a 50 percent increase, capacity 4 and
			// initial capacity 2 give 100 × 1.5² = 225.
			price = (int)Math.Ceiling( price*Math.Pow(1+percIncr, exp) );

			float rt = 100 - currentCookingStationSlotInfos[mSelectedSlotIndex].mCookTimeReduction;
			float rtPer = currentCookingStationSlotInfos[mSelectedSlotIndex].mCookTimeReductionPercent / 100f;
			float rtExp = cookInfo.mCurrentCapacity + 1 - currentCookingStationSlotInfos[mSelectedSlotIndex].mInitialCapacity;
			// The remaining time share (100 minus the base reduction) shrinks by the percent for
			// each serving over the initial capacity, counting the new one. It is then turned back
			// into a whole-number reduction. For example, reduction 20, 50 percent, capacity 2 and
			// initial 2 give rt 80, one step, and 100 − 80 × 0.5 = 60.
			rt = (int)Math.Floor( 100 - rt*Math.Pow(1-rtPer, rtExp) );

			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowServingsUpgradeDialog(mSelectedSlotIndex, price, (int)cookInfo.mCurrentCapacity+1, (int)rt );
		}

		public void HandleUnitCountPlus( object inObject ) {
			// The value 1 tells the tutorial handler the plus button was tapped; minus uses 2 and
			// add-all uses 3.
			bool willHandleTutorialAction = SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneHandleButtonTappedCallback( 1 );
			if ( willHandleTutorialAction ) {
				// do nothing, let tutorial handle it.
			}
			else {
				SCAudioManager.SC_PLAY_SFX(SCAudioManager.kTapButtonSFX);

				SCCookingStationObject currentCookingStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId( (uint)mSelectedApplianceObjectID );
				SCSlotCookInfo slotCookInfo = currentCookingStation.GetSlotCookInfos()[mSelectedSlotIndex];

				// The count never goes past the slot's current capacity, but the refresh still
				// runs when the count is already at the limit.
				if ( mRecipeCookCount[mSelectedSlotIndex] < slotCookInfo.mCurrentCapacity ) {
					mRecipeCookCount[mSelectedSlotIndex]++;
				}

				UpdateRecipeDetails();
				UpdateRecipeAndIngredientValues();
				UpdateButtons();
			}
		}

		public void HandleUnitCountMinus( object inObject ) {
			bool willHandleTutorialAction = SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneHandleButtonTappedCallback( 2 );
			if ( willHandleTutorialAction ) {
				// do nothing, let tutorial handle it.
			}
			else {
				SCAudioManager.SC_PLAY_SFX(SCAudioManager.kTapButtonSFX);

				// The count is held at kMinimumCountOfUnitToCook or above; the refresh runs either
				// way.
				if ( mRecipeCookCount[mSelectedSlotIndex] > kMinimumCountOfUnitToCook ) {
					mRecipeCookCount[mSelectedSlotIndex]--;
				}

				UpdateRecipeDetails();
				UpdateRecipeAndIngredientValues();
				UpdateButtons();
			}
		}

		/// <summary>
		/// Applies a confirmed servings upgrade: it raises the slot's runtime capacity by one, up
		/// to the definition's maximum. The dialog refreshes afterwards even when the slot id is
		/// out of range or already at the maximum.
		/// </summary>
		public void UpgradeServingsForSlot( int inSlotId ) {
			// DO UPGRADE ONLY IF NOT ALREADY AT THE MAX.
			SCCookingStationObject currentCookingStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId( (uint)mSelectedApplianceObjectID );
			if ( inSlotId < currentCookingStation.GetSlotCookInfos().Count ) {
				SCSlotCookInfo cookInfo = currentCookingStation.GetSlotCookInfos()[inSlotId];
				SCUtilityItem currentCookingStationRef = (SCUtilityItem)currentCookingStation.GetGameEntityRef();


				List<SCSlotInfo> currentCookingStationSlotInfos = currentCookingStationRef.GetSlotInfos();

				if ( cookInfo.mCurrentCapacity < currentCookingStationSlotInfos[inSlotId].mMaxCapacity ) {
					cookInfo.mCurrentCapacity++;

					// The serving count follows the capacity only by one step. For example, a
					// count of 4 at capacity 4 becomes 5 at capacity 5, while a count of 2 stays
					// 2.
					if ( mRecipeCookCount[inSlotId] < cookInfo.mCurrentCapacity ) {
						mRecipeCookCount[inSlotId]++;
					}
				}
			}
			
			UpdateRecipeDetails();
			UpdateRecipeAndIngredientValues();
			UpdateButtons();
		}

		/// <summary>
		/// Adds one short item to the shopping cart request list. The tapped control's info holds
		/// the item's SCAssociatedItemInfo. A null info means the control was already used, so the
		/// tap does nothing.
		/// </summary>
		public void AddToKartSelected( object inObject ) {
			bool willHandleTutorialAction = SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneAddedToCartButtonTappedCallback( inObject );
			if ( willHandleTutorialAction ) {
				// do nothing, let tutorial handle it.
			}
			else {
				SCAudioManager.SC_PLAY_SFX(SCAudioManager.kTapButtonSFX);
				CControlElement control = (CControlElement)inObject;
				if ( control!=null && control.renderElement.GetInfo() != null ) {

					int recipeId = mRecipeCoverFlowItems[ mSelectedRecipeIndex[mSelectedSlotIndex] ];
					SCGameStateManager gameState = SCGameStateManager.Instance;
					SCAssociatedItemInfo assocItemInfo = (SCAssociatedItemInfo)control.renderElement.GetInfo();

					// Ingredient Available qty
					int currentAvailableQty = 0;
					if ( SCGameEntity.GetGameEntityType( (uint)assocItemInfo.mItemID ) == SCGameEntityTypes.eSCGameEntityTypeRecipe ) {
						currentAvailableQty = (int)(gameState.GetCookedRecipes().ContainsKey( (uint)assocItemInfo.mItemID ) ? gameState.GetCookedRecipes()[ (uint)assocItemInfo.mItemID ] : 0);
					}
					else {
						currentAvailableQty = (int)(gameState.GetAvailableIngredients().ContainsKey( (uint)assocItemInfo.mItemID ) ? gameState.GetAvailableIngredients()[ (uint)assocItemInfo.mItemID ] : 0);
					}

					int requiredQtyForCurrentAssociatedItem = assocItemInfo.mCount*mRecipeCookCount[mSelectedSlotIndex];
					// Nothing is requested when stock already covers the need.
					if ( currentAvailableQty < requiredQtyForCurrentAssociatedItem ) {

						int requestedQty = SCGameStateManager.Instance.GetRequestedIngredientCountWithRecipeIDAndSlotID( recipeId, mSelectedSlotIndex, assocItemInfo.mItemID );
						// Only the amount not yet requested is added. For example, 6 required with
						// 2 already requested adds 4; with none requested it adds 6. Stock on hand
						// is not subtracted.
						int qtyToAddForCurrentAssociatedItem = requiredQtyForCurrentAssociatedItem - requestedQty;
						gameState.AddRequestForIngredient( mRecipeCoverFlowItems[ mSelectedRecipeIndex[mSelectedSlotIndex] ], mSelectedSlotIndex, (uint)assocItemInfo.mItemID, qtyToAddForCurrentAssociatedItem, 0, false );

						// Add the analytics call here.
						SCCookingStationObject compCookingStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId( (uint)mSelectedApplianceObjectID );
						SCUtilityItem cookingStationRef = (SCUtilityItem)compCookingStation.GetGameEntityRef();
						string cookingStationName = cookingStationRef.GetEntityName();

						SCGameEntity ingredientEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)assocItemInfo.mItemID );
						// The analytics event carries the station's entity name, the ingredient
						// name and the added amount.
						SCEventManager.Instance.SendIngrediantAddedToCartEvent( cookingStationName, ingredientEntity.GetEntityName(), qtyToAddForCurrentAssociatedItem );

						// Blur the button and update the control render element.
						control.renderElement.SetInfo( null );

						// Marking the control element as inactive so that user tapping on it will have no effect.
						control.SetIsActive( false );

						// Clearing the info and deactivating the control happen before this
						// refresh, so later taps hit the null-info check above.
						UpdateRecipeAndIngredientValues();
					}
				}
			}
		}

		/// <summary>
		/// Adds the shortfall of every ingredient in the selected recipe to the cart in one pass.
		/// It uses the same rule as AddToKartSelected: required amount minus what is already
		/// requested.
		/// </summary>
		public void AddAllRequiredIngredientsOfSelectedRecipeToKart( object inObject ) {
			bool willHandleTutorialAction = SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneHandleButtonTappedCallback( 3 );
			if ( willHandleTutorialAction ) {
				// do nothing, let tutorial handle it.
			}
			else {
				SCAudioManager.SC_PLAY_SFX(SCAudioManager.kTapButtonSFX);

				int recipeId = mRecipeCoverFlowItems[ mSelectedRecipeIndex[mSelectedSlotIndex] ];
				SCGameEntity selectedRecipe = SCGameEntityManager.Instance.GetGameEntity( SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[ mSelectedRecipeIndex[mSelectedSlotIndex] ] );
				List<SCAssociatedItemInfo> associatedItems = selectedRecipe.GetAssociatedItems();
				SCGameStateManager gameState = SCGameStateManager.Instance;

				foreach ( SCAssociatedItemInfo assocItemInfo in associatedItems ) {

					// Only Process for Ingredients
					SCGameEntity currentItem = SCGameEntityManager.Instance.GetGameEntity( (uint)assocItemInfo.mItemID );
					// Associated recipe items are skipped, so only ingredient entities are ever
					// requested here.
					if ( currentItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients ) {

						// Ingredient Available qty
						int currentAvailableQty = (int)(gameState.GetAvailableIngredients().ContainsKey( (uint)assocItemInfo.mItemID ) ? gameState.GetAvailableIngredients()[(uint)assocItemInfo.mItemID] : 0);
						int requiredQtyForCurrentAssociatedItem = assocItemInfo.mCount*mRecipeCookCount[mSelectedSlotIndex];
						if ( currentAvailableQty < requiredQtyForCurrentAssociatedItem ) {

							int requestedQty = SCGameStateManager.Instance.GetRequestedIngredientCountWithRecipeIDAndSlotID( recipeId, mSelectedSlotIndex, assocItemInfo.mItemID );
							int qtyToAddForCurrentAssociatedItem = requiredQtyForCurrentAssociatedItem - requestedQty;
							gameState.AddRequestForIngredient( mRecipeCoverFlowItems[ mSelectedRecipeIndex[mSelectedSlotIndex] ], mSelectedSlotIndex, (uint)assocItemInfo.mItemID, qtyToAddForCurrentAssociatedItem, 0, false );

							// Add the analytics call here.
							SCCookingStationObject compCookingStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId( (uint)mSelectedApplianceObjectID );
							SCUtilityItem cookingStationRef = (SCUtilityItem)compCookingStation.GetGameEntityRef();
							string cookingStationName = cookingStationRef.GetEntityName();

							SCGameEntity ingredientEntity = SCGameEntityManager.Instance.GetGameEntity( (uint)assocItemInfo.mItemID );
							SCEventManager.Instance.SendIngrediantAddedToCartEvent( cookingStationName, ingredientEntity.GetEntityName(), qtyToAddForCurrentAssociatedItem );
						}
					}
				}

				// Refersh the "Add All" and "Add To Kart controls"
				CheckAndShowAddToKartControl(); // the refresh of the Add All will happen here.
			}

			// This refresh runs even when the tutorial handled the tap.
			UpdateRecipeAndIngredientValues();
		}

		/// <summary>
		/// Runs the help-request action for the selected appliance and slot. With isDeactive true
		/// it only shows a status message. Otherwise it sends a new request if none is active, or
		/// starts a share if one is already requested. A shared or served request gets no action.
		/// </summary>
		public void DoHelpRequest(bool isDeactive = false)
		{
			SCHelpRequest helpRequestDesc = SCHelpRequestManager.Instance.GetHelpRequestFor( (uint)mSelectedApplianceObjectID, mSelectedSlotIndex, 0 );
			CRenderElement helpReqContainer = renderElement.ChildWithTag(SCConfigBindingManager.kSCHelpReqContainer) ;

			if (helpReqContainer != null)
			{
				CRect helpReqFrame = helpReqContainer.GetFrame() ;

				// These three flags are mutually exclusive, and all are false when no request
				// exists. This lets the branches below tell "never requested or in another state"
				// apart from the three active states.
				var isRequested = helpRequestDesc != null && helpRequestDesc.mRequestState == SCHelpRequestState.eSCHelpRequestStateRequested ;
				var isShared 	= helpRequestDesc != null && helpRequestDesc.mRequestState ==  SCHelpRequestState.eSCHelpRequestStateShared ;
				var isServed   	= helpRequestDesc != null && helpRequestDesc.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed ;

				var mIconEne =  helpReqContainer.ChildWithTag(SCConfigBindingManager.kSCHelpReqIcon);
				CControlElement disableBtn =  helpReqContainer.ChildWithTag<CControlElement>(SCConfigBindingManager.kSCHelpReqDisabledButtonTag,true);
				// The disabled-state button is switched off on every path. The share callbacks and
				// HelpRequestSent turn it back on.
				disableBtn.SetIsActive(false);

				// Where the floating message sits on iPad: half a width left of the container,
				// just below it, twice its width and 30 high, rising to 30% of the height above.
				// For example, frame (100, 200, 40, 50) gives the rect (80, 250, 80, 30) and the
				// target (80, 185).
				CRect textRect = CGeometry.CRectMake((float)(helpReqFrame.origin.x-(float)helpReqFrame.size.width/2) , (float)(helpReqFrame.origin.y + helpReqFrame.size.height)  , (float)helpReqFrame.size.width*2  ,(float)30);
				CPoint textMovePoint = CGeometry.CPointMake((float)(helpReqFrame.origin.x-(helpReqFrame.size.width/2)), (float)(helpReqFrame.origin.y - (helpReqFrame.size.height*0.3f)) );

				// On other devices the message starts beside the container on its right. With the
				// same frame that gives x 140, y 215, and a target y of 214.
				if (!SCUtilities.IsDeviceIPad())
				{
					textRect.origin.x = helpReqFrame.origin.x + helpReqFrame.size.width;
					textRect.origin.y = helpReqFrame.origin.y + helpReqFrame.size.height*0.3f;

					textMovePoint.x = textRect.origin.x ;
					textMovePoint.y = helpReqFrame.origin.y + helpReqFrame.size.height*0.28f;
				}


				// Create a new Text Image Element to show ( Help Request Sent !!!! )
				CTextImageElement helpReqTextElement = new GameObject().AddComponent<CTextImageElement>();
				helpReqTextElement.renderElement.SetFrame( textRect, false );
				SCTextConfigManager.Instance().ApplyConfigToTextElement( helpReqTextElement, "request_help_sent" );

				// Animate the text from bottom to top
				CMoveAnimation animation = new CMoveAnimation();
				animation.Init( 2.0f, textMovePoint );

				CEaseBase ease = new CEaseSineOut();
				animation.SetEase( ease );
				animation.SetHandlerTarget( this );

				bool helpRequestSent = false;
				// The status message picks, in order: a request already exists, the daily limit is
				// reached, or neither. It fades over two seconds and is removed after two seconds,
				// without using the move animation.
				if (isDeactive)
				{
					int totalReqSent = SCHelpRequestManager.Instance.GetTotalReqSent();
					int maxHelpReqPerDay = SCHelpRequestManager.Instance.GetMaxHelpRequestPerDay();
					if (helpRequestDesc != null) {
						helpReqTextElement.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "HELP_REQ_WAITING" ) );
					}
					else if (totalReqSent >= maxHelpReqPerDay) {
						helpReqTextElement.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "HELP_REQ_EXCEDED" ) );
					}
					else {
						helpReqTextElement.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "HELP_REQ_EXCEDES" ) );
					}

					renderElement.AddChild(helpReqTextElement.renderElement, false);
					CFadeAnimation  fade = new CFadeAnimation().Init(2f,0.01f) ;
					helpReqTextElement.renderElement.AddAnimation(fade) ;
					helpReqTextElement.renderElement.PerformSelectorAfterDelay(new CSelector( helpReqTextElement.renderElement.RemoveFromParent ), 2f);

				}
				else if (helpRequestDesc == null || (helpRequestDesc != null && (!isRequested && !isShared && !isServed ) )) { // handle when never requested or any state other than requested, shared or served ( for ex, can round abandoned )

					// The new request records the slot's selected count to cook. When the move
					// animation ends, HelpRequestSent fades the message and refreshes the panel.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndShowAskHelpTutorialPart2();

					SCCookingStationObject cookingStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId( (uint)mSelectedApplianceObjectID );
					List<SCSlotCookInfo> slotCookInfos = cookingStation.GetSlotCookInfos();
					SCSlotCookInfo slotCookInfo = slotCookInfos[mSelectedSlotIndex];

					SCHelpRequestManager.Instance.DoHelpRequestFor( (uint)mSelectedApplianceObjectID, mSelectedSlotIndex, SCHelpRequestState.eSCHelpRequestStateRequested, (int)slotCookInfo.mSelectedCountToCook, SCHelpRequestType.eSCHelpRequestTypeCooking, 0, 0);

					helpReqTextElement.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "HELP_REQ_SENT" ) );
					animation.SetAnimationDidEndSelector( new AniamtionHandler( HelpRequestSent ) );

					helpRequestSent = true;
					mIconEne.SetIsVisible( true ); 

				}
				else if(helpRequestDesc != null && isRequested && !isShared && !isServed) { // handle the share if it is requested


					{// handle if requested
						// The already-requested case shares the request instead of sending
						// another; the outcome arrives in the share callbacks.
						ShareHelpRequest();
					}
				}

				// The moving message is attached only when a new request was sent. In the share
				// and no-action cases it is never added to the scene.
				if (helpRequestSent)
				{
					renderElement.AddChild( helpReqTextElement.renderElement, false );
					helpReqTextElement.renderElement.AddAnimation( animation );
				}
				helpReqTextElement.renderElement.Release();
				
			}
		}

		/// <summary>
		/// Builds the share payload from localized header, caption and description strings, the
		/// configured share link and a fixed image address. It then opens the feed dialog with
		/// completion and failure callbacks on this scene.
		/// </summary>
		public void ShareHelpRequest()
		{
			string name = CLocalizationManager.Instance().GetLocalizedStringForKey( "HELP_REQ_COOK_FB_SHARE_HDR" );
			string caption = CLocalizationManager.Instance().GetLocalizedStringForKey( "HELP_REQ_COOK_FB_SHARE_CAPT" );
			string description = CLocalizationManager.Instance().GetLocalizedStringForKey( "HELP_REQ_COOK_FB_SHARE_DESC" );
			string imageUrl = "http://cdn.game.example/sc/share/level_up_icon.png";

			Dictionary<string,object> propertyDict = new Dictionary<string,object>();

			propertyDict.Add( CFacebookHandler.kFBShareLink, SCGameVariablesConfigManager.Instance().GetFBShareLink() );
			propertyDict.Add( CFacebookHandler.kFBShareName, name );
			propertyDict.Add( CFacebookHandler.kFBShareCaption, caption );
			propertyDict.Add( CFacebookHandler.kFBShareDescription, description );
			propertyDict.Add( CFacebookHandler.kFBShareImageURL, imageUrl );

			CFacebookHandler.SharedManager().ShareUsingFeedDialog( propertyDict, this, new CSelectorWithParam( ShareHelpRequestComplete ), new CSelectorWithParam( ShareHelpRequestFailed ) );
		}

		/// <summary>
		/// Called when the share succeeds. It marks the request as shared, floats a "shared"
		/// message from the same position that DoHelpRequest uses, keeps the disabled button off
		/// and sends an analytics event.
		/// </summary>
		public void ShareHelpRequestComplete(object inObject)
		{
			CRenderElement helpReqContainer = renderElement.ChildWithTag(SCConfigBindingManager.kSCHelpReqContainer) ;
			if (helpReqContainer !=null )
			{

				CRect helpReqFrame = helpReqContainer.GetFrame() ;

				CRect textRect = CGeometry.CRectMake((float)(helpReqFrame.origin.x-(float)helpReqFrame.size.width/2) , (float)(helpReqFrame.origin.y + helpReqFrame.size.height)  , (float)helpReqFrame.size.width*2  ,(float)30);
				CPoint textMovePoint = CGeometry.CPointMake((float)(helpReqFrame.origin.x-(helpReqFrame.size.width/2)), (float)(helpReqFrame.origin.y - (helpReqFrame.size.height*0.3f)) );

				if (!SCUtilities.IsDeviceIPad())
				{
					textRect.origin.x = helpReqFrame.origin.x + helpReqFrame.size.width;
					textRect.origin.y = helpReqFrame.origin.y + helpReqFrame.size.height*0.3f;
					
					textMovePoint.x = textRect.origin.x ;
					textMovePoint.y = helpReqFrame.origin.y + helpReqFrame.size.height*0.28f;
				}

				// Create a new Text Image Element to show ( Help Request Sent !!!! )				
				CTextImageElement helpReqTextElement = new GameObject().AddComponent<CTextImageElement>();
				helpReqTextElement.renderElement.SetFrame( textRect, false );
				SCTextConfigManager.Instance().ApplyConfigToTextElement( helpReqTextElement, "request_help_sent" );
				
				// Animate the text from bottom to top
				CMoveAnimation animation = new CMoveAnimation();
				animation.Init( 2.0f, textMovePoint );
				
				CEaseBase ease = new CEaseSineOut();
				animation.SetEase( ease );
				animation.SetHandlerTarget( this );

				renderElement.AddChild(helpReqTextElement.renderElement, false);
				helpReqTextElement.renderElement.AddAnimation(animation);

				// The request for this appliance and slot moves to the shared state, with a count
				// of 0.
				SCHelpRequestManager.Instance.DoHelpRequestFor( (uint)mSelectedApplianceObjectID, mSelectedSlotIndex, SCHelpRequestState.eSCHelpRequestStateShared, 0, SCHelpRequestType.eSCHelpRequestTypeCooking, 0, 0);
				
				helpReqTextElement.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( "HELP_REQ_SHARED" ) );
				// HelpRequestShared runs when the move animation ends.
				animation.SetAnimationDidEndSelector( new AniamtionHandler( HelpRequestShared ) );

				CControlElement disableBtn =  helpReqContainer.ChildWithTag<CControlElement>(SCConfigBindingManager.kSCHelpReqDisabledButtonTag,true);
				disableBtn.SetIsActive(false);

				// Send Analytics Data.
				SCEventManager.Instance.SendFacebookOpenGraphShareEvent( (int)SCFacebookOpenGraphOperationTypeEnum.eHelpRequest );
			}

			// Achievements are posted even if the help container is missing.
			SCFacebookHandler.Instance.PostShareAchievements();
		}
		
		/// <summary>
		/// Called when the share fails. It re-enables the disabled-state button that DoHelpRequest
		/// switched off and reports the error code taken from the callback argument.
		/// </summary>
		public void ShareHelpRequestFailed(object inObject)
		{
			CRenderElement helpReqContainer = renderElement.ChildWithTag(SCConfigBindingManager.kSCHelpReqContainer) ;
			if (helpReqContainer!=null)
			{
				CControlElement disableBtn =  helpReqContainer.ChildWithTag<CControlElement>(SCConfigBindingManager.kSCHelpReqDisabledButtonTag,true);
				disableBtn.SetIsActive(true);
			}
			
			// Send FB Share Failure Event
			SCEventManager.Instance.SendFacebookOpenGraphShareFAILEvent( (int)SCFacebookOpenGraphOperationTypeEnum.eHelpRequest, SCFacebookHandler.Instance.GetErrorCode(inObject) );
		}


		/// <summary>
		/// Animation end callback for a newly sent request. It fades out the floating text and
		/// removes it after one second, then switches the help panel between its login and send
		/// layouts.
		/// </summary>
		public void HelpRequestSent( object inAnimation ) {
			CAnimation animation = (CAnimation)inAnimation;
			object animationReceiver = animation.GetAnimationReceiver();
			CRenderElement  receiverElement = (CRenderElement)animationReceiver;

			if ( receiverElement != null ) {
				CFadeAnimation fade = new CFadeAnimation().Init( 0.9f, 0.01f );
				receiverElement.AddAnimation( fade );

				receiverElement.PerformSelectorAfterDelay(new CSelector(receiverElement.RemoveFromParent), 1);

				CRenderElement helpReqContainer = renderElement.ChildWithTag( SCConfigBindingManager.kSCHelpReqContainer );
				if ( helpReqContainer != null ) {

					bool isFBLoggedIn = SCGameStateManager.Instance.IsFacebookEnabled();
					CRenderElement reqFBGBLButton = helpReqContainer.ChildWithTag( SCConfigBindingManager.kSCHelpReqFBLogin );
					CRenderElement reqHelpButton = helpReqContainer.ChildWithTag( SCConfigBindingManager.kSCHelpReqSend );

					// The login button shows only when the social login is off, and the send
					// button only when it is on.
					reqFBGBLButton.SetIsVisible( !isFBLoggedIn );
					reqHelpButton.SetIsVisible( isFBLoggedIn );

					int	totalReqSent = SCHelpRequestManager.Instance.GetTotalReqSent() ;
					int maxHelpReqPerDay = SCHelpRequestManager.Instance.GetMaxHelpRequestPerDay() ;

					CTextImageElement helpReqMessage = helpReqContainer.ChildWithTag<CTextImageElement>( SCConfigBindingManager.kSCHelpReqMessage, true );
					// Shows the requests used against the daily limit, for example "(3/5)".
					helpReqMessage.SetText( CUtilities.CStringWithFormat("(%d/%d)", totalReqSent, maxHelpReqPerDay) );

					CControlElement helpReqButton = helpReqContainer.ChildWithTag<CControlElement>( SCConfigBindingManager.kSCHelpReqSendButtonTag, true );
					// The send-tag button and the disabled-tag button are enabled for opposite
					// login states, and the help icon follows the send-tag button.
					helpReqButton.SetIsActive( !isFBLoggedIn );

					CControlElement disableBtn =  helpReqContainer.ChildWithTag<CControlElement>(SCConfigBindingManager.kSCHelpReqDisabledButtonTag,true);
					disableBtn.SetIsActive(isFBLoggedIn);

					var mIconEne =  helpReqContainer.ChildWithTag(SCConfigBindingManager.kSCHelpReqIcon);
					mIconEne.SetIsVisible( !isFBLoggedIn ); 
				}
			}
		}
	}
}
