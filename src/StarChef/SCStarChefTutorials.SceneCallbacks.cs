/*
 * Tutorial gating callbacks: scene and UI handlers call these methods when a button is tapped, a
 * scene is set up, an object is placed or an ingredient is bought. Each one reads the current step
 * from SCTutorialManager and then completes that step, shows another step, or returns a flag to
 * its caller. Most methods first check GetIsTutorialActive. While a tutorial runs they switch on
 * the step number or button tag; when none runs, some of them start a pending step based on
 * completed steps and the user level. The partial class holds shared state: tutNum53Counter,
 * tutNum54Counter and tutNum55Counter count repeated backyard taps, mIdleTapCount counts idle
 * taps, and mGardnerID identifies the gardener character. Top-bar highlights switched on in
 * TableSetSceneSetupCallback are switched off in ObjectPlacementDoneCallback.
 */
using System.Collections.Generic;
using StarChef;
using Neuron;
using UnityEngine;


namespace StarChef
{
	public partial class SCStarChefTutorials
	{
		/// <summary>
		/// Returns lStoreNeedsToShow, which starts false and is set true only in the listed cases.
		/// During a tutorial, the button tag picks a case and the current step number (49 to 60 for
		/// the backyard flow) decides the action. Outside a tutorial, only the Close button at user
		/// level 4 or below, with neither the gardener intro nor the milk blueprint step completed,
		/// yields true.
		/// </summary>
		public bool BackyardItemsStoreButtonTappedCallback(uint inButtonTag)
		{
			bool lStoreNeedsToShow = false;
			
			if (SCTutorialManager.Instance().GetIsTutorialActive() == true) 
			{
				// Read once so that every case below compares against the same step, even when a
				// case completes the step partway through.
				uint lTutStep = SCTutorialManager.Instance ().GetCurrentTutorialNumber();
				switch (inButtonTag) 
				{
				case (uint) SCButtonTags.eButtonTagBackyardStoreShowItems:
					// Step 51: the gardener is paused while nothing is seeded, and is resumed,
					// with the step completed, once exactly one free selected soil object exists.
					if (lTutStep == 51) 
					{
						int lNumSoilObjAvailable = SCBackYardManager.Instance.GetFreeSelectedSoilObjectCount ();
						// If nothing is seeded and exactly one soil object is free, both blocks
						// run in order, so the gardener ends unpaused and the step is completed.
						if(SCBackYardManager.Instance.GetSeededObjectCount() == 0)
						{
							// Direct casts: a missing object or a non-gardener current state makes
							// this throw rather than skip.
							SCCharacterObject lCharacter = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mGardnerID);
							SCGardenerState gardenerState = (SCGardenerState)lCharacter.GetStateMachine().GetCurrentState();
							gardenerState.SetIsGradnerPaused(true);
						}
						if (lNumSoilObjAvailable == 1) 
						{
							SCCharacterObject lCharacter = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mGardnerID);
							SCGardenerState gardenerState = (SCGardenerState)lCharacter.GetStateMachine().GetCurrentState();
							gardenerState.SetIsGradnerPaused(false);
							SCTutorialManager.Instance().TutorialStepCompleted();
						}
					}
					break;
				case (uint) SCButtonTags.eButtonTagBackyardStoreNext:
					if (lTutStep == 52)
					{
						// Step 52 only advances when exactly one object is seeded; any other count
						// leaves the step unchanged.
						if(SCBackYardManager.Instance.GetSeededObjectCount() == 1)
							SCTutorialManager.Instance().TutorialStepCompleted();
					}
					break;
				case (uint) SCButtonTags.eButtonTagBackyardStoreBuy:
					if (lTutStep == 53) 
					{
						// Step 53 first checks whether every planter's crop has reached its
						// harvest state before deciding to advance.
						List<SCGameObject> farmItems = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 1);
						// Starts true, so an empty planter list, or planters with no sub-object or
						// no entity, count as harvestable. After the first crop below its
						// threshold it turns false and later items are skipped.
						bool isCropsHarvestable = true;
						for(int k = 0; k < farmItems.Count; k++)
						{
							if(isCropsHarvestable)
							{
								if(farmItems[k].GetSubObjects().Count > 0)
								{
									SCGameObject lObject = SCGameObjectManager.Instance.GetGameObjectFromId(farmItems [k].GetSubObjects () [0]);
									if (lObject != null) 
									{
										SCGameEntity lEntity = lObject.GetGameEntityRef();
										if(lEntity != null)
										{
											int thresholdState = lEntity.GetHarvestState();
											
											// Only the first sub-object of each planter is
											// checked. Its object state, as an int, must be at
											// least the entity's GetHarvestState value to count as
											// ready.
											if ((int)lObject.GetObjectState() < thresholdState)
											{
												isCropsHarvestable = false;
											}
										}
									}
								}
							}
						}
						//						if an obj is final and in harvest state, don't run this.
						//						else if they keep tapping control, after 2nd tap, continue
						if(tutNum53Counter == 2 || isCropsHarvestable)
						{
							// Advances when all crops are ready or on the third not-ready tap:
							// starting at 0, two earlier taps raise tutNum53Counter to 2, and the
							// next tap ends here and resets it.
							SCTutorialManager.Instance().TutorialStepCompleted();
							tutNum53Counter = 0;
						}
						else
						{
							// Fetches the same list again with the same arguments as above.
							List<SCGameObject> farmItemsList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 1);
							List<SCGameObject> planterListByRow = new List<SCGameObject>();
							if(farmItemsList.Count > 0)
							{
								// Each pass appends the item with the smallest tile x among
								// positions iter through the end. Only a strictly lower x replaces
								// the current pick, so the earliest item wins ties. The list gets
								// exactly one entry per pass.
								int iter = 0;
								do{
									int  lowPoint = (int)farmItemsList[iter].GetTilePosition().x;
									int pos = iter;
									for(int k = (iter + 1) ; k < farmItemsList.Count ; k++)
									{
										if(lowPoint > farmItemsList[k].GetTilePosition().x)
										{
											lowPoint = (int)farmItemsList[k].GetTilePosition().x;
											pos = k;
										}
									}
									planterListByRow.Add(farmItemsList[pos]);
									iter++;
								} while(iter < farmItemsList.Count);
							}
							// Counted before the focus work, so the tap is counted even if no
							// planter qualifies below.
							tutNum53Counter++;
							
							// ActivateObject runs on each planter in order until the break below.
							// The first planter whose crop is below harvest state and not in the
							// collect-product design state gets the status UI and camera focus;
							// later planters are not touched.
							for(int j = 0; j < planterListByRow.Count; j++)
							{
								ActivateObject(planterListByRow[j].GetObjectID());
								if(planterListByRow[j].GetSubObjects().Count > 0)
								{
									SCGameObject lObject = SCGameObjectManager.Instance.GetGameObjectFromId(planterListByRow[j].GetSubObjects () [0]);
									if (lObject != null) 
									{
										SCGameEntity lEntity = lObject.GetGameEntityRef();
										if(lEntity != null)
										{
											int thresholdState = lEntity.GetHarvestState();
											
											if ((int)lObject.GetObjectState() < thresholdState && lObject.GetObjectDesignState() != SCGameObjectDesignStates.eSCGameObjectStateCollectProduct) 
											{
												// The status UI is keyed by the crop sub-object's
												// id, while the camera focus and follow use the
												// planter's id.
												SCUserInterfaceManager.Instance().ShowCropStatusUIWithID(planterListByRow[j].GetSubObjects () [0]);
												FocusCameraOnObject(planterListByRow[j].GetObjectID());
												SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(planterListByRow[j].GetObjectID());
												
												SCCropStatusScene _cropState = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCCropStatusScene>((uint) SCUITags.eUITagCropStatus, false);
												if(_cropState != null)
												{
													SCGameEntity ge = planterListByRow[j].GetGameEntityRef();
													CSize entitySize = ((SCTiledGameEntity)ge).GetDimension();
													// The panel is pushed by 10 units per tile of width
													// and 3 per tile of height. For example, a 2x3
													// planter moves the frame origin by (20, 9). The
													// cast to SCTiledGameEntity throws if the planter's
													// entity is of another type.
													CPoint tileOffsets = CGeometry.CPointMake((float)entitySize.width * 10f , (float)entitySize.height * 3f);
													CRect position = _cropState.renderElement.GetFrame();
													position.origin.x += tileOffsets.x;
													position.origin.y += tileOffsets.y;
													
													_cropState.renderElement.SetFrame(position, false);
												}
												// This break exits the for loop, not the switch, so
												// only one planter is focused per tap.
												break;
											}
										}
									}
								}
							}						
						}
					}
					break;
				case (uint) SCButtonTags.eButtonTagBackyardStorePlace:
					// Place is handled at both step 53 and step 54, since Buy may still leave step
					// 53 current.
					if(lTutStep == 54 || lTutStep == 53)
					{
						// Ends the hint once ingredient 4003 has at least 4 units available, at
						// most one object of entity 4003 exists, or this is the third tap
						// (tutNum54Counter reached 2). It hides the tutorial instead of completing
						// the step.
						int lNumIngredients = SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient(4003);
						int lNumObjActive = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(4003).Count;
						if(tutNum54Counter == 2 || lNumIngredients >= 4 || lNumObjActive <= 1)
						{
							SCTutorialManager.Instance().HideTutorial();
							SCUserInterfaceManager.Instance ().GetGameScene ().RemoveSoilPlotSwipeAnimation ();
							
							tutNum54Counter = 0;
						}
						else
							tutNum54Counter++;
					}
					else if(lTutStep == 49 || lTutStep == 52 || lTutStep == 51 || (lTutStep > 54 && lTutStep <= 60) )
					{
						// At these steps the flag is raised and the step is left untouched.
						lStoreNeedsToShow = true;
					}
					break;
				case (uint) SCButtonTags.eButtonTagBackyardStoreCancel:
					if((lTutStep == 54) || (lTutStep == 53))
					{
						// Same checks as Place, except the object count must fall to zero, and the
						// counter is tutNum55Counter.
						int lNumIngredients = SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient(4003);
						int lNumObjActive = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(4003).Count;
						if(tutNum55Counter == 2 || lNumIngredients >= 4 || lNumObjActive <= 0)
						{
							// At step 53 the completion call is made twice, so this path finishes
							// step 53 together with the step after it.
							SCTutorialManager.Instance().TutorialStepCompleted();
							if(lTutStep == 53)
								SCTutorialManager.Instance().TutorialStepCompleted();
							
							tutNum55Counter = 0;
						}
						else
							tutNum55Counter++;
					}
					else if(lTutStep > 54 && lTutStep <= 60)
						lStoreNeedsToShow = true;
					break;
				case (uint) SCButtonTags.eButtonTagBackyardStoreClose:
					// Three separate ranges: any step below 49, the eight steps starting at
					// eSCTutShowChefCircle, and steps 53 to 60 inclusive.
					if(lTutStep < 49 || (lTutStep >= (int)SCTutorialNumbers.eSCTutShowChefCircle && lTutStep <= ((int)SCTutorialNumbers.eSCTutShowChefCircle + 7)) || (lTutStep >= 53 && lTutStep <= 60))
						lStoreNeedsToShow = true;
					break;
				case (uint) SCButtonTags.eButtonTagGardnerIcon:
					// At the gardener intro step this leaves the flag false; every other step sets
					// it true.
					if(lTutStep == (int)SCTutorialNumbers.eSCPlantTutGardnerIntro)
					{
					}
					else
						lStoreNeedsToShow = true;
					
					break;
				default:
					break;
				}
			}
			else
			{
				int lUserLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				// Runs only when no tutorial is active. All four conditions must hold.
				if (inButtonTag == (uint)SCButtonTags.eButtonTagBackyardStoreClose && lUserLevel <= 4 && !SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutGardnerIntro) && !SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutShowMilkBlueprint))
					lStoreNeedsToShow = true;
				
			}
			
			return lStoreNeedsToShow;
		}

		
		/// <summary>
		/// Returns false only at step 53, the step in which the Buy handler above opens the crop
		/// status panel; at every other step it returns true.
		/// </summary>
		public bool CanHideCropStatusScene()
		{
			bool result = true;
			uint lTutStep = SCTutorialManager.Instance ().GetCurrentTutorialNumber();
			result = ( lTutStep != 53);
			return result;
		}
		
		
		/// <summary>
		/// At the table-set step, highlights the cook and backyard items of the top bar.
		/// ObjectPlacementDoneCallback clears the same two highlights by passing false.
		/// </summary>
		public void TableSetSceneSetupCallback(object inScene)
		{
			if (SCTutorialManager.Instance().GetIsTutorialActive() == true) 
			{
				uint lStepNum = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch (lStepNum) 
				{
				case (uint)SCTutorialNumbers.eSCTutTableSetScene:
					HighlightUIElement (SCUITags.eUITagSceneTopBar, SCUITags.eUITagSceneTopBarGui, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, (uint) SCUISubTags.eUISubTagSceneTopBarGuiCook, 0);
					HighlightUIElement (SCUITags.eUITagSceneTopBar, SCUITags.eUITagSceneTopBarGui, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, (uint) SCUISubTags.eUISubTagSceneTopBarGuiBackyard, 0);
					break;
				default:
					break;
				}
			}
		}
		
		
		/// <summary>
		/// Never sets result, so it always returns false. Outside a tutorial it starts the
		/// menu-stand step once level six is completed and that step is still open.
		/// </summary>
		public bool MenuSceneInitializedCallback()
		{
			bool result = false;
			if (SCTutorialManager.Instance().GetIsTutorialActive() == true) 
			{		
				
			}
			else
			{
				if(SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutComletedLevelSix) && SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutAccesMenuStand) == false)
				{
					SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eSCTutAccesMenuStand);
				}
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Uses the same condition as MenuSceneInitializedCallback, but returns true when it starts
		/// the menu-stand step, so the caller knows a tutorial is about to show.
		/// </summary>
		public bool WillShowMenuSceneTutorial()
		{
			bool result = false;
			if (SCTutorialManager.Instance().GetIsTutorialActive() == true) 
			{			
				
			}
			else
			{
				if(SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutComletedLevelSix) && SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutAccesMenuStand) == false)
				{
					result = true;
					SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eSCTutAccesMenuStand);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Config id 4 and all other configs check different steps. In either branch a pending step
		/// is only shown if its prerequisite is still open; otherwise it is marked completed so it
		/// is never shown later.
		/// </summary>
		public void ShowFrenchOnionSoupCookedTutorial()
		{
			if(SCGameConfigManager.Instance().GetConfigId() == 4)
			{
				if(SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutFryerLevelStartFirstRun) == false)
				{
					if(!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutTableCheckCustomers))
						SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eSCTutFryerLevelStartFirstRun);
					else 
						SCTutorialManager.Instance().AddToCompletedTutorialsList((uint)SCTutorialNumbers.eSCTutFryerLevelStartFirstRun);
				}
			}
			else
			{
				if(SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutVideoAdsMenuStandFirstRun) == false)
				{
					
					// If recipe 7019 is already in the cooked-once list, the video-ads step and
					// the pizza-oven start step are both recorded as done without being shown.
					var cookedOnceRecipes = SCGameStateManager.Instance.GetCookedOnceRecipes();
					if(cookedOnceRecipes.Contains(7019) == false)
					{
						SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eSCTutVideoAdsMenuStandFirstRun);
					}
					else
					{
						SCTutorialManager.Instance().AddToCompletedTutorialsList((uint)SCTutorialNumbers.eSCTutVideoAdsMenuStandFirstRun);
						SCTutorialManager.Instance().AddToCompletedTutorialsList((uint)SCTutorialNumbers.eSCTutPizzaOvenLevelStartFirstRun);
					}
				}
			}
		}
		
		/// <summary>
		/// With config id 4 it shows the BBQ first-run step if not yet done. Otherwise it follows
		/// the same fryer rule as the config-4 branch of ShowFrenchOnionSoupCookedTutorial.
		/// </summary>
		public void ShowBBQChickenCookedTutorial()
		{
			if(SCGameConfigManager.Instance().GetConfigId() == 4)
			{
				if(SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutTORMENEXTutorialBBQFirstRun) == false)
				{
					SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eSCTutTORMENEXTutorialBBQFirstRun);
				}
			}
			else
			{
				if(SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutFryerLevelStartFirstRun) == false)
				{
					if(!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutTableCheckCustomers))
						SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eSCTutFryerLevelStartFirstRun);
					else 
						SCTutorialManager.Instance().AddToCompletedTutorialsList((uint)SCTutorialNumbers.eSCTutFryerLevelStartFirstRun);
				}
			}
		}
		
		/// <summary>
		/// Only acts for config id 4; other configs do nothing here.
		/// </summary>
		public void ShowSaladStationPotatoSaladCookedTutorial()
		{
			if(SCGameConfigManager.Instance().GetConfigId() == 4)
			{
				if(SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutVideoAdsMenuStandFirstRun) == false)
				{
					SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eSCTutVideoAdsMenuStandFirstRun);
				}
			}
		}
		
		/// <summary>
		/// True only during the two menu-stand steps, the same pair that IsShowingMenuStandTut
		/// reports.
		/// </summary>
		public bool MenuSceneShouldHideCloseButton()
		{
			bool result = false;
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(lCurTutorial)
				{
				case (uint)SCTutorialNumbers.eSCTutAccesMenuStand:
				case (uint)SCTutorialNumbers.eSCTutAddToMenuStand:
					result = true;
					break;
				default:
					break;
				}
			}
			return result;
		}
		
		
		/// <summary>
		/// Never sets result, so it always returns false. During the two menu-stand steps, only the
		/// Add button completes the step.
		/// </summary>
		public bool HandleMenuButtonTappedCallback(uint inButtonTag)
		{
			bool result = false;
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(lCurTutorial)
				{
				case (uint)SCTutorialNumbers.eSCTutAccesMenuStand:
				case (uint)SCTutorialNumbers.eSCTutAddToMenuStand:
					if(inButtonTag == (uint)SCButtonTags.eButtonTagMenuStandBarAdd)
					{
						SCTutorialManager.Instance().TutorialStepCompleted();
					}
					break;
				default:
					break;
				}
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Completes only the menu-stand access step. The add step is completed in
		/// HandleMenuButtonTappedCallback.
		/// </summary>
		public void MenuStandTappedCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(lCurTutorial)
				{
				case (uint)SCTutorialNumbers.eSCTutAccesMenuStand:
					SCTutorialManager.Instance().TutorialStepCompleted();
					break;
				default:
					break;
				}
			}
		}
		
		
		public bool IsShowingMenuStandTut()
		{
			bool result = false;
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(lCurTutorial)
				{
				case (uint)SCTutorialNumbers.eSCTutAccesMenuStand:
				case (uint)SCTutorialNumbers.eSCTutAddToMenuStand:
					result = true;
					break;
				default:
					break;
				}
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Either of the two video-ad TV steps completes on a tap; any other step ignores it.
		/// </summary>
		public void VideoAdTVTappedCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(lCurTutorial)
				{
				case (uint)SCTutorialNumbers.eSCTutTapVideoAdsTVFirstRun:
				case (uint)SCTutorialNumbers.eSCTutTapVideoAdsTVLevelTwelve:
					SCTutorialManager.Instance().TutorialStepCompleted();
					break;
				default:
					break;
				}
			}
		}
		
		
		public void OfferWallTappedCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(lCurTutorial)
				{
				case (uint)SCTutorialNumbers.eSCTutTapOfferWallLevelTwelve:
					SCTutorialManager.Instance().TutorialStepCompleted();
					break;
				default:
					break;
				}
			}
		}
		
		
		public void LevelUpShowDialogCallback()
		{
			
		}
		
		
		/// <summary>
		/// Always returns false. During a tutorial it completes the five level-up steps. Outside
		/// one, the blueprint intro (from level 3) and the milk blueprint (from level 5) are
		/// checked on their own, so both may be requested in one call.
		/// </summary>
		public bool LevelUpCloseTappedCallback()
		{
			bool result = false;
			
			if (SCTutorialManager.Instance().GetIsTutorialActive() == true) 
			{
				uint lStepNum = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch ((int)lStepNum) 
				{
				case (int)SCTutorialNumbers.eSCTutLevelUpTwoMoreTables:
				case (int)SCTutorialNumbers.eSCTutLevelUpNextTableType:
				case (int)SCTutorialNumbers.eSCTutLevelUpLastTableType:
				case (int)SCTutorialNumbers.eSCTutLevelUpThreeTablesBBQ:
				case (int)SCTutorialNumbers.eSCTutLevelUpProgressLevel:
					SCTutorialManager.Instance().TutorialStepCompleted();
					break;
				default:
					break;
				}
			}
			else
			{
				
				if (!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutBlueprintIntro) &&  SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() >= 3)
				{
					SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eSCTutBlueprintIntro);
				}
				
				if (!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutShowMilkBlueprint) &&  SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() >= 5)
				{
					SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eSCTutShowMilkBlueprint);
				}
			}
			// Runs whether or not a tutorial is active. It compares the user level with the
			// eSCUnLockLevelFive value and grants one unit of ingredient 5014 only if none is
			// available, so repeated closes never stack it.
			uint lCompletedFirstBlueprint = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			switch (lCompletedFirstBlueprint) 
			{
			case (uint)SCUnLocks.eSCUnLockLevelFive:
				if(SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient(5014) == 0)
				{
					SCGameStateManager.Instance.AddAvailableIngredient(5014, 1);
				}
				break;
			default:
				break;
			}
			
			
			return result;
		}
		
		
		/// <summary>
		/// Returns result, which starts false, for the tapped button and current step. The cases
		/// below set it true, keep it false, or complete the step. Outside a tutorial only the
		/// Blueprint button at level 4 or below, before the gardener intro is completed, gives
		/// true.
		/// </summary>
		public bool UserInterfaceSceneButtonTappedCallback(uint inButtonTag)
		{
			bool result = false;
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurTutStep = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(inButtonTag)
				{
				case (uint)SCButtonTags.eButtonTagBackyard:
					{
						// Every step other than the backyard intro sets the flag; the intro step
						// is completed instead and returns false.
						if(lCurTutStep != (uint)SCTutorialNumbers.eSCTutBackyardIntro)
						{
							result = true;
						}
						else if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutBackyardIntro)
						{
							SCTutorialManager.Instance().TutorialStepCompleted();
						}
						
						break;
					}
				case (uint)SCButtonTags.eButtonTagStore:
				case (uint)SCButtonTags.eButtonTagFriends:
				case (uint)SCButtonTags.eButtonTagBlueprint:
				case (uint)SCButtonTags.eButtonTagShopBtn:
				case (uint)SCButtonTags.eButtonTagSceneOnDeck:
				case (uint)SCButtonTags.eButtonTagCountdownTimerForEntity:
					result = true;
					break;
				case (uint)SCButtonTags.eButtonTagPDADebge:
					// Compared by numeric order, so every step number below
					// eSCPlantTutGardnerIntro counts.
					if(lCurTutStep < (uint)SCTutorialNumbers.eSCPlantTutGardnerIntro)
						result = true;
					break;
				case (uint)SCButtonTags.eButtonTagBlueprintBtn:
					if(lCurTutStep < (uint)SCTutorialNumbers.eSCTutGardnerIntro)
						result = true;
					break;
				case (uint)SCButtonTags.eButtonTagPDA:
					{
						if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutStarChefIntro)
						{
							SCTutorialManager.Instance().TutorialStepCompleted();
						}
						break;
					}
				case (uint)SCButtonTags.eButtonTagCocktailMenuBtn:
				case (uint)SCButtonTags.eButtonTagCocktailBlenderIcon:
					{
						result = true;
						break;
					}
				case (uint)SCButtonTags.eButtonTagCocktailMenuClose:
					{
						// Only four named steps set the flag for the cocktail menu Close button.
						if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutBrineIntro || lCurTutStep == (uint)SCTutorialNumbers.eSCTutGinKingKongCompleted || lCurTutStep == (uint)SCTutorialNumbers.eSCTutSangiaSriracha || lCurTutStep == (uint)SCTutorialNumbers.eSCTutMixedGoldilocks)
							result = true;
						break;
					}
				case (uint)SCButtonTags.eButtonTagDrinkStationCancel:
					{
						if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutTableSetScene)
							result = true;
						break;
					}
				case (uint)SCButtonTags.eButtonTagCocktailBlenderButton:
					{
						// At these three steps the tap completes the step and returns false; any
						// other step returns true.
						if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutBarChainPrepareBanner ||
							lCurTutStep == (uint)SCTutorialNumbers.eSCTutTryToVisitSocialFriend ||
							lCurTutStep == (uint)SCTutorialNumbers.eSCTutReadyToPayEmployee)
						{
							SCTutorialManager.Instance().TutorialStepCompleted();
						}
						else
						{
							result = true;
						}
					}
					break;
				case (uint)SCButtonTags.eButtonTagSecondChefButton:
					// Checked in order: the three BBQ steps return true, the banana step
					// completes, and any earlier step number returns true. Later steps leave
					// false.
					if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutMixedMustShowBBQ || 
						lCurTutStep == (uint)SCTutorialNumbers.eSCTutTORMENEXTutorialTapCraftForBBQChickenInFriendScene ||
						lCurTutStep == (uint)SCTutorialNumbers.eSCTutMixedMustShowBBQ2)
					{
						result = true;
					}
					else if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutMixedBananaBoogieCompleted)
					{
						SCTutorialManager.Instance().TutorialStepCompleted();
					}
					else if(lCurTutStep < (uint)SCTutorialNumbers.eSCTutMixedBananaBoogieCompleted)
					{
						result = true;
					}
					break;
				case (uint)SCButtonTags.eButtonTagCocktailMenuItem:
					{
						if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutMixedMustShowBBQ ||
							lCurTutStep == (uint)SCTutorialNumbers.eSCTutTORMENEXTutorialTapCraftForBBQChickenInFriendScene ||
							lCurTutStep == (uint)SCTutorialNumbers.eSCTutMixedMustShowBBQ2)
						{
							result = true;
						}
					}
					break;
					
				case (uint)SCButtonTags.eButtonTagMenu:
				case (uint)SCButtonTags.eButtonTagDrinkStationAdd:
				case (uint)SCButtonTags.eButtonTagBlueprintIcon:
					{
						// The four paired step and button combinations keep false. The
						// DrinkStationAdd tap at eSCTutTryToIncreaseStarForLevelFour completes the
						// step, and any other combination returns true.
						if((lCurTutStep == (uint)SCTutorialNumbers.eSCTutTapSpecialOfDay && inButtonTag == (uint)SCButtonTags.eButtonTagDrinkStationAdd)
							|| (lCurTutStep == (uint)SCTutorialNumbers.eSCTutStarUpTwoGoToBlueprintBtn && inButtonTag == (uint)SCButtonTags.eButtonTagMenu)
							|| (lCurTutStep == (uint)SCTutorialNumbers.eSCTutStarUpTwoTotalGoalLevelFourteen && inButtonTag == (uint)SCButtonTags.eButtonTagBlueprintIcon)
							|| (lCurTutStep == (uint)SCTutorialNumbers.eSCTutStarUpTwoTotalGoalLevelFourteen && inButtonTag == (uint)SCButtonTags.eButtonTagDrinkStationAdd))
						{
							result = false;
						}
						else if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutTryToIncreaseStarForLevelFour && inButtonTag == (uint)SCButtonTags.eButtonTagDrinkStationAdd)
						{
							SCTutorialManager.Instance().TutorialStepCompleted();
						}
						else
						{
							result = true;
						}
					}
					break;
				case (uint)SCButtonTags.eButtonTagFreeTable:
				case (uint)SCButtonTags.eButtonTagShopContinue:
					{
						// Either Free Table or Shop Continue completes the free-table intro step.
						if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutShowFreeTableIntro)
						{
							SCTutorialManager.Instance().TutorialStepCompleted();
						}
					}
					break;
				case(uint)SCButtonTags.eButtonTagBlueprintClose:
					{
						// The flag is set only during these three blueprint steps.
						if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutStarUpGoToBlueprint
							|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutStarUpInBlueprintWaitForUserInteraction
							|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutBlueprintBoost)
						{
							result = true;
						}
					}
					break;
				case (uint)SCButtonTags.eButtonTagSpecialDecoration:
					// && binds tighter than ||, so these are three separate inclusive ranges. The
					// first covers four steps, eSCTutLoadingFriendsScene through that value plus
					// 3.
					if(lCurTutStep >= (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene + 3 ||
						lCurTutStep >= (uint)SCTutorialNumbers.eSCTutTapExperienceGains && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutExperienceGainsBonus ||
						lCurTutStep >= (uint)SCTutorialNumbers.eSCTutReadyToPayEmployee && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutVideoAdIsSent)
					{
						result = true;
					}
					else if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutDoTowelCutShowProgress
						|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutExpAwarded)
					{
						result = true;
					}
					break;
				case (uint)SCButtonTags.eButtonTagMenuStandBarItem:
					// Uses the same three ranges as the special decoration case, without the two
					// extra single steps.
					if(lCurTutStep >= (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene + 3 ||
						lCurTutStep >= (uint)SCTutorialNumbers.eSCTutTapExperienceGains && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutExperienceGainsBonus ||
						lCurTutStep >= (uint)SCTutorialNumbers.eSCTutReadyToPayEmployee && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutVideoAdIsSent)
					{
						result = true;
					}
					break;
				case (uint)SCButtonTags.eButtonTagFriendSceneClearTable:
					{
						if(lCurTutStep >= (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene + 3 ||
							lCurTutStep >= (uint)SCTutorialNumbers.eSCTutTapExperienceGains && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutExperienceGainsBonus ||
							lCurTutStep >= (uint)SCTutorialNumbers.eSCTutReadyToPayEmployee && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutVideoAdIsSent)
						{
							result = true;
						}
						else if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutDoTowelCutShowProgress
							|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutExpAwarded)
						{
							result = true;
						}
					}
					
					break;
				case (uint)SCButtonTags.eButtonTagBlueprintClaimRewards:
					{
						// This chain is shared with the collect-object case below, except that
						// this one also completes at eSCTutVideoAdIsSent. The middle group returns
						// false; any step not named returns true.
						if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene
							|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutCleanedTable
							|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutVisitAFriendInfo)
						{
							result = true;
						}
						else if (lCurTutStep == (uint)SCTutorialNumbers.eSCTutMasterProfile
							|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutVisitFriendToCollectTip
							|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutShowMilkBlueprint) 
						{
							result = false;
						}
						else if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutExperienceGainsBonus)
						{
							SCTutorialManager.Instance().TutorialStepCompleted();
						}
						else if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutVideoAdIsSent)
						{
							SCTutorialManager.Instance().TutorialStepCompleted();
						}
						else
						{
							result = true;
						}
					}
					break;
				case (uint)SCButtonTags.eButtonTagFriendSceneCollectObject:
					{
						// Same as the claim-rewards chain, but eSCTutVideoAdIsSent falls to the
						// final else and returns true.
						if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene
							|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutCleanedTable
							|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutVisitAFriendInfo)
						{
							result = true;
						}
						else if (lCurTutStep == (uint)SCTutorialNumbers.eSCTutMasterProfile
							|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutVisitFriendToCollectTip
							|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutShowMilkBlueprint) 
						{
							result = false;
						}
						else if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutExperienceGainsBonus)
						{
							SCTutorialManager.Instance().TutorialStepCompleted();
						}
						else
						{
							result = true;
						}
					}
					break;
				case (uint)SCButtonTags.eButtonTagFreeTableMarkerObtion:
					// In the payment range it returns true. Otherwise the result depends on
					// whether the collect-tip step is already completed: completed gives false,
					// open gives true.
					if(lCurTutStep >= (uint)SCTutorialNumbers.eSCTutReadyToPayEmployee && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutVideoAdIsSent)
					{
						result = true;
					}
					else if(SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutVisitFriendToCollectTip))
					{
						result = false;
					}
					else
					{
						result = true;
					}
					break;
				case (uint)SCButtonTags.eButtonTagFriendSceneAddCustomer:
					// Four named friend-scene steps, or the payment range, return true.
					if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutMasterProfile
						|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene
						|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutVisitAFriendInfo
						|| lCurTutStep == (uint)SCTutorialNumbers.eSCTutVisitFriendToCollectTip)
					{
						result = true;
					}
					else if(lCurTutStep >= (uint)SCTutorialNumbers.eSCTutReadyToPayEmployee && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutVideoAdIsSent)
					{
						result = true;
					}
					break;
				case (uint)SCButtonTags.eButtonTagBarCheckoutBtn:
					// Three ranges as above, with the last one now running from eSCTutDoTowelCut
					// to eSCTutDoTowelCutShowProgress. At the milk blueprint step the tap
					// completes the step and returns false.
					if(lCurTutStep >= (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene + 3 ||
						lCurTutStep >= (uint)SCTutorialNumbers.eSCTutTapExperienceGains && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutExperienceGainsBonus ||
						lCurTutStep >= (uint)SCTutorialNumbers.eSCTutDoTowelCut && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutDoTowelCutShowProgress)
					{
						result = true;
					}
					else if(lCurTutStep >= (uint)SCTutorialNumbers.eSCTutReadyToPayEmployee && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutVideoAdIsSent)
					{
						result = true;
					}
					else if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutShowMilkBlueprint)
					{
						result = false;
						SCTutorialManager.Instance().TutorialStepCompleted();
					}
					break;
				case (uint)SCButtonTags.eButtonTagDP:
					{
						// The payment range here covers only three steps, eSCTutReadyToPayEmployee
						// to that value plus 2. The towel-cut step completes instead.
						if(lCurTutStep >= (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene + 3 ||
							lCurTutStep >= (uint)SCTutorialNumbers.eSCTutTapExperienceGains && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutExperienceGainsBonus)
						{
							result = true;
						}
						else if(lCurTutStep >= (uint)SCTutorialNumbers.eSCTutReadyToPayEmployee &&
							lCurTutStep <= (uint)SCTutorialNumbers.eSCTutReadyToPayEmployee + 2)
						{
							result = true;
						}
						else if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutDoTowelCut)
						{
							SCTutorialManager.Instance().TutorialStepCompleted();
						}
					}
					
					break;
				case (uint)SCButtonTags.eButtonTagFriendCollectFriends:
					if(lCurTutStep >= (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene + 3 ||
						lCurTutStep >= (uint)SCTutorialNumbers.eSCTutTapExperienceGains && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutExperienceGainsBonus ||
						lCurTutStep >= (uint)SCTutorialNumbers.eSCTutDoTowelCut && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutDoTowelCutShowProgress)
					{
						result = true;
					}
					else if(lCurTutStep >= (uint)SCTutorialNumbers.eSCTutReadyToPayEmployee && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutVideoAdIsSent)
					{
						result = true;
					}
					break;
				case (uint)SCButtonTags.eButtonTagVideoAd:

					// Only the payment range, up to eSCTutVideoAdIsSent, sets the flag for this
					// button and for the total widget below.
					if(lCurTutStep >= (uint)SCTutorialNumbers.eSCTutReadyToPayEmployee && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutVideoAdIsSent)
					{
						result = true;
					}
					break;
				case (uint)SCButtonTags.eButtonTagMenuStandBarTotalWidget:
					{
						if(lCurTutStep >= (uint)SCTutorialNumbers.eSCTutReadyToPayEmployee && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutVideoAdIsSent)
						{
							result = true;
						}					
					}
					break;
				case (uint)SCButtonTags.eButtonTagMenuStandBarClose:
				case (uint)SCButtonTags.eButtonTagMenuStandBarReset:
					// The menu stand bar Close and Reset buttons only return true in the two
					// friend-scene ranges.
					if(lCurTutStep >= (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutLoadingFriendsScene + 3 ||
						lCurTutStep >= (uint)SCTutorialNumbers.eSCTutTapExperienceGains && lCurTutStep <= (uint)SCTutorialNumbers.eSCTutExperienceGainsBonus)
					{
						result = true;
					}
					break;
				case (uint)SCButtonTags.eButtonTagCamera:
				case (uint)SCButtonTags.eButtonTagCooldown:
					{
						// Either the camera button or the cooldown button completes the expired
						// special-of-day step.
						if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutSpecialOfDayTimeExpired)
						{
							SCTutorialManager.Instance().TutorialStepCompleted();
						}					
					}
					break;
				case (uint)SCButtonTags.eButtonTagMenuReview:
					{
						// This step completes on the tap. The five listed kitchen steps return
						// true, and any other step returns false.
						if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutStarUpThreeTryAddCommisForStar)
						{
							SCTutorialManager.Instance().TutorialStepCompleted();
						}
						else if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutTORMENEXPickUpChicken ||
							lCurTutStep == (uint)SCTutorialNumbers.eSCTutBackToPizza ||
							lCurTutStep == (uint)SCTutorialNumbers.eSCTutCounterIsEmpty ||
							lCurTutStep == (uint)SCTutorialNumbers.eSCTutTORMENEXCleanUpStoveTop ||
							lCurTutStep == (uint)SCTutorialNumbers.eSCTutTORMENEXRushTimer)
						{
							result = true;
						}
					}
					break;
				case (uint)SCButtonTags.eButtonTagBackyardTab:
					{
						if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutChefCircleSwipeDown)
						{
							result = true;
						}
					}
					break;
				case (uint)SCButtonTags.eButtonTagTORMENEXSpecialReward:
				case (uint)SCButtonTags.eButtonTagTORMENEXSpecialTaskOne:
				case (uint)SCButtonTags.eButtonTagTORMENEXSpecialTaskTwo:
				case (uint)SCButtonTags.eButtonTagTORMENEXSpecialTaskThree:
				case (uint)SCButtonTags.eButtonTagTORMENEXSpecialTaskFour:
					// All five special-task buttons return true only at these three
					// harvest-tutorial steps.
					if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutTORMENEXHarveTutTaskComplete ||
						lCurTutStep == (uint)SCTutorialNumbers.eSCTutTORMENEXHarveTutSpecialTaskDone ||
						lCurTutStep == (uint)SCTutorialNumbers.eSCTutTORMENEXHarveTutCompleted)
					{
						result = true;
					}
					break;
				case (uint)SCButtonTags.eButtonTagTORMENEXSpecialPosition:
					if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutTORMENEXHarveTutSpecialTaskDone)
					{
						SCTutorialManager.Instance().TutorialStepCompleted();
					}
					break;
				case (uint)SCButtonTags.eButtonTagTORMENEXNewTasksBanner:
					if(lCurTutStep == (uint)SCTutorialNumbers.eSCTutTORMENEXHarveTutNewTasksBanner)
					{
						SCTutorialManager.Instance().TutorialStepCompleted();
					}
					break;
				default:
					break;
				}				
			}
			else
			{
				// Outside a tutorial, the blueprint button is flagged only for low-level users who
				// have not completed the gardener intro.
				int lUserLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

				if (inButtonTag == (uint)SCButtonTags.eButtonTagBlueprintBtn && lUserLevel <= 4 && !SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutGardnerIntro))
					result = true;
			}
			
			return result;
		}
		/// <summary>
		/// While a tutorial runs, counts taps during the two empty-counter steps. Because of the
		/// equality check, the special-case dialog is shown only on the third tap, not on later
		/// ones. Outside a tutorial it starts the food-dropped step for users below level 5 who
		/// have completed the add-to-menu-stand step.
		/// </summary>
		public void CountOnObjectTap()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurStep = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(lCurStep)
				{
				case (uint)SCTutorialNumbers.eSCTutCounterIsEmpty:
				case (uint)SCTutorialNumbers.eSCTutgeneralPreparationWhenOrderLinesEmpty:
					// mIdleTapCount is not reset here, so it keeps growing across later taps at
					// these steps.
					mIdleTapCount++;
					if(mIdleTapCount == 3)
					{
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowTutorialDialogFor((uint)SCTutorialNumbers.eSCTutSpecialCaseIntro);
					}
					break;
				default:
					break;
				}
			}
			else 
			{
				if (!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutFoodDropped) && SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutAddToMenuStand) && SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() < 5)
				{
					SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eSCTutFoodDropped);
				}
			}

		}
		
		
		/// <summary>
		/// Acts only at the table-set step: it clears the two top-bar highlights, completes the
		/// step, toggles the store menu bar, and plays a ribbon-blast animation over the placed
		/// object when its id is non-zero.
		/// </summary>
		public void ObjectPlacementDoneCallback(uint inEntityID, uint inObjectID)
		{
			
			if (SCTutorialManager.Instance().GetIsTutorialActive() == true) 
			{
				uint lCurStep = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch (lCurStep) 
				{
				case (uint)SCTutorialNumbers.eSCTutTableSetScene:
					{
						HighlightUIElement (SCUITags.eUITagSceneTopBar, SCUITags.eUITagSceneTopBarGui, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, (uint) SCUISubTags.eUISubTagSceneTopBarGuiCook, 0);
						HighlightUIElement (SCUITags.eUITagSceneTopBar, SCUITags.eUITagSceneTopBarGui, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, (uint) SCUISubTags.eUISubTagSceneTopBarGuiBackyard, 0);
						SCTutorialManager.Instance().TutorialStepCompleted();
						SCUserInterfaceManager.Instance().GetUserInterfaceScene ().ShowHideStoreMenuBar ();
						if (inObjectID > 0) 
						{
							SCGameObject lObject = SCGameObjectManager.Instance.GetGameObjectFromId (inObjectID);
							if (lObject != null) 
							{
								SCAudioManager.SC_PLAY_SFX ("harp_flourish_01");
								CRenderElement lRendEle = lObject.GetRenderElementRef ();
								if (lRendEle != null) 
								{
									// A new element is created just to receive the animation. Its
									// frame is centred by offsetting the origin by half the
									// object's size; a 100x80 frame gives origin (50, 40) and size
									// 100x80.
									CRenderElement lAnimationReceiver = new GameObject ().AddComponent<CRenderElement> ();
									CRect lFrame = lRendEle.GetFrame ();
									lAnimationReceiver.SetFrame (CGeometry.CRectMake ((lFrame.size.width / 2), (lFrame.size.height / 2), lFrame.size.width, lFrame.size.height), false);
									lAnimationReceiver.SetIsVisible (true);
									lRendEle.AddChild (lAnimationReceiver);
									SCTileMapScene lTileMapScene = SCUserInterfaceManager.Instance ().GetGameScene ();
									// TableBlastAnimDidEnd is passed as the end callback, and
									// AlwaysPlay is set on the returned animator.
									CAnimatorHelper lAnimation = SCSchemaManager.Instance.LoadAnimationForElement (lAnimationReceiver, lTileMapScene.renderScene, "terrain/ribbon_blast_anim", string.Empty, string.Empty, false, 0, TableBlastAnimDidEnd);
									lAnimation.AlwaysPlay = true;
									// Releases this method's hold on the receiver right after it
									// is added as a child and handed to the animation loader; the
									// local is then cleared.
									lAnimationReceiver.Release ();
									lAnimationReceiver = null;
								}
							}
						}
					}
					break;
				default:
					break;
				}			
			}
		}
		
		
		/// <summary>
		/// Removes the element passed by the animation end callback from its parent. A null
		/// argument is skipped, and the direct cast throws if the object is of another type.
		/// </summary>
		public void TableBlastAnimDidEnd(object inObject)
		{
			
			CRenderElement lRend = (CRenderElement)inObject;
			if (lRend != null)
				lRend.RemoveFromParent();
		}
		
		
		/// <summary>
		/// Returns false during the three order-intro steps and the three level-up table steps; it
		/// returns true in every other case, including when no tutorial is active.
		/// </summary>
		public bool SpawnCustomersForFreeTable(uint inFreeTableID)
		{
			bool result = true;
			
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurStep = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(lCurStep)
				{
				case (uint)SCTutorialNumbers.eSCTutOrdersComingInIntro:
				case (uint)SCTutorialNumbers.eSCTutOrdersComingInPictoTutorial:
				case (uint)SCTutorialNumbers.eSCTutOrdersComingInTapTutorial:
				case (uint)SCTutorialNumbers.eSCTutLevelUpTwoMoreTables:
				case (uint)SCTutorialNumbers.eSCTutLevelUpNextTableType:
				case (uint)SCTutorialNumbers.eSCTutLevelUpLastTableType:
					result = false;
					break;
				default:
					break;
				}			
			}
			return result;
		}
		
		
		/// <summary>
		/// Reloads the same guide animation on the same receiver with itself as the end callback,
		/// so the paper tap animation repeats each time it ends. The direct cast throws if the
		/// argument is not a CAnimation.
		/// </summary>
		public void PaperAnimationDidEnd(object inObject)
		{
			CAnimation lAnimation = (CAnimation)inObject;
			CRenderElement lAnimationOwner = lAnimation.GetAnimationReceiver();
			
			CSegmentedAnimation lAnim = SCSchemaManager.Instance.LoadGuideAnimationForElement(lAnimationOwner, "guide/order_paper_tap_anim", false, PaperAnimationDidEnd);
			// Sets the anchor to half the owner's width and 0 on y after the reload.
			lAnimationOwner.SetAnchorPoint(CGeometry.CPointMake(lAnimationOwner.Frame.size.width/2, 0));
			if(lAnim != null)
			{
				// Tag 4 and delay 3 are only applied when the loader returned an animation.
				lAnim.SetTag(4);
				lAnim.SetDelay(3);
			}
		}
		
		
		/// <summary>
		/// During the buy-milk and mix-milk steps only entity 3 may be bought; other entities
		/// return false. Buying entity 3 completes the buy step but leaves the mix step open.
		/// </summary>
		public bool IngredientBought(int inEntityID)
		{
			bool result = true;;
			
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurStep = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch (lCurStep)
				{
				case (uint)SCTutorialNumbers.eSCTutBuyMilkIngredient:
					if(3 != inEntityID)
					{
						result = false;
					}
					else
					{
						SCTutorialManager.Instance().TutorialStepCompleted();
					}
					break;
				case (uint)SCTutorialNumbers.eSCTutMixBlueprintForMilk:
					if(3 != inEntityID)
					{
						result = false;		
					}
					break;
				default:
					break;
				}			
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Returns false while the tutorial step number is 6 or below, and true otherwise.
		/// </summary>
		public bool TerrainInfoCallback()
		{
			bool result = true;
			
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurStep = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				if(lCurStep <= 6)
					result = false;
			}
			
			return result;
		}
		
		/// <summary>
		/// Outside a tutorial, starts the commission star-up step for users whose level lies
		/// between the level-ten and level-eleven unlock values inclusive, if that step is still
		/// open.
		/// </summary>
		public void StarUpCloseTappedCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
			}
			else 
			{
				int lUserLevelNum = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				if((!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutStarUpThreeTryAddCommisForStar)) && (lUserLevelNum >= (int)SCUnLocks.eSCUnLockLevelTen && lUserLevelNum <= (int)SCUnLocks.eSCUnLockLevelEleven))
				{
					SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eSCTutStarUpThreeTryAddCommisForStar);
				}
			}
		}
		
		public void StarUpGoalDlgCloseTappedCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				// The fryer start step only completes. The chef-circle step also starts the
				// star-up step, but only in the user's own scene and only if that step is not yet
				// done.
				if(SCTutorialManager.Instance().GetCurrentTutorialNumber() == (uint)SCTutorialNumbers.eSCTutFryerLevelStartFirstRun)
				{
					SCTutorialManager.Instance().TutorialStepCompleted();
				}
				else if(SCTutorialManager.Instance().GetCurrentTutorialNumber() == (uint)SCTutorialNumbers.eSCTutFreeTableShowChefCircle)
				{
					SCTutorialManager.Instance().TutorialStepCompleted();
					if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf && !SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutStarUpTutorial))
					{
						SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eSCTutStarUpTutorial);
					}
				}
			}
			else 
			{
				int lUserLevelNum = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				// Outside a tutorial, uses the same level window as StarUpCloseTappedCallback, but
				// for the level-fourteen total-goal step.
				if((!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eSCTutStarUpTwoTotalGoalLevelFourteen)) && (lUserLevelNum >= (int)SCUnLocks.eSCUnLockLevelTen && lUserLevelNum <= (int)SCUnLocks.eSCUnLockLevelEleven))
				{
					SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eSCTutStarUpTwoTotalGoalLevelFourteen);
				}
			}
		}
		
		/// <summary>
		/// True once the commission star-up step is completed.
		/// </summary>
		private bool CanShowStarUpGoalDlgBgAnim()
		{
			return SCTutorialManager.Instance().IsTutorialStepCompleted((uint) SCTutorialNumbers.eSCTutStarUpThreeTryAddCommisForStar);
		}
		
		/// <summary>
		/// Opening the special object UI completes the special-of-day tap step.
		/// </summary>
		public void SpecialObjectUICallback(object inScene)
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurStep = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				if(lCurStep == (uint)SCTutorialNumbers.eSCTutTapSpecialOfDay)
				{
					SCTutorialManager.Instance().TutorialStepCompleted();
				}
			}
		}
		
		public void ApplianceTapInFriendSceneCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurStep = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				if(lCurStep == (uint)SCTutorialNumbers.eSCTutTORMENEXTutorialTapCraftForBBQChickenInFriendScene)
				{
					SCTutorialManager.Instance().TutorialStepCompleted();
				}
			}
		}

		/// <summary>
		/// Each of the three calendar scene callbacks completes only its matching calendar button
		/// step.
		/// </summary>
		public void DailyCalendarBriefSceneCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurStep = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				if(lCurStep == (uint)SCTutorialNumbers.eSCTutDailyCalendarButtonForStory)
				{
					SCTutorialManager.Instance().TutorialStepCompleted();
				}
			}
			
		}

		
		public void DailyCalendarDaySceneCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurStep = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				if(lCurStep == (uint)SCTutorialNumbers.eSCTutDailyCalendarButtonForGoal)
				{
					SCTutorialManager.Instance().TutorialStepCompleted();
				}
			}
		}

		
		public void DailyCalendarGoalSceneCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurStep = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				if(lCurStep == (uint)SCTutorialNumbers.eSCTutDailyCalendarButtonForClaim)
				{
					SCTutorialManager.Instance().TutorialStepCompleted();
				}
			}
		}
		
		public bool DailyCalendarSceneCanHandleTap()
		{
			bool result = true;// the result is whether to continue handling the tap
			
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurStep = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				// Taps are blocked only during the calendar intro step.
				if(lCurStep == (uint)SCTutorialNumbers.eSCTutDailyCalendarIntro)
				{
					result = false;
				}
			}
			
			
			return result;
		}
		
		/// <summary>
		/// Always returns false. During the two social steps it casts the scene to
		/// SCChefCircleScene, which throws for any other scene type, and triggers the
		/// collect-friends button action on it.
		/// </summary>
		public bool SocialSceneCallabck(object inScene)
		{
			bool result = false;
			
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurStep = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				if(lCurStep == (uint)SCTutorialNumbers.eSCTutTryToVisitSocialFriend ||
					lCurStep == (uint)SCTutorialNumbers.eSCTutVisitAFriendInfo
				  )
				{
					SCChefCircleScene lChefCircledScene = (SCChefCircleScene)inScene;
					lChefCircledScene.HandleButtonAction((int)SCButtonTags.eButtonTagFriendCollectFriends);
				}
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Returns false when it completes the master profile or collect-tip step, and at the milk
		/// blueprint and tip-sent steps. Any other active step returns true. The selected index is
		/// not read.
		/// </summary>
		public bool VisitingFriendAtIndexCallback(uint inSelectedIndex)
		{
			bool result = false;
			
			if(SCTutorialManager.Instance().GetIsTutorialActive() == true)
			{
				uint lCurStep = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				if(lCurStep == (uint)SCTutorialNumbers.eSCTutMasterProfile)
				{
					SCTutorialManager.Instance().TutorialStepCompleted();
				}
				else if(lCurStep == (uint)SCTutorialNumbers.eSCTutVisitFriendToCollectTip)
				{
					SCTutorialManager.Instance().TutorialStepCompleted();
				}
				else if(lCurStep != (uint)SCTutorialNumbers.eSCTutShowMilkBlueprint &&
					lCurStep != (uint)SCTutorialNumbers.eSCTutObjectSentOffOrCollectedTip)
				{
					result = true;
				}
			}
			
			return result;
		}
		
	}
}
