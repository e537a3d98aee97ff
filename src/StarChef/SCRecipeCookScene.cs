/*
 * Rebuilds the appliance slot panel of the recipe cook scene for one slot, based on the cook state
 * passed in. It first loads the shared top and popup-bubble schemas, detaches the cover flow, and
 * hides the help and energy elements. It then loads one of three state layouts: an empty slot with
 * a recipe picker, a cooking slot with recipe art, animations, booster and help-request controls,
 * or a locked slot with unlock level and cost. It reads scene state set elsewhere:
 * mSelectedApplianceObjectID, mSelectedSlotIndex, mSelectedRecipeIndex, mRecipeMenuItems,
 * mCoverFlowElement and IsLiteUI. The lite branch near the top fills cookingImagePathArr, and the
 * lite paths in each state branch read it, so that step has to run first.
 */
using System.Collections.Generic;

using UnityEngine;
using Neuron;

namespace StarChef
{
	public partial class SCRecipeCookScene : MonoBehaviour, CCoverFlowDelegate, CListElementDelegate
	{
		/// <summary>
		/// Every visible part of the slot panel is rebuilt from schema on each call. Calling it
		/// again for the same state reloads the layout rather than patching it, apart from the
		/// animation layer and booster animations, which are reused when they already exist.
		/// </summary>
		public void FillApplianceSlotRecipeInfo(RecipeCookStates inCookState)
		{
			CRenderElement applianceSceneRenderEle = renderElement.ChildWithTag(4140);

			if(applianceSceneRenderEle != null)
			{
				// The cover flow is detached and hidden before any schema loads. Only the
				// unselected, non-lite path re-attaches it, under the recipe selector, so in every
				// other state or layout it stays hidden.
				if(mCoverFlowElement != null)
				{
					mCoverFlowElement.renderElement.RemoveFromParent();
					mCoverFlowElement.renderElement.SetParentElement(null);
					mCoverFlowElement.renderElement.SetIsVisible(false);
				}
				// Adding navigation part
				SCSchemaManager.Instance.LoadSceneSchemaForElement(applianceSceneRenderEle, dialogScene.mParentScene, mUIScenePath + "appliance_scene_top");
				// After each schema load, the children get the dialog scene's touch begin and end
				// handlers, and the container is cleared to a transparent colour. The same load,
				// UpdateChildList, ClearGraphics, SetColor(clear) sequence repeats for each schema
				// loaded below.
				applianceSceneRenderEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				applianceSceneRenderEle.ClearGraphics();
				applianceSceneRenderEle.SetColor(SCDefaults.SC_CLEAR_COLOR);

				CRenderElement recipeCookStateEle = applianceSceneRenderEle.ChildWithTag(4144);

				// Loading popups
				CRenderElement popUpsElement = applianceSceneRenderEle.ChildWithTag(6075);
				SCSchemaManager.Instance.LoadSceneSchemaForElement(popUpsElement, dialogScene.mParentScene, mUIScenePath + "appliance_pop_bubble");
				popUpsElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				popUpsElement.ClearGraphics();
				popUpsElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				// The popup bubble is loaded but left hidden. It sits in the scene's own sorting
				// layer at order 3, and its two texts get their style configs here, so code that
				// later shows it only needs to toggle visibility.
				popUpsElement.SetIsVisible(false);
				popUpsElement.UpdateSortingLayer(renderElement.SortingLayer, true);
				popUpsElement.UpdateSortingOrder(3, true);

				CTextImageElement textElement = popUpsElement.ChildWithTag<CTextImageElement>(8075, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "rec_scene_ingre_find");

				CTextImageElement textElement2 = popUpsElement.ChildWithTag<CTextImageElement>(11247, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement2, "rec_scene_ingre_name");
				
				// In the full layout, the shop button and the arrow both trigger
				// AddAllRequiredIngredientsOfSelectedRecipeToKart on touch end. Both are then
				// hidden, and the shop button is also deactivated, so neither is usable straight
				// after this call.
				if(!SCRecipeCookScene.IsLiteUI)
				{
					CRenderElement eleNextArrow = applianceSceneRenderEle.ChildWithTag(4623);

					if(eleNextArrow == null)
					{
						// Note: In iPhone layout Nav Btn2 is missing, so using the btn1
						eleNextArrow = applianceSceneRenderEle.ChildWithTag(10347);
					}

					CControlElement shopBtn = applianceSceneRenderEle.ChildWithTag<CControlElement>(5623, true);

					shopBtn.AddTarget(AddAllRequiredIngredientsOfSelectedRecipeToKart, CTouchEventType.CTouchEnd);

					// The arrow only gets the cart target on non-iPad devices. That arrow may be
					// the fallback element tagged 10347 found just above.
					if(!SCUtilities.IsDeviceIPad())
					{
						eleNextArrow.gameObject.GetComponent<CControlElement>().AddTarget(AddAllRequiredIngredientsOfSelectedRecipeToKart, CTouchEventType.CTouchEnd);
					}
					
					eleNextArrow.SetIsVisible(false);
					shopBtn.renderElement.SetIsVisible(false);
					shopBtn.SetIsActive(false);
				}

				// The help button and the energy-left text are hidden for every state. Only the
				// cooking branch can show them again, once its help-request and daily-limit checks
				// pass.
				CRenderElement helpEnergyEle = renderElement.ChildWithTag(9495);//player help request button

				if(helpEnergyEle != null)
				{
					helpEnergyEle.SetIsVisible(false);
				}

				CTextImageElement energyLeftTextEle = renderElement.ChildWithTag<CTextImageElement>(11929, false);

				if(energyLeftTextEle != null)
				{
					energyLeftTextEle.renderElement.SetIsVisible(false);
				}

				// These elements and the image list are only filled when IsLiteUI is set. In the
				// full layout they stay null or empty, and only the lite paths further down use
				// them.
				CRenderElement eleGreen = null;
				CRenderElement eleBGType1 = null;
				CRenderElement eleBGType2 = null;

				CTextImageElement eleInstantTime = null;
				CTextImageElement eleCookTime = null;

				CRenderElement eleAppCookTime = null;
				CRenderElement eleAppTimeDash = null;

				List<string> cookingImagePathArr = new List<string>();

				if(IsLiteUI == true)
				{
					eleGreen = applianceSceneRenderEle.ChildWithTag(5160);

					if(eleGreen != null)
					{
						eleGreen.SetIsVisible(false);
					}

					eleBGType1 = applianceSceneRenderEle.ChildWithTag(5162);
					eleBGType1.SetIsVisible(false);

					eleBGType2 = applianceSceneRenderEle.ChildWithTag(5161);
					eleBGType2.SetIsVisible(false);

					eleInstantTime = applianceSceneRenderEle.ChildWithTag<CTextImageElement>(6151, true);
					eleInstantTime.renderElement.SetIsVisible(false);

					eleCookTime = applianceSceneRenderEle.ChildWithTag<CTextImageElement>(6163, true);
					eleCookTime.renderElement.SetIsVisible(false);

					eleAppCookTime = applianceSceneRenderEle.ChildWithTag(4456, false);
					eleAppCookTime.SetIsVisible(false);

					eleAppTimeDash = applianceSceneRenderEle.ChildWithTag(5151);
					eleAppTimeDash.SetIsVisible(false);

					//General applainces information
					SCCookingStationObject cookingStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
					SCUtilityItem cookinGameEntityItem = (SCUtilityItem)(cookingStation.GetGameEntityRef());
					bool shouldHideRecipeBase = cookinGameEntityItem.ShouldHideRecipeBase();
					bool isHotProd = cookinGameEntityItem.GetApplianceProdType() == "hot";

					if(shouldHideRecipeBase)
					{
						cookingImagePathArr = SCUtilities.GetStringArray(
							"assets/images/ui_graphics/recipe_scene/low_recipe_grill_n.png", 
							"assets/images/ui_graphics/recipe_scene/low_recipe_grill_p.png"
						);
					}
					else if(isHotProd == true)
					{
						cookingImagePathArr = SCUtilities.GetStringArray(
							"assets/images/ui_graphics/recipe_scene/low_recipe_boil_n.png", 
							"assets/images/ui_graphics/recipe_scene/low_recipe_boil_p.png"
						);
					}
					else
					{
						cookingImagePathArr = SCUtilities.GetStringArray(
							"assets/images/ui_graphics/recipe_scene/low_recipe_board_n.png", 
							"assets/images/ui_graphics/recipe_scene/low_recipe_board_p.png"
						);
					}
				}

				// Only the three states handled below load a state layout. Any other value leaves
				// just the top and popup parts, plus the final UpdateElement.
				if(inCookState == RecipeCookStates.eSCRecipeCookStateUnSelected)
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement(recipeCookStateEle, dialogScene.mParentScene, mUIScenePath + "appliance_recipe_empty");
					recipeCookStateEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
					recipeCookStateEle.ClearGraphics();
					recipeCookStateEle.SetColor(SCDefaults.SC_CLEAR_COLOR);

					CRenderElement recipeSelectorEle = recipeCookStateEle.ChildWithTag(4150);
					recipeSelectorEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
					recipeSelectorEle.ClearGraphics();

					if(!SCRecipeCookScene.IsLiteUI)
					{
						// The cover flow is only re-added when its render element still has a
						// parent game object. Otherwise the selector stays empty.
						if(mCoverFlowElement != null
						   && mCoverFlowElement.renderElement.mParGameObject != null)
						{
							recipeSelectorEle.AddChild(mCoverFlowElement.renderElement, false);
							mCoverFlowElement.renderElement.SetIsVisible(true);
							CRenderElement.UpdateElement(mCoverFlowElement.renderElement);
						}
					}
					else
					{
						// In the lite layout, the green marker, backgrounds, time texts and dash
						// hidden above are shown again, but only for the empty-slot state.
						if(eleGreen != null)
						{
							eleGreen.SetIsVisible(true);
						}

						eleBGType1.SetIsVisible(true);
						eleBGType2.SetIsVisible(true);

						eleInstantTime.renderElement.SetIsVisible(true);
						eleCookTime.renderElement.SetIsVisible(true);

						eleAppTimeDash.SetIsVisible(true);
						eleAppCookTime.SetIsVisible(true);
					}

					CTextImageElement textEle2 = recipeCookStateEle.ChildWithTag<CTextImageElement>(6150, true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(textEle2, "rec_scene_name");
					textEle2.renderElement.SetIsVisible(true);
					// The recipe name and cook time texts are styled and made visible but left
					// empty, because no recipe is chosen yet.
					textEle2.SetText(string.Empty);

					CTextImageElement textEle3 = recipeCookStateEle.ChildWithTag<CTextImageElement>(11311, true);
					if(textEle3 != null)
					{
						SCTextConfigManager.Instance().ApplyConfigToTextElement(textEle3, "rec_scene_cook_time");
						textEle3.renderElement.SetIsVisible(true);
						textEle3.SetText(string.Empty);
					}

					CRenderElement shopCartElement = applianceSceneRenderEle.ChildWithTag(4480);
					SCSchemaManager.Instance.LoadSceneSchemaForElement(shopCartElement, dialogScene.mParentScene, mUIScenePath + "cart_recipe_list");
					
					shopCartElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
					shopCartElement.ClearGraphics();
					shopCartElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					// The cart list uses this scene as its delegate, so its cells and selection
					// come from this class's CListElementDelegate methods. Auto load is switched
					// off, so contents only appear through the explicit ReloadData calls below.
					CListElement carList = shopCartElement.ChildWithTag<CListElement>(4601, true);
					carList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					carList.renderElement.ClearGraphics();
					carList.SetDelegate(this);
					carList.SetHorizontalPadding(-1);
					carList.SetAutoLoad(false);
					
					CSize carListSize = carList.renderElement.GetFrame().size;
					if(!SCRecipeCookScene.IsLiteUI)
					{
						carList.ReloadData(false, 600.0f, false, 0.1f);	
					}
					else
					{
						carList.SetAutoLoad(false);
						int recipeCount = mRecipeMenuItems.Count;
						CSize recipeCellSize = SCSchemaManager.Instance.GetSizeForSceneSchema(mUIScenePath + "recipe_cart");
						// The lite list centres short rows. For example, with 3 recipes, a
						// 100-wide cell, a 500-wide list and a padding of -1: total is 300, and
						// border = (int)(500 - 300 - (-1 × 2)) / 2 = 202 / 2 = 101. The division
						// is integer, so an odd remainder drops its half. When the cells fill or
						// overflow the list, no border is set.
						float totalCellSize = (recipeCellSize.width * recipeCount);
						if(totalCellSize < carListSize.width)
						{
							int padding = (int)carList.GetHorizontalPadding();
							int border = (int)(carListSize.width - totalCellSize - (padding * (recipeCount - 1)))/2;
							carList.SetHorizontalBorderPadding(border);
						}
						
						carList.ReloadData(false, 500.0f, false, 0.3f);
					}
					
					CRenderElement recipeCookStateAnimEle = recipeCookStateEle.ChildWithTag(9786);
					
					if(recipeCookStateAnimEle != null)
					{
						// The booster animation is only loaded when the element has none yet, so
						// repeat calls reuse it. It is shown and resumed only while the current
						// booster pack is an active cook-time booster, and paused otherwise.
						if(recipeCookStateAnimEle.Animations().Count == 0)					
						{
							recipeCookStateAnimEle.ClearGraphics();
							recipeCookStateAnimEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
							SCAnimationManager.Instance.LoadBoosterMagicAnimation(recipeCookStateAnimEle);
						}
						
						SCUserBoosterPackInfo boosterInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
						recipeCookStateAnimEle.SetIsVisible(boosterInfo.IsOfType((int)SCBoosterPackType.eSCBoosterPackTypeCookTime) && boosterInfo.IsActive());
						
						if(recipeCookStateAnimEle.IsVisible())
						{
							recipeCookStateAnimEle.ResumeAnimations();
						}
						else
						{
							recipeCookStateAnimEle.PauseAnimations();
						}
					}
					
					// Sections that is targeteed for the Lite version The very first cell should be selected and should expand the recipe
					mPreviousItemIndex = 0;
					
					if(SCRecipeCookScene.IsLiteUI)
					{
						// Lite layout selects the recipe stored for the current slot, then scrolls
						// the list toward the previous item.
						SelectedCoverFlowElementIndex(mSelectedRecipeIndex[mSelectedSlotIndex]);
						
						CPoint entryOrder = carList.GetItemOrder();
						
						int recipeCount	= mRecipeMenuItems.Count;
						int itemValue = mPreviousItemIndex;

						// For an index strictly between 0 and the item count, the pan is a
						// percentage of the span. For example, item 2 of 5 gives 2 / 4 × 100 = 50.
						// Index 0 instead slides by an eighth of the list width, such as 50 for a
						// 400-wide list.
						if(itemValue > 0 && itemValue < entryOrder.y)
						{
							carList.PanContentsBy((itemValue / ( (float) (entryOrder.y - 1)) ) * 100.0f, true);
						}
						else if(itemValue == 0)
						{
							carList.SlideBy((int)(carListSize.width / 8), 0);
						}
						
						CRenderElement eleRight = applianceSceneRenderEle.ChildWithTag(4153);
						// The element tagged 4153 shows the grill, boil or board images chosen
						// near the top.
						eleRight.SetGraphics(cookingImagePathArr);
					}
				}
				else if(inCookState == RecipeCookStates.eSCRecipeCookStateCooking)
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement(recipeCookStateEle, dialogScene.mParentScene, mUIScenePath + "appliance_recipe_cooking");
					recipeCookStateEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
					recipeCookStateEle.ClearGraphics();
					recipeCookStateEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
					CRenderElement recipeSelectorEle = recipeCookStateEle.ChildWithTag(4150);
					
					SCCookingStationObject cookingStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
					// The recipe shown is the one recorded in the slot cook info for
					// mSelectedSlotIndex, not the menu selection. The slot is indexed directly, so
					// it must exist in GetSlotCookInfos.
					SCGameEntity selectedRecipe = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, cookingStation.GetSlotCookInfos()[mSelectedSlotIndex].mSelectedRecipeID);
					
					recipeSelectorEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
					// Old children are removed before FillRecipeForElement, so switching slots
					// does not stack one recipe's art on another's.
					recipeSelectorEle.RemoveAllChilds(false);

					if(!SCRecipeCookScene.IsLiteUI)
					{
						// The last argument is true for non-iPad devices in the full layout, and
						// always true in the lite layout.
						SCGameObjectManager.Instance.FillRecipeForElement(recipeSelectorEle, (int)cookingStation.GetSlotCookInfos()[mSelectedSlotIndex].mSelectedRecipeID, cookingStation.GetSlotCookInfos()[mSelectedSlotIndex].mCookState, !SCUtilities.IsDeviceIPad());
					}
					else
					{
						SCGameObjectManager.Instance.FillRecipeForElement(recipeSelectorEle, (int)cookingStation.GetSlotCookInfos()[mSelectedSlotIndex].mSelectedRecipeID, cookingStation.GetSlotCookInfos()[mSelectedSlotIndex].mCookState, true);

						CTextImageElement textEle = recipeCookStateEle.ChildWithTag<CTextImageElement>(14100, true);
						SCTextConfigManager.Instance().ApplyConfigToTextElement(textEle, "rec_scene_slot_unit_count");
						
						SCSlotCookInfo cookInfo = cookingStation.GetSlotCookInfos()[mSelectedSlotIndex];
						textEle.SetText(CUtilities.CStringWithFormat("x%d", cookInfo.mSelectedCountToCook));
						
						CRenderElement renderCount = recipeCookStateEle.ChildWithTag(12100);
						// The count graphic index is the cook count minus one, clamped at zero. A
						// count of 3 picks graphic 2, and a count of 0 picks graphic 0 instead of
						// -1.
						int idx = (int)cookInfo.mSelectedCountToCook - 1;
						
						if(idx < 0)
						{
							idx = 0;
						}
						
						renderCount.SetIsVisible(true);						
						renderCount.SetCurrentGraphicsIndex(idx);
					}
					
					recipeSelectorEle.ClearGraphics();
					
					CRenderElement cookingEle = recipeCookStateEle.ChildWithTag(4171);
					cookingEle.SetIsVisible(false);
					
					SCUtilityItem cookinGameEntityItem = (SCUtilityItem)cookingStation.GetGameEntityRef();
					
					if(!SCRecipeCookScene.IsLiteUI)
					{
						CRenderElement eleBaseShadow = recipeSelectorEle.ChildWithTag(SCDefaults.SC_RECIPE_BASE_ELE_TAG);
						
						if(eleBaseShadow != null)
						{
							// The base shadow is hidden only when the appliance hides its recipe
							// base and the slot is not yet complete. Once cooking completes it
							// shows again, and appliances that never hide the base always show it.
							bool getIsVisible = !(cookinGameEntityItem.ShouldHideRecipeBase() && !(cookingStation.GetSlotCookInfos()[mSelectedSlotIndex].mCookState == SCCookStates.eSCCookStateComplete));
							eleBaseShadow.SetIsVisible(getIsVisible);
						}

						// Hot appliances that have not finished get their own base cook animation,
						// loaded fresh each call. AlwaysPlay is set on the returned helper so it
						// keeps running.
						if(cookinGameEntityItem.GetApplianceProdType() == "hot" && cookingStation.GetSlotCookInfos()[mSelectedSlotIndex].mCookState != SCCookStates.eSCCookStateComplete)
						{
							cookingEle.SetIsVisible(true);
							cookingEle.RemoveAllAnimations();
							cookingEle.RemoveAllChilds(false);
							
							string cookingEleAnim = cookinGameEntityItem.GetApplianceBaseCookAnim();
							string cookingEleAnimImgPath = cookinGameEntityItem.GetApplianceBaseCookAnimImagePath();
							
							CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(cookingEle, dialogScene.mParentScene, cookingEleAnim, string.Empty, cookingEleAnimImgPath, true);
							animHelper.AlwaysPlay = true;
						}
					}
					else
					{
						cookingEle.SetIsVisible(true);
						cookingEle.SetGraphics(cookingImagePathArr);
					}
					
					CRenderElement eleAnimLayer = recipeCookStateEle.ChildWithTag(4151);
					
					// The particle layer is created once and tagged 4151, so later calls find and
					// reuse it. Its frame is the selector frame narrowed to the middle two thirds
					// and moved by half its height. For example, origin (10, 20) with size 120×90
					// becomes x 30, width 80, y -25.
					if(eleAnimLayer == null)
					{
						eleAnimLayer = SCUnityAnimationController.Instance().GetClonedRenderElement();
						CRect shadowEleFrame = recipeSelectorEle.GetFrame();
						shadowEleFrame.origin.x += shadowEleFrame.size.width / 6;
						shadowEleFrame.size.width -= ((shadowEleFrame.size.width / 6) * 2);
						
						shadowEleFrame.origin.y -= (shadowEleFrame.size.height / 2);
						
						eleAnimLayer.SetFrame(shadowEleFrame);
						eleAnimLayer.SetColor(SCDefaults.SC_CLEAR_COLOR);
						
						eleAnimLayer.SetTag(4151);
						eleAnimLayer.Release();
						applianceSceneRenderEle.AddChild(eleAnimLayer, false);
					}
					else
					{
						eleAnimLayer.SetColor(SCDefaults.SC_CLEAR_COLOR);
						eleAnimLayer.ClearGraphics();
					}
					
					// This relies on the cook-state enum order, so every state at or after Started
					// gets particles. Cold appliances use the salad particles and hot ones use
					// smoke.
					if(cookingStation.GetSlotCookInfos()[mSelectedSlotIndex].mCookState >= SCCookStates.eSCCookStateStarted)
					{
						string cookingEleAnim = string.Empty;
						string cookingEleAnimImgPath = string.Empty;
						
						cookinGameEntityItem = (SCUtilityItem)cookingStation.GetGameEntityRef();

						eleAnimLayer.RemoveAllAnimations();
						
						if(cookinGameEntityItem.GetApplianceProdType() == "cold")
						{
							cookingEleAnim = "ui/salad_particle_anim";
							cookingEleAnimImgPath = "assets/images/particles";
						}
						else if(cookinGameEntityItem.GetApplianceProdType() == "hot")
						{
							cookingEleAnim = "ui/bowl_smoke_anim";
							cookingEleAnimImgPath = "assets/images/particles/smoke_sequence";
						}
						
						// An appliance type that is neither "cold" nor "hot" leaves the name
						// empty, so no particle animation is loaded.
						if(cookingEleAnim.Length > 0)
						{
							CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(eleAnimLayer, dialogScene.mParentScene, cookingEleAnim, string.Empty, cookingEleAnimImgPath, true);
							animHelper.AlwaysPlay = true;
						}
					}
					
					CTextImageElement textEle2 = recipeCookStateEle.ChildWithTag<CTextImageElement>(6150, true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(textEle2, "rec_scene_name");
					textEle2.renderElement.SetIsVisible(true);
					textEle2.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(selectedRecipe.GetEntityName()));
					
					CRenderElement eleCook = recipeCookStateEle.ChildWithTag(4459);
					eleCook.SetIsVisible(false);
					
					// The instant-cash schema is a fixed path, not under mUIScenePath. Both its
					// active and normal buttons start hidden, and the normal one is renamed so it
					// can be found by name.
					CRenderElement eleBoost = recipeCookStateEle.ChildWithTag(6030);//instant btn container
					
					SCSchemaManager.Instance.LoadSceneSchemaForElement(eleBoost, dialogScene.mParentScene, "main_ui/instant_cash");
					eleBoost.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
					eleBoost.ClearGraphics();
					eleBoost.SetColor(SCDefaults.SC_CLEAR_COLOR);					
					
					CRenderElement eleActiveBtn = eleBoost.ChildWithTag(4460);
					eleActiveBtn.SetIsVisible(false);
					
					CRenderElement eleNormalBtn = eleBoost.ChildWithTag(5401);
					eleNormalBtn.SetIsVisible(false);
					eleNormalBtn.SetName("Instant_Btn");//set normal btn

					CTextImageElement textEle3 = eleBoost.ChildWithTag<CTextImageElement>(6401, true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(textEle3, "rec_scene_speedup");
					textEle3.renderElement.SetIsVisible(true);
					
					textEle3.SetText("10");
					
					CTextImageElement textEle4 = eleBoost.ChildWithTag<CTextImageElement>(13149, true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(textEle4, "rec_scene_speedup");
					textEle4.renderElement.SetIsVisible(false);
					textEle4.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("BOOST_GOODIES_FREE"));
					
					CTextImageElement textEle5 = recipeCookStateEle.ChildWithTag<CTextImageElement>(6452, true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(textEle5, "rec_scene_cook_time");
					textEle5.renderElement.SetIsVisible(true);

					textEle5.SetText("10");
					
					CTextImageElement textEle6 = recipeCookStateEle.ChildWithTag<CTextImageElement>(6498, true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(textEle6, "rec_scene_collect");
					textEle6.renderElement.SetIsVisible(true);
					
					CRenderElement buyTextBkgEle = recipeCookStateEle.ChildWithTag(5498);
					buyTextBkgEle.SetIsVisible(false);

					SCUserBoosterPackInfo boosterInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
					
					CRenderElement pTempElement = recipeCookStateEle.ChildWithTag(9600);
					
					if(pTempElement != null)
					{
						if(pTempElement.Animations().Count == 0)					
						{
							pTempElement.ClearGraphics();
							pTempElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
							SCAnimationManager.Instance.LoadBoosterMagicAnimation(pTempElement);
						}
						
						pTempElement.SetIsVisible(boosterInfo.IsOfType((int)SCBoosterPackType.eSCBoosterPackTypeCookTime) && boosterInfo.IsActive());
						
						if(pTempElement.IsVisible())
						{
							pTempElement.ResumeAnimations();
						}
						else
						{
							pTempElement.PauseAnimations();
						}
					}
					
					CRenderElement helpAnimEle = recipeCookStateEle.ChildWithTag(9793);
					if(helpAnimEle != null)
					{
						helpAnimEle.SetIsVisible(boosterInfo.IsOfType((int)SCBoosterPackType.eSCBoosterPackTypeCookTime) && boosterInfo.IsActive());
					}

					// The cook element is already hidden, and its alpha follows the same active
					// cook-time booster rule as the booster and help animations: 0 while the
					// booster runs, 1 otherwise.
					eleCook.SetAlpha(boosterInfo.IsOfType((int)SCBoosterPackType.eSCBoosterPackTypeCookTime) && boosterInfo.IsActive() ? 0 : 1);
					
					// RecipeCookingCompleted receives true for any state at or past
					// CompleteWithoutReward, using the same enum ordering as the Started check.
					if(cookingStation.GetSlotCookInfos()[mSelectedSlotIndex].mCookState >= SCCookStates.eSCCookStateCompleteWithoutReward)
					{
						RecipeCookingCompleted(true);
					}
					else
					{
						RecipeCookingCompleted(false);
					}
					
					CRenderElement shopCartElement = applianceSceneRenderEle.ChildWithTag(4480);
					shopCartElement.SetIsVisible(false);
					
					// seek the help request for the particualr slot, and claim from it
					SCHelpRequest helpRequest = null;
					int index = 0;
					
					// Probes slots 0 to 3 of this appliance and keeps the first request found.
					// index records that slot. If none is found, helpRequest stays null and index
					// stays 0.
					for(int i=0;i<4; i++)
					{
						helpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor((uint)mSelectedApplianceObjectID, i, 0);
						
						if(helpRequest != null)
						{
							index = i;
							break;
						}
					}

					uint iPlayerLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					int unlockLevel = SCGameVariablesConfigManager.Instance().GetHelpRequestUnlockLevel();

					// The help panel needs all of the following: the help element exists, help
					// requests are enabled, and the player's level reaches the unlock level.
					if( // if ui is loaded and
					   helpEnergyEle != null && SCGameVariablesConfigManager.Instance().IsHelpRequestEnabled() 
					   // if current player has requirred level unlocked
					   && unlockLevel <= iPlayerLevel )
					{
						// With a request found on a different slot of this appliance, the panel is
						// not rebuilt for this slot.
						if( // if help request doesnt exist for the slot
						   helpRequest == null

						   // if help request exist, but it is for the cooking slot
						   || (helpRequest != null && index == mSelectedSlotIndex))
						{
							// Only while cooking is still below CompleteWithoutReward. A finished
							// slot keeps the help element hidden, as set near the top.
							if(cookingStation.GetSlotCookInfos()[mSelectedSlotIndex].mCookState < SCCookStates.eSCCookStateCompleteWithoutReward)
							{
								string helpRequestSceneFilePath = mUIScenePath + "request_help";

								if(SCRecipeCookScene.IsLiteUI)
								{
									 helpRequestSceneFilePath = mUIScenePath + "recipe_help";
								}

								// The help schema is laid out at its own default size, then scaled
								// to fit the element's original frame. For example, a 300×150
								// original with a 200×100 schema gives scale (1.5, 1.5) and a
								// frame size of 200×100.
								CSize defaultSize = SCSchemaManager.Instance.GetSizeForSceneSchema(helpRequestSceneFilePath);

								SCSchemaManager.Instance.LoadSceneSchemaForElement(helpEnergyEle, dialogScene.mParentScene, helpRequestSceneFilePath);// request help popup scene
								helpEnergyEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
								helpEnergyEle.ClearGraphics();
								helpEnergyEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
								helpEnergyEle.SetIsVisible(true);

								CRect helpRequestOriginalFrame = helpEnergyEle.GetOriginalFrame();
								helpEnergyEle.SetScaleValue(CGeometry.CPointMake(helpRequestOriginalFrame.size.width / defaultSize.width, helpRequestOriginalFrame.size.height / defaultSize.height));

								helpRequestOriginalFrame.size = defaultSize;
								helpEnergyEle.SetFrame(helpRequestOriginalFrame);

								int totalSentReqCount = SCHelpRequestManager.Instance.GetTotalReqSent();
								int maxReqPerDay = SCHelpRequestManager.Instance.GetMaxHelpRequestPerDay();

								CTextImageElement helpRequestCountText = helpEnergyEle.ChildWithTag<CTextImageElement>(11491, true);
								SCTextConfigManager.Instance().ApplyConfigToTextElement(helpRequestCountText, "request_help_count");
								helpRequestCountText.SetText(CUtilities.CStringWithFormat("(%d/%d)", totalSentReqCount, maxReqPerDay));

								bool isHelpRequestCreated = (helpRequest != null) ? (helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateRequested) : false;
								
								bool isHelpRequestShared = (helpRequest != null) ? (helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateShared) : false;
								
								bool isHelpRequestServed = (helpRequest != null) ? (helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed) : false;
								
								bool isFacebookAvailbale = SCGameStateManager.Instance.IsFacebookEnabled();

								CRenderElement eleReqHelpBtn = helpEnergyEle.ChildWithTag(9493);
								// Button visibility by state. With no request, only the request
								// button shows. A Requested request with IsFacebookEnabled shows
								// only the awaiting button. A Requested request without it shows
								// the request and share buttons. A Shared request shows the
								// request and share buttons.
								eleReqHelpBtn.SetIsVisible(isHelpRequestShared || !isHelpRequestCreated || !isFacebookAvailbale);

								helpRequestCountText.renderElement.SetIsVisible(true);

								CRenderElement eleReqHelpShareBtn = helpEnergyEle.ChildWithTag(9507);
								eleReqHelpShareBtn.SetIsVisible(isHelpRequestShared || (isHelpRequestCreated && !isFacebookAvailbale));
								
								CRenderElement eleAwaitingHelpRequestBtn = helpEnergyEle.ChildWithTag(9502);
								eleAwaitingHelpRequestBtn.SetIsVisible(isHelpRequestCreated && !isHelpRequestShared && isFacebookAvailbale);
								
								CControlElement eleRequestHelpSkipCT = helpEnergyEle.ChildWithTag<CControlElement>(10492, true);
								eleRequestHelpSkipCT.renderElement.ClearGraphics();
								eleRequestHelpSkipCT.renderElement.SetColor(SCDefaults.SC_WHITE_COLOR);
								List<string> skipCTImg = new List<string>();
								skipCTImg.Add("assets/images/ui_graphics/common/white_glow.png");
								eleRequestHelpSkipCT.renderElement.SetGraphics(skipCTImg);
								eleRequestHelpSkipCT.SetIsActive(false);
								
								CControlElement eleReqHelpSkipBtn = helpEnergyEle.ChildWithTag<CControlElement>(10521, true);
								
								// For a shared request, or a created one without
								// IsFacebookEnabled, that is not yet served, the request button
								// stays visible. The skip button is deactivated and the white-glow
								// skip control is activated in its place.
								if(helpRequest != null)
								{
									if(isHelpRequestShared || (isHelpRequestCreated && !isFacebookAvailbale))//showing help request text
									{
										if(!isHelpRequestServed)
										{
											eleReqHelpBtn.SetIsVisible(true);
											eleReqHelpSkipBtn.SetIsActive(false);
											eleRequestHelpSkipCT.SetIsActive(true);
										}
									}
								}
								
								SCSlotCookInfo cookInfo = cookingStation.GetSlotCookInfos()[mSelectedSlotIndex];
								int recipeCookCount = (int)(cookInfo.mSelectedCountToCook);

								// The ask-help tutorial is only checked when no request exists,
								// the sends still fit today's limit, and at least 600 seconds of
								// cooking remain. For example, total 1800, start 1000 and now 1500
								// leaves 1300.
								if(helpRequest == null && totalSentReqCount + recipeCookCount <= maxReqPerDay)
								{
									double currentTimeStamp = SCGameTimeManager.Instance().GetCurrentTime();
									int currentCookLeftTime = (int)cookInfo.mTotalCookTime - (int)(currentTimeStamp - cookInfo.mCookStartTime);
									
									if(currentCookLeftTime >= 600)
									{
										// Showing ask help tutorial
										SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndShowAskHelpTutorial();
									} 
								}

								// check whether the help requests per day exceeds. If exceeded, disable the help request button in native layer
								if(helpRequest == null)
								{
									// This applies the daily cap when the current count, or the
									// count plus this slot's cook count, would pass the maximum.
									// For example, 8 sent + 3 to cook > 10 triggers it, while 8 +
									// 2 does not. It then shows only the request button and count
									// text, and swaps the skip button for the skip control.
									if(totalSentReqCount >= maxReqPerDay || (totalSentReqCount + recipeCookCount > maxReqPerDay))
									{
										eleReqHelpBtn.SetIsVisible(true);
										eleReqHelpSkipBtn.SetIsActive(false);
										eleReqHelpShareBtn.SetIsVisible(false);
										eleAwaitingHelpRequestBtn.SetIsVisible(false);
										helpRequestCountText.renderElement.SetIsVisible(true);
										eleRequestHelpSkipCT.SetIsActive(true);
									}
								}
								
								if(SCHelpRequestManager.Instance.IsFBHelpRequestsAvailable() && !SCHelpRequestManager.Instance.IsAllFBHelpRequestsUnlocked())
								{
									// The alert shows how far the player is from the next tier.
									// For example, next tier (10 friends, 5 requests) with 7
									// friends and 3 allowed gives 3 more friends and 2 more
									// requests.
									int totalFriendCount = SCFriendInfoManager.Instance.GetFBFriendInfos().Count;
									int allowedHelpRequests = SCGameVariablesConfigManager.Instance().GetFBHelpRequestsPerDay(totalFriendCount);

									KeyValuePair<int, int> nextHelpRequestInfo = SCGameVariablesConfigManager.Instance().GetNextFBHelpRequestInfo(totalFriendCount);
									int remainingFriendCount = nextHelpRequestInfo.Key - totalFriendCount;
									int remainingReqCount = nextHelpRequestInfo.Value - allowedHelpRequests;

									// The energy-left text is looked up again because the variable
									// was last used to hide it. Here it is reused to show the
									// formatted alert.
									energyLeftTextEle = renderElement.ChildWithTag<CTextImageElement>(11929, false);

									if(energyLeftTextEle != null)
									{
										string helpRequestText = CLocalizationManager.Instance().GetLocalizedStringForKey("FB_RQST_ALRT");
										helpRequestText = CUtilities.CStringWithFormat(helpRequestText, remainingFriendCount, remainingReqCount);
										energyLeftTextEle.SetText(helpRequestText);

										energyLeftTextEle.renderElement.RemoveAllAnimations();
										energyLeftTextEle.renderElement.SetIsVisible(true);
										// Alpha is set to 0 first so the first Fade starts from
										// transparent. The second Fade call passes
										// AlertTextFadeOutAnimDidEnd as its callback.
										energyLeftTextEle.renderElement.SetAlpha(0);
										
										SCUtilities.Fade(energyLeftTextEle.renderElement, 0.4f, 0, 1);
										SCUtilities.Fade(energyLeftTextEle.renderElement, 0.8f, 6, 0, null, AlertTextFadeOutAnimDidEnd);
									}
								}
							}
						}
					}
				}
				else if(inCookState == RecipeCookStates.eSCRecipeCookStateLocked)
				{
					SCCookingStationObject cookingStation = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
					SCUtilityItem itemToCook = (SCUtilityItem)(cookingStation.GetGameEntityRef());
					
					// The locked layout reads slot unlock data from the appliance's utility item,
					// not from the slot cook infos used in the cooking branch.
					SCSchemaManager.Instance.LoadSceneSchemaForElement(recipeCookStateEle, dialogScene.mParentScene, mUIScenePath + "appliance_recipe_locked");
					recipeCookStateEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
					recipeCookStateEle.ClearGraphics();
					recipeCookStateEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
					
					CTextImageElement eleTopRightTextLayer = recipeCookStateEle.ChildWithTag<CTextImageElement>(6150, true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(eleTopRightTextLayer, "rec_scene_name");
					eleTopRightTextLayer.renderElement.SetIsVisible(true);

					CTextImageElement eleBotLeftTextLayer = null;

					if(SCRecipeCookScene.IsLiteUI)
					{
						eleBotLeftTextLayer = recipeCookStateEle.ChildWithTag<CTextImageElement>(6500, true);
						SCTextConfigManager.Instance().ApplyConfigToTextElement(eleBotLeftTextLayer, "rec_scene_name");
						eleBotLeftTextLayer.renderElement.SetIsVisible(false);
					}

					CRenderElement eleLockBag1 = recipeCookStateEle.ChildWithTag(4161);
					CRenderElement eleLockBag2 = recipeCookStateEle.ChildWithTag(4159);
					CRenderElement eleLockBag3 = recipeCookStateEle.ChildWithTag(5401);
					
					CTextImageElement eleSpeedUpText = recipeCookStateEle.ChildWithTag<CTextImageElement>(6401, true);
					SCTextConfigManager.Instance().ApplyConfigToTextElement(eleSpeedUpText, "rec_scene_speedup");
					
					CRenderElement renderItemCount = applianceSceneRenderEle.ChildWithTag(4480);
					// A slot index inside the item's slot list shows unlock level and cost. An
					// index past the end falls through to the not-available text with every lock
					// element hidden.
					if(itemToCook.GetSlotInfos().Count > mSelectedSlotIndex)
					{
						SCSlotInfo slotInfo = itemToCook.GetSlotInfos()[mSelectedSlotIndex];

						int slotUnlockLevel = (int)slotInfo.mUnlockLevel;
						int slotLevelOffset = 0;
						
						// For entity subtype 5, the displayed level is shifted by the constructed
						// level minus one. For example, unlock 12 with constructed level 3
						// displays 14. Other subtypes show the unlock level unchanged.
						if(cookingStation.GetGameEntityRef().GetEntitySubType() == 5u)
						{
						    slotLevelOffset = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;
						}
						
						int slotUnlockLevelToDisplay = slotUnlockLevel + slotLevelOffset;

						if(!SCRecipeCookScene.IsLiteUI)
						{
							string unlockTextStr = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
							eleTopRightTextLayer.SetText(CUtilities.CStringWithFormat(unlockTextStr, slotUnlockLevelToDisplay));
						}
						else
						{
							eleTopRightTextLayer.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT"));
							string unlockTextStr = CLocalizationManager.Instance().GetLocalizedStringForKey("LEVEL_NUMBER");
							// The lite layout splits the text: the top line holds the UNLOCKS_AT
							// string, and the bottom line holds the level, passed to the format as
							// a string. It also gets the slot artwork chosen near the top.
							eleBotLeftTextLayer.SetText(CUtilities.CStringWithFormat(unlockTextStr, slotUnlockLevelToDisplay.ToString()));
							eleBotLeftTextLayer.renderElement.SetIsVisible(true);

							CRenderElement eleBG = recipeCookStateEle.ChildWithTag(4160);
							eleBG.SetGraphics(cookingImagePathArr);
						}

						eleLockBag3.SetIsVisible(true);
						eleSpeedUpText.renderElement.SetIsVisible(true);
						// The speed-up text shows the slot's unlock cash, formatted as an integer.
						eleSpeedUpText.SetText(CUtilities.CStringWithFormat("%d", slotInfo.mUnlockCash));
						renderItemCount.SetIsVisible(false);
						
						//Making Request Help Invisible
						CTextImageElement energyLeftText = recipeCookStateEle.ChildWithTag<CTextImageElement>(55001, true);
						if(energyLeftText != null)
						{
							energyLeftText.renderElement.SetIsVisible(false);
						}	
						
						//Making request help background invisible
						CRenderElement fbBackgroundEle = recipeCookStateEle.ChildWithTag(53010);
						if(fbBackgroundEle != null)
						{
							fbBackgroundEle.SetIsVisible(false);
						}	
					}
					else
					{
						eleTopRightTextLayer.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SLT_NOT_AVAILABLE"));
						eleLockBag1.SetIsVisible(false);
						eleLockBag2.SetIsVisible(false);
						eleLockBag3.SetIsVisible(false);
						eleSpeedUpText.renderElement.SetIsVisible(false);
						renderItemCount.SetIsVisible(false);
					}
				}
				
				// The final update runs for every state, including ones that load no state layout,
				// so all the visibility and frame changes above are applied together.
				CRenderElement.UpdateElement(applianceSceneRenderEle);
			}
		}
	}
}
