/*
 * Builds and drives the recipe-picking part of the cooking dialog on a cooking appliance. It feeds
 * render elements to a cover flow and a list, lays out the bottom details panel for the selected
 * slot, and works out which ingredients are missing and what skipping them would cost. It also
 * handles the speed-up, slot-unlock, collect and close buttons. Most methods read shared scene
 * state: mSelectedSlotIndex selects an entry in mSelectedRecipeIndex and mRecipeCookCount, and
 * that recipe index in turn selects an entry in mRecipeCoverFlowItems. These fields must be set
 * before the cost, missing-ingredient or speed-up methods run. IsLiteUI switches between two
 * layouts, which find their controls under different parent elements.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;

namespace StarChef
{
	public partial class SCRecipeCookScene : MonoBehaviour, Neuron.CCoverFlowDelegate, Neuron.CListElementDelegate
	{
		/// <summary>
		/// Scrolls the cover flow to the recipe chosen for the current slot and starts its slide.
		/// This is skipped while a tutorial is active and in the lite layout. Every branch below
		/// ends in the same offset and slide call, whatever the current offset.
		/// </summary>
		public void ShowCoverflowAnimation()
		{
			if (!SCTutorialManager.Instance().GetIsTutorialActive() && !IsLiteUI)
			{
				if(mSelectedRecipeIndex[mSelectedSlotIndex] == 0)
				{
					if(mCoverFlowElement.GetOffset() == 0)
					{
						mCoverFlowElement.SetOffset(mSelectedRecipeIndex[mSelectedSlotIndex]);
						mCoverFlowElement.SetSlideAnimation();
					}
					else
					{
						mCoverFlowElement.SetOffset(mSelectedRecipeIndex[mSelectedSlotIndex]);
						mCoverFlowElement.SetSlideAnimation();
					}
				}
				else
				{
					mCoverFlowElement.SetOffset(mSelectedRecipeIndex[mSelectedSlotIndex]);
					mCoverFlowElement.SetSlideAnimation();
				}
			}
			
		}
		
		/// <summary>
		/// Comparison for sorting associated items in ascending order of mCount: negative when
		/// item1 needs fewer than item2, zero on a tie.
		/// </summary>
		public int SCRecipeCookSceneSort(SCAssociatedItemInfo item1, SCAssociatedItemInfo item2)
		{
			return item1.mCount.CompareTo(item2.mCount);
		}
		
		/// <summary>
		/// Builds one cover-flow element per id in mRecipeCoverFlowItems, in the same order. It
		/// clears and refills the shared elementArray and returns that same list, so a list
		/// returned by an earlier call is emptied and refilled by the next one.
		/// </summary>
		public List<Neuron.CRenderElement> GetElementsForRecipes()
		{
			elementArray.Clear();
			
			for(int i = 0; i < mRecipeCoverFlowItems.Count; i ++)
			{
				// The stored id is cast to uint and looked up without an entity type. The entity
				// is attached to the element so that the delayed image loader can read it later.
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)mRecipeCoverFlowItems[i]);
				
				Neuron.CRenderElement element = Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement(false);
				element.SetFrame(Neuron.CGeometry.CRectMake(0.0f, 0.0f, mRecipeElementSize.width, mRecipeElementSize.height), false);
				element.SetInfo(gameEntity);
				element.UpdateSortingLayer(renderElement.SortingLayer, true);
				element.UpdateSortingOrder(2, true);
				element.SetColor(SCDefaults.SC_CLEAR_COLOR);
				// Distance from the selected recipe, which decides how soon this item's image
				// loads. When the selected index is 0 the distance is just i, the same as the
				// absolute difference.
				int difference = i;
				if(mSelectedRecipeIndex[mSelectedSlotIndex] > 0)
				{						
					difference = System.Math.Abs((i - mSelectedRecipeIndex[mSelectedSlotIndex]));
				}
				float delay = SCDialogScene.SC_ITEM_LOAD_OFFSET_DELAY * difference;
				// Items within two places of the selection load at once. Farther items are
				// staggered. For example, with the selection at 5, item 6 (distance 1) gets a
				// delay of 0, while item 9 (distance 4) gets 4×OFFSET_DELAY + START_DELAY +
				// OFFSET_DELAY_SKIP.
				if(difference < 3)
				{
					delay = 0.0f;
				}
				else
				{
					delay += SCDialogScene.SC_ITEM_LOAD_START_DELAY + SCDialogScene.SC_ITEM_LOAD_OFFSET_DELAY_SKIP;
				}
				
				// The image load is scheduled against this scene object, which is the same object
				// CloseDialog passes to RemoveAllSelectorsForObject, so pending loads can be
				// dropped on close.
				Neuron.CTimeManager.Instance().PerformSelectorOnObjectAfterDelayWithObject(new Neuron.CSelectorWithParam(dialogScene.LoadEntityImageToElement), this, delay, element);
				
				// Recently unlocked recipes get a tilted "new" badge. It is placed slightly up and
				// left of the card's origin and drawn above the card by its z-order.
				if(IsRecentlyUnlockedRecipe((int)gameEntity.GetEntityID()))
				{
					Neuron.CSize scaledSize = SCUtilities.GetUIScaledSize(SCDefaults.SC_NEW_ICON_SIZE);
					Neuron.CRenderElement spriteElement = Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement(false);
					spriteElement.SetFrame(Neuron.CGeometry.CRectMake(mRecipeElementSize.width*-0.015f - scaledSize.width*0.05f, mRecipeElementSize.height*-0.015f + scaledSize.height*0.0025f, scaledSize.width, scaledSize.height), false);
					spriteElement.SetColor(SCDefaults.SC_WHITE_COLOR);
					spriteElement.SetGraphics(new List<string>(new string[1]{ "assets/images/ui_graphics/menu_card/new_icon.png" }));
					spriteElement.UpdateSortingLayer(renderElement.SortingLayer, true);
					spriteElement.UpdateSortingOrder(2, true);
					spriteElement.UseLocalizedTexture(true);
					spriteElement.SetRotationAngle(-30);
					spriteElement.SetZOrder(10.0f);
					element.AddChild(spriteElement, false);
					// The local reference to the badge is released once the badge is attached to
					// element.
					spriteElement.Release();
				}
				
				elementArray.Add(element);
			}
			
			return elementArray;
		}
		
		/// <summary>
		/// Reports whether a recipe id appears in the game state's list of new recipes. Ids of zero
		/// or below always return false, although the list is still fetched.
		/// </summary>
		public bool IsRecentlyUnlockedRecipe(int inRecipeId)
		{
			bool isRecentlyUnlocked = false;
			
			List<int> newIngredients = SCGameStateManager.Instance.GetNewRecipes();
			
			if(inRecipeId > 0)
			{
				isRecentlyUnlocked = newIngredients.Contains(inRecipeId);
			}
			
			return isRecentlyUnlocked;
		}	

		/// <summary>
		/// Rebuilds the slot details panel (tag 4450) for a cook state. In the selected state it
		/// loads the bottom schema, wires the servings and cook controls, hides the servings
		/// controls at low levels, and shows or hides the booster visuals. In the cooking and
		/// locked states it strips the panel empty. In any other state the panel is only refreshed.
		/// Nothing happens if the panel element is absent.
		/// </summary>
		public void FillApplianceSlotRecipeDetails(RecipeCookStates inCookState)
		{
			Neuron.CRenderElement slotDetailsElement = renderElement.ChildWithTag(4450);
			if(slotDetailsElement != null)
			{
				if(inCookState == RecipeCookStates.eSCRecipeCookStateSelected)
				{
					// If the tutorial handler says the board sub-animation should show, the sub
					// background animation with index 1 is played before the panel is rebuilt.
					bool boardInfoWasAnimated  = SCTutorialManager.Instance().GetTutorialHandler().ShouldShowSubAnimation(0);
					
					if (boardInfoWasAnimated)
					{
						ShowSubBgAnimation(1);
					}
					
					// Loading the schema replaces the panel's children. UpdateChildList then hooks
					// the dialog's touch handlers onto the new children, so touches work on the
					// freshly created controls.
					SCSchemaManager.Instance.LoadSceneSchemaForElement(slotDetailsElement, dialogScene.mParentScene, mUIScenePath + "appliance_cook_scene_bottom", true);
					slotDetailsElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
					
					Neuron.CRenderElement quantityBackgroundImageElement = slotDetailsElement.ChildWithTag(4172, false);
					Neuron.CRenderElement quantityElement = slotDetailsElement.ChildWithTag(4173, false);
					Neuron.CRenderElement upgradeTextElement = slotDetailsElement.ChildWithTag(4174, false);
					Neuron.CRenderElement comingSoonElement = slotDetailsElement.ChildWithTag(4175, false);
					
					// The four elements tagged 4172–4175 are hidden and made fully transparent in
					// both layouts.
					quantityBackgroundImageElement.SetIsVisible(false);
					quantityBackgroundImageElement.ClearGraphics();
					quantityBackgroundImageElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					quantityElement.SetIsVisible(false);
					quantityElement.ClearGraphics();
					quantityElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					upgradeTextElement.SetIsVisible(false);
					upgradeTextElement.ClearGraphics();
					upgradeTextElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					comingSoonElement.SetIsVisible(false);
					comingSoonElement.ClearGraphics();
					comingSoonElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					
					Neuron.CRenderElement quantityIncreaseElement = null;
					Neuron.CRenderElement quantityDecreaseElement = null;
					Neuron.CRenderElement upgradeQuantityElement = null;
					Neuron.CTextImageElement upgradeText = null;
					Neuron.CTextImageElement quantityText = null;
					
					// Container (tag 4140) that holds the lite layout's controls. The full layout
					// finds the same tags under the details panel instead.
					Neuron.CRenderElement parentElement = renderElement.ChildWithTag(4140);
					if(!IsLiteUI)
					{
						// upgrade servings
						quantityIncreaseElement = slotDetailsElement.ChildWithTag(5160); //Up button tag
						// Tag 5160 may be missing from the schema, so it is null-checked here and
						// again further down. Tags 5162 and 5161 are assumed present: 5162 is
						// wired to HandleUnitCountPlus and 5161 to HandleUnitCountMinus.
						if(quantityIncreaseElement != null)
						{
							quantityIncreaseElement.GetComponent<Neuron.CControlElement>().AddTarget(HandleUnitCountUpgrade, Neuron.CTouchEventType.CTouchEnd);
						}
						
						// add servings
						quantityDecreaseElement = slotDetailsElement.ChildWithTag(5162); //Plus Button
						quantityDecreaseElement.GetComponent<Neuron.CControlElement>().AddTarget(HandleUnitCountPlus, Neuron.CTouchEventType.CTouchEnd);
						
						// decrease serving count
						upgradeQuantityElement = slotDetailsElement.ChildWithTag(5161); //Down button tag.
						upgradeQuantityElement.GetComponent<Neuron.CControlElement>().AddTarget(HandleUnitCountMinus, Neuron.CTouchEventType.CTouchEnd);
						
						
						upgradeText = slotDetailsElement.ChildWithTag<Neuron.CTextImageElement>(6151, true); //COOK_N_SERVE_BUTTON_COOK
						SCTextConfigManager.Instance().ApplyConfigToTextElement(upgradeText, "rec_scene_cook");
						upgradeText.renderElement.SetIsVisible(true);
						
						// quantity
						quantityText = slotDetailsElement.ChildWithTag<Neuron.CTextImageElement>(6163, true); //COOK_TEXT_QUANTITY
						SCTextConfigManager.Instance().ApplyConfigToTextElement(quantityText, "rec_scene_servings");
						quantityText.renderElement.SetIsVisible(true);
						// Initial servings label. The lite branch uses the shorter "x1" for the
						// same tag.
						quantityText.SetText("Servings x1");
					}
					else
					{
						// The lite layout hides the servings strip and both frame graphics from
						// the loaded schema, plus the station background (tag 12816). It then
						// takes its controls from parentElement.
						Neuron.CRenderElement hideServingsHorizontal = slotDetailsElement.ChildWithTag(4176, false); //COOK_LIST_DETAILS1
						Neuron.CRenderElement hideVerticalFrameGraphic = slotDetailsElement.ChildWithTag(4177, false); //COOK_LIST_FG
						Neuron.CRenderElement hideHorizontalFrameGraphic = slotDetailsElement.ChildWithTag(4178, false); //COOK_LIST_DETAILS2
						
						hideServingsHorizontal.SetIsVisible(false);
						hideServingsHorizontal.ClearGraphics();
						hideServingsHorizontal.SetColor(SCDefaults.SC_CLEAR_COLOR);
						hideVerticalFrameGraphic.SetIsVisible(false);
						hideVerticalFrameGraphic.ClearGraphics();
						hideVerticalFrameGraphic.SetColor(SCDefaults.SC_CLEAR_COLOR);
						hideHorizontalFrameGraphic.SetIsVisible(false);
						hideHorizontalFrameGraphic.ClearGraphics();
						hideHorizontalFrameGraphic.SetColor(SCDefaults.SC_CLEAR_COLOR);
						
						Neuron.CRenderElement cookNServeStationBg = slotDetailsElement.ChildWithTag(12816, false);
						cookNServeStationBg.SetIsVisible(false);
						
						quantityIncreaseElement = parentElement.ChildWithTag(5160); //Up button tag
						if(quantityIncreaseElement != null)
						{
							quantityIncreaseElement.GetComponent<Neuron.CControlElement>().AddTarget(HandleUnitCountUpgrade, Neuron.CTouchEventType.CTouchEnd);
						}
						
						// add nr of servings
						quantityDecreaseElement = parentElement.ChildWithTag(5162); //Plus Button
						quantityDecreaseElement.GetComponent<Neuron.CControlElement>().AddTarget(HandleUnitCountPlus, Neuron.CTouchEventType.CTouchEnd);
						
						// quantity
						upgradeQuantityElement = parentElement.ChildWithTag(5161); //Down button tag.
						upgradeQuantityElement.GetComponent<Neuron.CControlElement>().AddTarget(HandleUnitCountMinus, Neuron.CTouchEventType.CTouchEnd);
						
						upgradeText = parentElement.ChildWithTag<Neuron.CTextImageElement>(6151, true); //COOK_N_SERVE_BUTTON_COOK
						SCTextConfigManager.Instance().ApplyConfigToTextElement(upgradeText, "rec_scene_cook");
						upgradeText.renderElement.SetIsVisible(true);
						upgradeText.SetText("Cook");
						
						// quantity
						quantityText = parentElement.ChildWithTag<Neuron.CTextImageElement>(6163, true); //RECIPE_X1
						SCTextConfigManager.Instance().ApplyConfigToTextElement(quantityText, "rec_scene_servings");
						quantityText.renderElement.SetIsVisible(true);
						quantityText.SetText("x1");
						
						// The buy-all-ingredients control gets its handler but starts hidden and
						// inactive.
						Neuron.CControlElement addAllIngredientsControl = slotDetailsElement.ChildWithTag<Neuron.CControlElement>(10347, true); //recipe_dialog_buy_all_items_button
						addAllIngredientsControl.AddTarget(AddAllRequiredIngredientsOfSelectedRecipeToKart, Neuron.CTouchEventType.CTouchEnd);
						addAllIngredientsControl.renderElement.SetIsVisible(false);
						addAllIngredientsControl.SetIsActive(false);
						
					}
					
					Neuron.CTextImageElement requiredCookTimeText = slotDetailsElement.ChildWithTag<Neuron.CTextImageElement>(6155, true);
					if(requiredCookTimeText != null)
					{
						SCTextConfigManager.Instance().ApplyConfigToTextElement(requiredCookTimeText, "rec_scene_cook_time");
						requiredCookTimeText.renderElement.SetIsVisible(true);	
					}
					uint currentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					// Servings controls are hidden at levels 1–6, and at levels 7–9 when the
					// tutorial handler does not allow them yet. From level 10 up they always stay
					// visible. For example, level 5 hides them, while level 8 depends on
					// CanShowServingsButtons.
					if(currentLevelNumber <= 9)
					{
						if(currentLevelNumber < 7 || !SCTutorialManager.Instance().GetTutorialHandler().CanShowServingsButtons())
						{
							if(quantityIncreaseElement != null)
							{
								quantityIncreaseElement.SetIsVisible(false);
							}
							// quantityDecreaseElement, upgradeQuantityElement and quantityText are
							// set in both layout branches, so only the optional tag 5160 needs a
							// null check here.
							quantityDecreaseElement.SetIsVisible(false);
							upgradeQuantityElement.SetIsVisible(false);
							quantityText.renderElement.SetIsVisible(false);
							Neuron.CRenderElement sagBorderElement = null;
							if(!IsLiteUI)
							{
								sagBorderElement = slotDetailsElement.ChildWithTag(4456);
							}
							else
							{
								sagBorderElement = parentElement.ChildWithTag(4456, false);
							}
							sagBorderElement.SetIsVisible(false);
							
							
							Neuron.CRenderElement tutorialTextGlow = slotDetailsElement.ChildWithTag(4155);
							Neuron.CRect frame = slotDetailsElement.GetFrame();
							float height = frame.size.height;
							// Hiding the servings row frees space, so the glow and cook-time text
							// move up by a share of the panel height. A 230-high panel moves them
							// by 30, and a 460-high panel by 60.
							float shiftAmount = height * 30.0f / 230.0f;
							
							if(tutorialTextGlow != null)
							{
								Neuron.CRect itemFrame = tutorialTextGlow.GetFrame();
								itemFrame.origin.y -= shiftAmount;
								tutorialTextGlow.SetFrame(itemFrame, false);
							}
							
							if(requiredCookTimeText != null)
							{
								Neuron.CRect chefsNoteFrame = requiredCookTimeText.renderElement.GetFrame();
								chefsNoteFrame.origin.y -= shiftAmount;
								requiredCookTimeText.renderElement.SetFrame(chefsNoteFrame, false);
							}
							
							if(!IsLiteUI)
							{
								// In the full layout, the carousel glow, cook button text and its
								// glow move up by height×20/230, which is 20 for a 230-high panel.
								float servingsButtonShiftAmount = height * 20.0f / 230.0f;
								
								Neuron.CRenderElement carouselGlow = slotDetailsElement.ChildWithTag(5151);
								Neuron.CRect glowFrame = carouselGlow.GetFrame();
								glowFrame.origin.y -= servingsButtonShiftAmount;
								carouselGlow.SetFrame(glowFrame, false);
								
								Neuron.CRect servingsTextFrame = upgradeText.renderElement.GetFrame();
								servingsTextFrame.origin.y -= servingsButtonShiftAmount;
								upgradeText.renderElement.SetFrame(servingsTextFrame, false);
								
								Neuron.CRenderElement servingsTextGlow = slotDetailsElement.ChildWithTag(9450);
								Neuron.CRect servingsTextGlowFrame = servingsTextGlow.GetFrame();
								servingsTextGlowFrame.origin.y -= servingsButtonShiftAmount;
								servingsTextGlow.SetFrame(servingsTextGlowFrame, false);
							}
							else
							{
								Neuron.CRenderElement ingSlideControl = parentElement.ChildWithTag(4153);
								Neuron.CRect ingSlideControlFrame = ingSlideControl.GetFrame();								
								Neuron.CRenderElement carouselGlow = parentElement.ChildWithTag(5151);
								Neuron.CRect glowFrame = carouselGlow.GetFrame();
								// In the lite layout, the glow and the cook text are centred
								// horizontally over the ingredient slide control (tag 4153). For
								// example, a control at x=100 with width 200 and a glow 80 wide
								// gives glow x = 100 + 100 − 40 = 160.
								glowFrame.origin.x = ingSlideControlFrame.origin.x + ingSlideControlFrame.size.width/2.0f - glowFrame.size.width/2.0f;
								carouselGlow.SetFrame(glowFrame, false);
								
								Neuron.CRect servingsTextFrame = upgradeText.renderElement.GetFrame();
								servingsTextFrame.origin.x = ingSlideControlFrame.origin.x + ingSlideControlFrame.size.width/2.0f - servingsTextFrame.size.width/2.0f;
								upgradeText.renderElement.SetFrame(servingsTextFrame, false);
							}
						}
					}
					SCUserBoosterPackInfo boosterPackInfoes = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();                   
					Neuron.CRenderElement recipeBoosterCookMagic = slotDetailsElement.ChildWithTag(9700);
					
					if(recipeBoosterCookMagic != null)
					{
						// The booster animation is loaded only when the element has no animations
						// yet, so rebuilding the panel does not stack duplicate animations.
						if(recipeBoosterCookMagic.Animations().Count == 0)
						{
							recipeBoosterCookMagic.ClearGraphics();
							recipeBoosterCookMagic.SetColor(SCDefaults.SC_CLEAR_COLOR);
							SCAnimationManager.Instance.LoadBoosterMagicAnimation(recipeBoosterCookMagic);
						}
						// The booster magic and clock show only while the current booster pack is
						// of type 2 and active. The animation is resumed when visible and paused
						// when hidden, so a hidden element does not keep animating.
						recipeBoosterCookMagic.SetIsVisible(boosterPackInfoes.IsOfType(2) && boosterPackInfoes.IsActive());
						
						if(recipeBoosterCookMagic.IsVisible())
						{
							recipeBoosterCookMagic.ResumeAnimations(); 
						}
						else
						{
							recipeBoosterCookMagic.PauseAnimations();
						}  
					}              
					Neuron.CRenderElement boosterClockElement = slotDetailsElement.ChildWithTag(9793);
					if(boosterClockElement != null)
					{
						boosterClockElement.SetIsVisible(boosterPackInfoes.IsOfType(2) && boosterPackInfoes.IsActive());    
					}
					Neuron.CRenderElement tutorialGlow = slotDetailsElement.ChildWithTag(4155);
					if(tutorialGlow != null)
					{
						// The tutorial glow is made fully transparent while that booster is
						// running, and opaque otherwise.
						tutorialGlow.SetAlpha((boosterPackInfoes.IsOfType(2) && boosterPackInfoes.IsActive()) ? 0 : 1);
					}                    
				}
				else if(inCookState == RecipeCookStates.eSCRecipeCookStateCooking)
				{
					// When cooking, the panel's graphics and all of its children are dropped, and
					// the sub background animation is switched off with -1. The locked state below
					// does the same.
					slotDetailsElement.ClearGraphics();
					slotDetailsElement.RemoveAllChilds(false);
					
					ShowSubBgAnimation(-1);
				}
				else if(inCookState == RecipeCookStates.eSCRecipeCookStateLocked)
				{
					slotDetailsElement.ClearGraphics();
					slotDetailsElement.RemoveAllChilds(false);
					ShowSubBgAnimation(-1);
				}
				// Runs for every state, including states not handled above, so the panel is
				// redrawn after any change.
				Neuron.CRenderElement.UpdateElement(slotDetailsElement);
			}
		}
		
		
		/// <summary>
		/// List layout callback: one column, and rows equal to mRecipeMenuItems.Count + 1 when
		/// there are items, or 0 when there are none. For 3 recipes it reports 4 rows. The extra
		/// row's index is past the list, so ListElementItemAtIndex returns null for it.
		/// </summary>
		public Neuron.CPoint ListElementItemOrder(Neuron.CListElement inListElement)
		{	
			Neuron.CPoint temp = Neuron.CGeometry.CPointMake(0, 0);
			
			temp.x = 1;
			if(mRecipeMenuItems.Count > 0)
			{
				temp.y = mRecipeMenuItems.Count+1;
			}else
			{
				temp.y = mRecipeMenuItems.Count;
			}
			
			return temp;
			
		}
		
		/// <summary>
		/// Builds the list cell for one recipe in mRecipeMenuItems. The index is inX + inY, which
		/// equals the row in the single-column layout from ListElementItemOrder. Any index past the
		/// list yields null.
		/// </summary>
		public Neuron.CRenderElement ListElementItemAtIndex(Neuron.CListElement inListElement, int inX, int inY)
		{	
			int index = inX + inY;
			Neuron.CRenderElement temp = null;
			
			if(index < mRecipeMenuItems.Count)
			{
				
				uint itemID = mRecipeMenuItems[index];
				string sortingLayer = renderElement.SortingLayer;
				
				SCUserInterfaceScene userInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				
				Neuron.CRenderElement itemAspect = null;
				if(!IsLiteUI)
				{
					// The full layout uses the shared add-cart prefab. Its quantity, divider and
					// buy parts are hidden, leaving only the recipe image (tag 4462).
					temp = SCSchemaManager.Instance.LoadScenePrefab("main_ui/add_cart", sortingLayer, null, userInterface.HandleTouchEndEvent);
					temp.SetIsVisible(true);
					temp.SetColor(SCDefaults.SC_CLEAR_COLOR);
					temp.ClearGraphics();
					temp.UpdateSortingOrder(2, true);
					
					Neuron.CRenderElement quantityElement = temp.ChildWithTag(4464);
					if(quantityElement != null)
					{
						quantityElement.SetIsVisible(false);
					}
					
					Neuron.CRenderElement addToCartDividerElement = temp.ChildWithTag(4463);
					if(addToCartDividerElement != null)
					{
						addToCartDividerElement.SetIsVisible(false);
						addToCartDividerElement.UpdateSortingOrder(-2, false);
					}
					
					itemAspect = temp.ChildWithTag(4462);
					
					itemAspect.ClearGraphics();
					itemAspect.SetColor(SCDefaults.SC_CLEAR_COLOR);
					
					Neuron.CRenderElement buyElement = temp.ChildWithTag(6038);
					if(buyElement != null)
					{
						buyElement.SetIsVisible(false);	
					}
					
					
					// The recipe is drawn in its completed-cook look. It starts invisible and
					// fades in through the pop-up guide animation, whose end callback is
					// GlowEnded.
					SCGameObjectManager.Instance.FillRecipeForElement(itemAspect, (int)itemID, SCCookStates.eSCCookStateComplete, true);
					
					itemAspect.SetAlpha(0);
					
					SCSchemaManager.Instance.LoadGuideAnimationForElement(itemAspect, "guide/pop_up_anim", false, GlowEnded);
				}
				else
				{
					// The lite layout uses its own cart prefab and skips the pop-up animation.
					// Instead, it greys out recipes that are still locked.
					temp = SCSchemaManager.Instance.LoadScenePrefab(mUIScenePath + "recipe_cart", sortingLayer, null, userInterface.HandleTouchEndEvent);
					temp.SetIsVisible(true);
					temp.SetColor(SCDefaults.SC_CLEAR_COLOR);
					temp.ClearGraphics();
					temp.UpdateSortingOrder(2, true);
					
					itemAspect = temp.ChildWithTag(4462);
					
					itemAspect.ClearGraphics();
					itemAspect.SetColor(SCDefaults.SC_CLEAR_COLOR);
					
					SCGameObjectManager.Instance.FillRecipeForElement(itemAspect, (int)itemID, SCCookStates.eSCCookStateComplete, true);
					
					SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, itemID);
					uint currentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					int unlockLevel = GetUnlockLevelFor(gameEntity);
					bool enabledState = false;
					// The unlock level is compared with the player's level. A recipe unlocking at
					// 12 for a level-10 player stays grey, while one unlocking at 10 or lower is
					// shown in colour.
					if(unlockLevel <= currentLevel)
					{
						enabledState = true;
					}
					
					List<Neuron.CRenderElement> subElements = itemAspect.GetSubElements();
					for(int i = 0; i < subElements.Count; i ++)
					{
						subElements[i].SetGrayScale(!enabledState);
					}
					
					Neuron.CRenderElement recipeNameElement = temp.ChildWithTag(4571);
					recipeNameElement.SetIsVisible(false);
					recipeNameElement.UpdateSortingOrder(-2, false);
					
					// The lite cell's "new" badge is 60% of the normal badge size, sits at the
					// cell's origin, and carries tag 11010 so that it can be found again.
					if(IsRecentlyUnlockedRecipe((int)itemID))
					{
						Neuron.CRect tempFrame = temp.GetFrame();
						Neuron.CSize scaledSize = SCUtilities.GetUIScaledSize(SCDefaults.SC_NEW_ICON_SIZE);
						Neuron.CRenderElement spriteElement = Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement(false);
						spriteElement.SetFrame(Neuron.CGeometry.CRectMake(0.0f, 0.0f, scaledSize.width*0.6f, scaledSize.height*0.6f), false);
						spriteElement.SetColor(SCDefaults.SC_WHITE_COLOR);
						spriteElement.SetGraphics(new List<string>(new string[1]{ "assets/images/ui_graphics/menu_card/new_icon.png" }));
						spriteElement.UpdateSortingLayer(renderElement.SortingLayer, true);
						spriteElement.UpdateSortingOrder(2, true);
						spriteElement.UseLocalizedTexture(true);
						spriteElement.SetRotationAngle(-30);
						spriteElement.SetTag(11010);
						spriteElement.SetZOrder(10.0f);
						temp.AddChild(spriteElement, false);
						spriteElement.Release();
					}
				}
				
			}
			
			return temp;
			
		}
		
		/// <summary>
		/// Returns the cell size from the same schema that ListElementItemAtIndex loads for the
		/// current layout, so the list's spacing matches the cells it receives.
		/// </summary>
		public Neuron.CSize ListElementItemSize(Neuron.CListElement inListElement)
		{	
			string sceneFile = "main_ui/add_cart";
			if(IsLiteUI)
			{
				sceneFile = mUIScenePath + "recipe_cart";
			}
			Neuron.CSize frameSize = SCSchemaManager.Instance.GetSizeForSceneSchema(sceneFile);
			
			return frameSize;
			
		}
		
		/// <summary>
		/// Callback for the end of the pop-up guide animation. It expects the argument to be the
		/// finished CAnimation and leaves that animation's receiver at 0.6 alpha rather than fully
		/// opaque.
		/// </summary>
		public void GlowEnded(System.Object inObject)
		{
			Neuron.CAnimation finishedAnimation = (Neuron.CAnimation)inObject;
			Neuron.CRenderElement animationReceiver = finishedAnimation.GetAnimationReceiver();
			animationReceiver.SetAlpha(0.6f);
		}

		/// <summary>
		/// Returns the ids of the selected recipe's ingredients that are short for the current
		/// slot's cook count. The order is the recipe's ingredient order, and quantities are not
		/// included.
		/// </summary>
		public List<int> GetMissingIngredients()
		{
			List<int> missingIngredients = new List<int>();
			
			SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
			List<SCAssociatedItemInfo> recipeIngredients = recipeEntity.GetAssociatedItems();
			for(int i = 0; i < recipeIngredients.Count; i ++)
			{
				SCGameEntity tempEntity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeIngredients[i].mItemID);
				
				int availableIngredientCount = 0;
				int missingIngredientCount = 0;
				
				// Needed amount is the per-serving count times the servings chosen for this slot.
				// For example, 2 per serving × 3 servings = 6. If only 4 are held, 2 are missing
				// and the id is added.
				int ingredientCountNeeded = recipeIngredients[i].mCount*mRecipeCookCount[mSelectedSlotIndex];
				
				// Ingredients that are themselves recipes are counted from cooked-recipe stock.
				// Plain ingredients are counted from the available-ingredient stock. An absent key
				// counts as 0 held.
				if(tempEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
				{
					availableIngredientCount = (int)(SCGameStateManager.Instance.GetCookedRecipes().ContainsKey((uint)recipeIngredients[i].mItemID) ? SCGameStateManager.Instance.GetCookedRecipes()[(uint)recipeIngredients[i].mItemID] : 0);
					missingIngredientCount = ingredientCountNeeded - availableIngredientCount;
					if(missingIngredientCount > 0)
					{
						missingIngredients.Add(recipeIngredients[i].mItemID);
					}
				}
				else
				{
					if(SCGameStateManager.Instance.GetAvailableIngredients().ContainsKey((uint)recipeIngredients[i].mItemID))
					{
						availableIngredientCount = (int)(SCGameStateManager.Instance.GetAvailableIngredients().ContainsKey((uint)recipeIngredients[i].mItemID) ? SCGameStateManager.Instance.GetAvailableIngredients()[(uint)recipeIngredients[i].mItemID] : 0);
					}
					
					missingIngredientCount = ingredientCountNeeded - availableIngredientCount;
					if(missingIngredientCount > 0)
					{
						missingIngredients.Add(recipeIngredients[i].mItemID);
					}
				}
			}
			
			return missingIngredients;
		}
		
		/// <summary>
		/// Works out the cash needed to skip gathering the selected recipe's missing ingredients
		/// for the current slot's servings. Missing plain ingredients and the raw ingredients of
		/// missing sub-recipes are totalled in goodies and converted to cash in one step. Each
		/// missing sub-recipe also adds the cash equivalent of its build time.
		/// </summary>
		public int GetBypassCashCount()
		{
			int bypassTotalCost = 0;
			
			SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
			List<SCAssociatedItemInfo> recipeIngredients = recipeEntity.GetAssociatedItems();
			
			int recipeGoodityCost = 0;
			
			for(int i = 0; i < recipeIngredients.Count; i ++)
			{
				SCGameEntity tempEntity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeIngredients[i].mItemID);
				
				int availableIngredientCount = 0;
				
				// Every ingredient is first checked against cooked-recipe stock. The
				// plain-ingredient branch below then recomputes its shortfall from
				// available-ingredient stock.
				if(SCGameStateManager.Instance.GetCookedRecipes().ContainsKey((uint)recipeIngredients[i].mItemID))
				{
					availableIngredientCount = (int)SCGameStateManager.Instance.GetCookedRecipes()[(uint)recipeIngredients[i].mItemID];
				}
				int ingredientCountNeeded = recipeIngredients[i].mCount*mRecipeCookCount[mSelectedSlotIndex];
				
				int missingIngredientCount = ingredientCountNeeded - availableIngredientCount;
				
				if(missingIngredientCount > 0)
				{
					if(tempEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
					{
						int subRecipeGoodityCost = 0;
						
						SCGameEntity subTempEntity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeIngredients[i].mItemID);
						List<SCAssociatedItemInfo> subRecipeIngredients = subTempEntity.GetAssociatedItems();
						
						// Goodies for one batch of the sub-recipe, ignoring any stock of its own
						// ingredients. For example, sub-ingredients A (3 goodies, ×2) and B (5
						// goodies, ×1) give 11 per unit, so 2 missing units add 22 goodies.
						for(int j = 0; j < subRecipeIngredients.Count; j ++)
						{
							SCGameEntity subSubTempEntity = SCGameEntityManager.Instance.GetGameEntity((uint)subRecipeIngredients[j].mItemID);
							int subIngredientCountNeeded = subRecipeIngredients[j].mCount;

							if(subIngredientCountNeeded > 0)
							{
								subRecipeGoodityCost += (subSubTempEntity.GetGoodiesRequired()*subIngredientCountNeeded);
							}
						}
						recipeGoodityCost += (subRecipeGoodityCost*missingIngredientCount);
						// The time part scales with the shortfall: build time × missing units,
						// priced as recipe-cook time.
						int cost = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(subTempEntity.GetBuildTime()*missingIngredientCount), SCTimeLinearType.eSCPurposeRecipeCook);
						bypassTotalCost += cost;
					}
					else
					{
						if(SCGameStateManager.Instance.GetAvailableIngredients().ContainsKey((uint)recipeIngredients[i].mItemID))
						{
							availableIngredientCount = (int)SCGameStateManager.Instance.GetAvailableIngredients()[(uint)recipeIngredients[i].mItemID];
						}
						missingIngredientCount = ingredientCountNeeded - availableIngredientCount;
						
						if(missingIngredientCount > 0)
						{
							recipeGoodityCost += tempEntity.GetGoodiesRequired()*missingIngredientCount;
						}
					}
				}
			}
			
			// All goodies are converted together. For example, 22 goodies from a sub-recipe plus 8
			// from 4 missing plain ingredients at 2 goodies each gives 30 goodies, converted once
			// and added to the time costs.
			bypassTotalCost += (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)recipeGoodityCost);
			
			return bypassTotalCost;
		}
		
		/// <summary>
		/// Callback-shaped wrapper for CloseDialog. The argument is ignored.
		/// </summary>
		public void CloseThisDialog(System.Object inObject)
		{
			CloseDialog();
		}
		
		public void CloseDialog()
		{
			// The tutorial gets the first chance to take the close tap (button id 5140). If it
			// takes it, the dialog stays open and nothing is saved.
			bool handledByTutorial = SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneHandleButtonTappedCallback(5140);
			if (!handledByTutorial)
			{
				// State is saved before timed selectors are cancelled and the slots are hidden.
				// The cancellation drops every delayed call registered against this scene,
				// including pending cover-flow image loads.
				SaveCurrentState();
				
				Neuron.CTimeManager.Instance().RemoveAllSelectorsForObject(this);
				ShowSlots(false);
				ShowSubBgAnimation(-1);
				dialogScene.CloseDialog();
			}
		}
		
		/// <summary>
		/// Has two roles depending on the selected slot. On an unlocked slot it pays cash to finish
		/// the current cook at once. On a locked slot, or when the slot has no cook info, it pays
		/// the slot's unlock price. In either case, a lack of cash opens the cash store instead.
		/// </summary>
		public void CookSpeedupButtonTapped()
		{
			SCCookingStationObject cookingStationObject = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
			List<SCSlotCookInfo> slotCookInfos = cookingStationObject.GetSlotCookInfos();
			SCUtilityItem cookingStationEntity = (SCUtilityItem)cookingStationObject.GetGameEntityRef();
			List<SCSlotInfo> slotInfos = cookingStationEntity.GetSlotInfos();
			
			SCSlotCookInfo slotCookInfo = slotCookInfos[mSelectedSlotIndex];
			
			if(slotCookInfo != null && slotCookInfo.mIsUnlocked)
			{
				double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
				
				// Remaining seconds are the total cook time minus the time elapsed since the
				// start. For example, a 600-second cook started 250 seconds ago has 350 left,
				// which is priced as recipe-cook time.
				int totalTimeRemaining = (int)(slotCookInfo.mTotalCookTime - (currentTime - slotCookInfo.mCookStartTime));
				
				if(totalTimeRemaining > 0)
				{
					int totalCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)totalTimeRemaining, SCTimeLinearType.eSCPurposeRecipeCook);
					
					if(SCUtilities.IsSpeedUpFree())
					{
						totalCash = 0;
					}
					
					// With a free speed-up the price is 0, so this check always passes.
					if(SCUserDetailsManager.Instance.GetCashCount() >= totalCash)
					{
						SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
						SCEventManager.Instance.SendRecipeCookedEvent(cookingStationEntity.GetEntityName(), recipeEntity.GetEntityName(), false, true, (int)cookingStationObject.GetSlotCookInfos()[mSelectedSlotIndex].mSelectedCountToCook );
						
						SCEventManager.Instance.SendInstantOptionUsedEvent(2, recipeEntity.GetEntityName(), totalCash);
						SCUserDetailsManager.Instance.SpendCash(totalCash, true);
						SCEventManager.Instance.SendCashSinksByLevelEvent(15, totalCash);
						SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
						
						// After the speed-up, a tiny Update step advances the station at once, so
						// UpdateScene sees the finished cook. The speed-up control (tag 5401 under
						// 4144 in 4140) is then disabled to block a second purchase.
						cookingStationObject.SpeedupCookForSlot(mSelectedSlotIndex);
						cookingStationObject.Update(0.01f);
						
						UpdateScene(null);
						
						slotCookInfo.mCookStateNeedsUIUpdate = true;
						Neuron.CRenderElement popupParent = renderElement.ChildWithTag(4140);
						Neuron.CRenderElement slotInfoElement = popupParent.ChildWithTag(4144);
						if(slotInfoElement != null)
						{
							Neuron.CControlElement speedUpControl = slotInfoElement.ChildWithTag<Neuron.CControlElement>(5401, true);
							if(speedUpControl != null)
							{
								speedUpControl.SetIsActive(false);
							}
						}
						return;
					}
					else
					{
						SCAudioManager.SC_PLAY_SFX("tap");
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
						return;
					}
				}
				else
				{
					// The cook has already run out of time, so nothing is charged. The slot is
					// only flagged for a UI refresh.
					slotCookInfo.mCookStateNeedsUIUpdate = true;
				}
			}
			else
			{
				// The slot index is checked against the appliance's slot list before its unlock
				// price is read. The upgrade event reports the slot number counting from 1.
				if(slotInfos.Count > mSelectedSlotIndex)
				{
					if(SCUserDetailsManager.Instance.GetCashCount() >= slotInfos[mSelectedSlotIndex].mUnlockCash)
					{						
						SCEventManager.Instance.SendInstantOptionUsedEvent(6, "Slot_Unlock", (int)slotInfos[mSelectedSlotIndex].mUnlockCash);
						SCEventManager.Instance.SendApplianceSlotUpgradeEvent(cookingStationEntity.GetEntityName(), mSelectedSlotIndex+1);
					
						SCUserDetailsManager.Instance.SpendCash((int)slotInfos[mSelectedSlotIndex].mUnlockCash, true);
						SCEventManager.Instance.SendCashSinksByLevelEvent(5, (int)slotInfos[mSelectedSlotIndex].mUnlockCash);
						SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
						// The cook info is updated only when it exists. mIsJustUnlockedNow is
						// cleared and a UI refresh is requested, and then the slot-selection UI is
						// rebuilt.
						if(slotCookInfo != null)
						{
							slotCookInfo.mIsUnlocked = true;
							slotCookInfo.mIsJustUnlockedNow = false;
							slotCookInfo.mCookStateNeedsUIUpdate = true;
						}
						
						UpdateUIForSlotSelection(0, 0, false);
					}
					else
					{
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
					}
				}
			}
		}
		
		/// <summary>
		/// Collects the finished recipe from the selected slot of the selected appliance, but only
		/// when the tutorial handler allows collecting through this button.
		/// </summary>
		public void CollectRecipeButtonTapped()
		{
			if(SCTutorialManager.Instance().GetTutorialHandler().CanCollectRecipeViaButton())
			{
				SCCookingStationObject cookingStationObject = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
				SCSlotCookInfo currentSlotInfo = cookingStationObject.GetSlotCookInfos()[mSelectedSlotIndex];
				cookingStationObject.CollectRecipeWithSlotInfo(currentSlotInfo);
			}
		}
	}
}
