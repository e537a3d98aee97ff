/*
 * Maps a tutorial step number to the scene setup that step needs, using helpers from elsewhere in
 * this partial class: FocusCameraOnObject, HighlightObject, ActivateObject, RestoreActiveState and
 * HighlightUIElement. It also makes direct calls on the UI, object, restaurant and tutorial
 * managers. Several steps work on the stored object ids mTableID, mOrderWheelID and
 * mSoupStationID. Other steps look objects up by entity id or entity subtype, take the first
 * match, and skip the work when nothing matches. Some steps come in pairs: one hides a close
 * button and highlights content, and a later step (13 then 9210, 42 then 9211, 17 then 1700) lifts
 * that state again.
 */
using UnityEngine;
using System;
using Neuron;

namespace StarChef
{
	public partial class SCStarChefTutorials
	{
		/// <summary>
		/// Each call runs only the setup for the given step. Unknown numbers reach default and do
		/// nothing, so calling with a number that has no case is harmless.
		/// </summary>
		public void RunStarChefTutorial(uint inTutorialNum)
		{
			// Steps 1, 22, 40, 46, 92 and 9212 have cases but do no work, which is the same result
			// as the default branch.
			switch(inTutorialNum)
			{
			case 1:
			{
				break;
			}
			case 8:
			{
				// The table id is looked up with no null check, so mTableID must refer to an
				// existing object when step 8 runs.
				SCGameObject tableRef = SCGameObjectManager.Instance.GetGameObjectFromId(mTableID);
				// This only runs when the table has no points waiting. The table is forced to show
				// points, and its value is set to 2 plus the XP still needed for the current
				// level's goal. The uint minus int is evaluated as long before the cast, so a goal
				// of 100 with 90 current XP gives 100 - 90 + 2 = 12.
				if (!tableRef.PointsNeedToBeCollected()) {
					tableRef.SetShowPointsToBeCollected (true);
					uint levelNum = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber ();
					SCGameLevel currLevelData = SCGameLevelConfigManager.Instance ().GetDetailsOfLevel (levelNum);
					uint targetXP = currLevelData.GetGoalXP ();
					int currentXP = SCUserDetailsManager.Instance.GetXpCount ();
					tableRef.UpdateCoinsAndXpValueForTable(2, (uint)(targetXP - currentXP + 2));
				}

				// RestoreActiveState(false) runs before HighlightObject and ActivateObject, so the
				// activation of the table comes after it. Steps 15/44, 18, 23/27/283 and 53 use
				// the same order.
				FocusCameraOnObject(mTableID);
				RestoreActiveState(false);
				HighlightObject(mTableID, true);
				ActivateObject(mTableID);
			}
				break;
			case 12: // Star Chef Tutorial 1 - 2
			case 29: // Star Chef Tutorial 1 - 2 repeat
			case 41: // Star Chef Tutorial 1 - 2 repeat
			case 284: // Star Chef Tutorial 1 - 2 repeat
			{
				// Four step numbers share this setup. It focuses on and highlights the order wheel
				// but does not activate it.
				FocusCameraOnObject(mOrderWheelID);
				HighlightObject(mOrderWheelID, true);
			}
				break;
			case 287: // Star Chef Tutorial 1 - 2 repeat
			{
				// This is a single animated highlight with both trailing arguments set to zero.
				HighlightUIElement(5202, 5059, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 0, 0);
			}
				break;
			case 13: // Star Chef Tutorial 1 - 3
			{
				// Step 13 hides the order view's close button and highlights its orders. Step 9210
				// undoes both and then closes the view.
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOrderViewClose(false);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().HighlightOrderViewOrders(true);
			}
				break;
			case 9210: // Star Chef Tutorial 1 - 3
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOrderViewClose(true);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().HighlightOrderViewOrders(false);
				// The order view is only closed when it exists and is visible. Otherwise only the
				// close button and highlight state change.
				SCOrderViewScene ordersScene  = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCOrderViewScene>((int)UserInterfaceSceneTags.eOrderView, true);
				if (ordersScene != null && ordersScene.renderElement.IsVisible())
				{
					//If we have a save data user, we still need to show the tutorial
					CControlElement closeButton = ordersScene.renderElement.ChildWithTag<CControlElement>(5058, false);
					// The view is closed by feeding its own touch-end handler the child with tag
					// 5058, the same path a tap on that control would take.
					ordersScene.HandleTouchEndEvent(closeButton);
				}
			}
				break;
			case 40: // Star Chef Tutorial 1 - 4
			{
				break;
			}
			case 42: // Star Chef Tutorial 1 - 4 repeat
			{
				// Step 42 repeats step 13's setup, and step 9211 repeats step 9210's teardown, for
				// the repeat version of the order tutorial.
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOrderViewClose(false);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().HighlightOrderViewOrders(true);
			}
				break;
			case 9211: // Star Chef Tutorial 1 - 4 repeat
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOrderViewClose(true);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().HighlightOrderViewOrders(false);
				SCOrderViewScene oldOrdersScene  = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCOrderViewScene>((int)UserInterfaceSceneTags.eOrderView, true);
				if (oldOrdersScene != null && oldOrdersScene.renderElement.IsVisible())
				{
					//If we have a save data user, we still need to show the tutorial
					CControlElement closeButton = oldOrdersScene.renderElement.ChildWithTag<CControlElement>(5058, false);
					oldOrdersScene.HandleTouchEndEvent(closeButton);
				}
			}
				break;
			case 280: // Star Chef Tutorial 1 - 5
			{
				// Unlike step 8, the camera is not moved and no point values are touched.
				HighlightObject(mTableID, true);
				ActivateObject(mTableID);
			}
				break;
			case 286: // Star Chef Tutorial 4 - Do you want to go to the next level?
			{
				// A returned id of 0 is treated as no registered table with points, and then
				// nothing is focused or activated.
				uint reTutTableID = SCRestaurentManager.Instance.GetRegisteredRestaurantTableWithPoints();
				if(reTutTableID > 0)
				{
					FocusCameraOnObject(reTutTableID);
					HighlightObject(reTutTableID, true);
					ActivateObject(reTutTableID);
				}
			}
				break;
			case 15: //tut1 - 6
			case 44: // Star Chef Tutorial 1 - 6 repeat
			{
				// Steps 15 and 44 activate the soup station without moving the camera. Steps 23,
				// 27 and 283 do the same but also focus on it.
				RestoreActiveState(false);
				HighlightObject(mSoupStationID, true);
				ActivateObject(mSoupStationID);
			}
				break;

			case 16: // Star Chef Tutorial 1 - 7
			{
				// Each call adds a separate highlight on the same element pair. The three animated
				// highlights differ only in their last argument, and an arrow highlight is added
				// after them.
				HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 4172, 5172);
				HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 4172, 4172);
				HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 4172, 6171);
				HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, true, 4172, 0);
			}
				break;

			case 17: // Star Chef Tutorial 1 - 8
			{
				// Step 17 hides the recipe scene's close button and highlights its ingredients.
				// Step 1700 removes the ingredient highlight but leaves the close button hidden.
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowRecipeSceneClose(false);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().HighlightRecipeSceneIngredients(true);
			}
				break;

			case 1700: // Star Chef Tutorial 1 - 8
			{
				// The cooking scene is fetched before the UI changes below. Its dialog is only
				// configured when the scene exists and is visible.
				SCRecipeCookScene cookingScene  = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCRecipeCookScene>(15018, true);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowRecipeSceneClose(false);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().HighlightRecipeSceneIngredients(false);
				if (cookingScene != null && cookingScene.renderElement.IsVisible())
				{
					// The dialog scene's show and hide animation is configured before the button
					// action 5140 is triggered. This way anything that action shows grows from
					// scale 0.001 over 1.5 seconds, and hides over 1.0 second.
					cookingScene.dialogScene.SetAnimateShowHide(true);
					cookingScene.dialogScene.SetDialogShowStartScale(CGeometry.CPointMake(0.001f, 0.001f));
					cookingScene.dialogScene.SetShowAnimDuration(1.5f);
					cookingScene.dialogScene.SetHideAnimDuration(1.0f);
					cookingScene.HandleButtonAction(5140);
				}
			}
				break;

			case 18: // Star Chef Tutorial 1 - 9
			{
				// The first store object of subtype 1 is used. With no such object the whole step
				// does nothing.
				System.Collections.Generic.List<SCGameObject>  vanList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType (SCGameEntityTypes.eSCGameEntityTypeStore, 1);
				if (vanList.Count > 0)
				{
					SCGameObject vanObj = vanList [0];
					FocusCameraOnObject (vanObj.GetObjectID ());
					RestoreActiveState(false);
					HighlightObject(vanObj.GetObjectID (), true);
					ActivateObject(vanObj.GetObjectID ());
					Neuron.CRenderElement vanRenderRef = vanObj.GetRenderElementRef ();
					CRect vanFrame = vanRenderRef.GetFrame();
					CSize bartSz = CGeometry.CSizeMake(108, 194);

					//BART thing start
					CRenderElement bartElem = new GameObject().AddComponent<CRenderElement>();
					// The start point is placed relative to the van's own frame, at x = van width
					// / 2 + 129.6 and y = van height - 194. For a 400 by 300 van that is (329.6,
					// 106).
					CRect bartFrame = CGeometry.CRectMake(vanFrame.size.width / 2 + bartSz.width * 1.2f, vanFrame.size.height - bartSz.height * 1f, bartSz.width, bartSz.height);
	                bartElem.SetFrame(bartFrame, false);
					bartElem.SetZOrder(vanRenderRef.ZOrder + 20);
					bartElem.SetColor(SCDefaults.SC_CLEAR_COLOR);
					bartElem.SetTag(51011);
					
	                vanRenderRef.AddChild(bartElem);
					// The walk animation is loaded into the new element, and AlwaysPlay keeps it
					// playing while the element moves.
					CAnimatorHelper bartAnim = SCSchemaManager.Instance.LoadAnimationForElement(bartElem, SCUserInterfaceManager.Instance().GetGameScene().renderScene, "fortuneguy/m_bart_walk", String.Empty, "assets/images/character/male/bart");
					bartAnim.AlwaysPlay = true;

					// The destination keeps the same y and moves left to x = van width / 2 - 86.4.
					// The distance is therefore always 129.6 + 86.4 = 216, whatever the van size.
					CPoint bartPoint = CGeometry.CPointMake(vanFrame.size.width / 2 - bartSz.width * 0.8f, vanFrame.size.height - bartSz.height * 1f);
					float dist = CGeometry.CDistanceBetweenPoints(bartFrame.origin, bartPoint);
					// The duration is the 216-unit distance divided by the waiter walk speed, so
					// the character walks at the same speed as waiters.
					float duration = dist / SCDefaults.SC_WAITER_WALK_SPEED;
					var bartMoveAnim = new CMoveAnimation ();
					bartMoveAnim.Init (duration, bartPoint);
					bartMoveAnim.SetHandlerTarget (this);
					// When the move ends, BartMovedToDest is called on this object.
					bartMoveAnim.SetAnimationDidEndSelector(new AniamtionHandler (BartMovedToDest));
					bartElem.AddAnimation (bartMoveAnim);
					// Release is called on the move animation and the element only after they have
					// been handed to AddAnimation and AddChild.
					bartMoveAnim.Release ();
					bartElem.Release ();
				}
			}
				break;

			case 22: // Star Chef Tutorial 1 - 10
			{
				break;
			}

			case 23: // tut1 - 11
			case 27: // Star Chef Tutorial 1 - 12 repeat
			case 283: // Star Chef Tutorial 1 - 21 repeat
			{
				FocusCameraOnObject(mSoupStationID);
				RestoreActiveState(false);
				HighlightObject(mSoupStationID, true);
				ActivateObject(mSoupStationID);
			}
				break;

			case 24: // Star Chef Tutorial 1 - 12 
			{
				// The full cooking UI gets three animated highlights under element 4450. The lite
				// UI gets two under element 4140.
				if(!SCRecipeCookScene.IsLiteUI)
				{
					HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 5151, 0);
					HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 6151, 0);
					HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 9450, 0);
				}
				else
				{
					HighlightUIElement(15018, 4140, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 5151, 0);
					HighlightUIElement(15018, 4140, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 6151, 0);
				}
			}
				break;

			case 25: // Star Chef Tutorial 1 - 13
			{
				HighlightUIElement(15018, 4140, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 4144, 6030);
			}
				break;

			case 31: // Shows goal dialog first
			{
				// The goal highlight is shown only when the goal dialog with tag 17308 is found
				// and visible.
				SCStarUpGoalDialog goalDialog = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCStarUpGoalDialog>(17308, true);

				if(goalDialog != null && goalDialog.renderElement.IsVisible())
				{
					goalDialog.ShowGoalHighlight();
				}
			}
				break;

			case 45: // Star Chef Tutorial 1 - 13 repeat
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowRecipeSceneClose(false);
				// This changes the shared step details object held by the tutorial manager, so the
				// flag stays set on step 45 afterwards. Steps 90, 123 and 9202 do the same with no
				// null check, and only step 135 checks for null.
				SCTutorialStep recipeInfoTut = SCTutorialManager.Instance().GetDetailsOfTutorial(45);
				recipeInfoTut.mShouldAnimateOkButton = true;
			}
				break;

			case 46: // Star Chef Tutorial 1 - 13 repeat
			{
				break;
			}

			case 9212:
			{
				break;
			}

			case 53: // Star Chef Tutorial 1 - 20
			{
				RestoreActiveState(false);
				// The third argument false is passed to the subtype lookup here and in steps 54,
				// 65, 130/131 and 153, unlike the van lookup in step 18.
				System.Collections.Generic.List<SCGameObject>  farmList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType (SCGameEntityTypes.eSCGameEntityTypeFarmItems, 1, false);
				int farmListCount =  farmList.Count;
				if (farmListCount > 0)
				{
					bool showHelpBoard = false;
					// Every farm is activated, but the crop status board is shown for at most one
					// farm. showHelpBoard stops further checks after the first one qualifies.
					foreach(SCGameObject farmObj in farmList)
					{
						ActivateObject(farmObj.GetObjectID ());
						// Only the first sub-object of each farm is checked.
						if(!showHelpBoard && farmObj.GetSubObjects().Count > 0)
						{
							//show only for a single object. scanning the first available one.
							SCGameObject gameObj = SCGameObjectManager.Instance.GetGameObjectFromId(farmObj.GetSubObjects()[0]);
							if(gameObj != null)
							{
								SCGameEntity gameEntity =  gameObj.GetGameEntityRef();
								// That sub-object qualifies when its entity exists, its state is
								// numerically below the entity's harvest state, and it is not in
								// the collect-product design state. In other words, its crop is
								// still growing.
								if(gameEntity != null && (int)gameObj.GetObjectState() < gameEntity.GetHarvestState() && gameObj.GetObjectDesignState() != SCGameObjectDesignStates.eSCGameObjectStateCollectProduct)
								{
									SCUserInterfaceManager.Instance().ShowCropStatusUIWithID(farmObj.GetSubObjects()[0]);

									showHelpBoard = true;
								}
							}
						}
					}
					// The camera focuses on and follows the first farm, even when the crop board
					// was shown for a later one.
					FocusCameraOnObject (farmList[0].GetObjectID ());
					SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(farmList[0].GetObjectID());

					// The crop status board is moved from where it was opened by an offset based
					// on the first farm's size. The cast requires that farm's entity to be an
					// SCTiledGameEntity.
					SCCropStatusScene cropStatusScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCCropStatusScene>((int)UserInterfaceSceneTags.eCropStatusScene, false);
					if(cropStatusScene != null)
					{
						SCGameEntity gameEntity =  farmList[0].GetGameEntityRef();
						CSize gameEntityDim = ((SCTiledGameEntity)gameEntity).GetDimension();
						// The offset is 10 times the width and 3 times the height, so a 2 by 2
						// farm moves the board by (20, 6).
						CPoint diffFromCenter = CGeometry.CPointMake(gameEntityDim.width * 10f, gameEntityDim.height * 3f);
						CRect cropStatusRect = cropStatusScene.renderElement.GetFrame();
						cropStatusRect.origin.x+=diffFromCenter.x;
						cropStatusRect.origin.y+=diffFromCenter.y;		

						cropStatusScene.renderElement.SetFrame(cropStatusRect);
					}

				}
			}
				break;

			case 54: // Star Chef Tutorial 1 - 20 repeat
			{
				RestoreActiveState(false);
				// Step 54 repeats step 53's focus and activation without the crop status board or
				// the camera follow.
				System.Collections.Generic.List<SCGameObject>  farmList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType (SCGameEntityTypes.eSCGameEntityTypeFarmItems, 1, false);
				int farmListCount =  farmList.Count;
				if (farmListCount > 0)
				{
					FocusCameraOnObject (farmList[0].GetObjectID ());
					foreach(SCGameObject farmObj in farmList)
					{
						ActivateObject(farmObj.GetObjectID ());
					}
				}
			}
				break;

			case 61: // Star Chef Tutorial 1 - 21 
			{
				FocusCameraOnObject(mSoupStationID);
				HighlightObject(mSoupStationID, true);
			}
				break;

			case 65: // Instruction pointint to Attribute unlocked 
			{
				// The first special object of subtype 1 gets a guide bounce animation, the camera
				// focus and a highlight.
				System.Collections.Generic.List<SCGameObject>  objList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType (SCGameEntityTypes.eSCGameEntityTypeSpecial, 1, false);
				if(objList.Count > 0)
				{
					SCGameObject fanObj = objList[0];
					SCSchemaManager.Instance.LoadGuideAnimationForElement(fanObj.GetRenderElementRef(), "guide/attribute_tutorial_bounce");
					FocusCameraOnObject (fanObj.GetObjectID ());
					HighlightObject(fanObj.GetObjectID (), true); //helps identify which one to tap on
				}
			}
				break;

			case 1004: // Shows enter the restaurant name tutorial
			{
				// Step 1004 shows the restaurant name on the board. Step 1002 asks the user to
				// type the name.
				SCGameObjectManager.Instance.ShowRestaurentNameInBoard(true);
			}
				break;

			case 81: // Star Chef Tutorial 1 - 25
			{
				HighlightUIElement(0, 5649, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, true, 0, 0);
			}
				break;

			case 84: // Star Chef Tutorial 1 - 28
			{
				HighlightUIElement(15029, 9032, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, true, 1, 10043);
			}
				break;

			case 86: // Star Chef Tutorial 1 - 30
			{
				// The highlight on element 2077 is added here, and the delayed call below removes
				// all of that element's animations after 2 seconds.
				HighlightUIElement(1003, 2077, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 0, 0);

				var renderScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene;
				var mainMenuElement = renderScene.renderElement.ChildWithTag(1003, false);
				if(mainMenuElement != null)
				{
					var timerDisk = mainMenuElement.ChildWithTag(2077);
					if(timerDisk != null)
					{
						//remove red glow highlight.
						timerDisk.PerformSelectorAfterDelay(new CSelector(timerDisk.RemoveAllAnimations), 2.0f);
					}
				}
			}
				break;

			case 90: // Tut 1 - 32
			{
				// This only raises the OK-button animation flag on step 90's details and changes
				// nothing in the scene.
				SCTutorialStep sortCircleTut = SCTutorialManager.Instance().GetDetailsOfTutorial(90);
				sortCircleTut.mShouldAnimateOkButton = true;
			}
				break;

			case 91: // Tut 1 - 33
			{
				HighlightUIElement(15029, 60402, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, true, 1, 9485);
			}
				break;

			case 92: // Tut 1 - 33
			{
				break;
			}

			case 9201: // Tut 1 - 34
			{
				HighlightUIElement(15029, 10034, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, true, 0, 0);
			}
				break;

			case 9202: // Tut 1 - 35
			{
				// The sub-background animation is turned off whenever the chef circle scene is
				// found.
				SCChefCircleScene chefCircleScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCChefCircleScene>((int)UserInterfaceSceneTags.eChefCircleScene, true);
				if(chefCircleScene != null)
				{
					chefCircleScene.ShowSubBgAnimation(false);

					// On devices other than iPad, list 9032 gets 35 units of vertical padding and
					// is reloaded. The list is not checked for null.
					if(!SCUtilities.IsDeviceIPad())
					{
						CListElement optionsElement = chefCircleScene.renderElement.ChildWithTag<CListElement>(9032, true);
						optionsElement.SetVerticalBorderPadding(35);
						optionsElement.ReloadData(false, 500, false, 0.3f);
					}
				}
				// The OK-button flag is set even when the chef circle scene was not found.
				SCTutorialStep tutStep = SCTutorialManager.Instance().GetDetailsOfTutorial(9202);
				tutStep.mShouldAnimateOkButton = true;
			}
				break;
			case 9203: // Tut 1 - 3X
			{
				HighlightUIElement(15029, 9037, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, true, 10049, 0);
			}
				break;
			case 116: // Tut 1 - 3X
			{
				HighlightUIElement(1001, 5582, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, true, 0, 0);
			}
				break;
			case 119: // Tut 1 - 3X
			{
				HighlightUIElement(17003, 5687, SCTutHighlightTypes.eSCTutUIElementGlowHighlight, true, 0, 0);
			}
				break;
			case 120: // Tut 1 - 3X
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().BringRedesignButtonToFront(true);
			}
				break;
			
			case 121: // Tut 1 - 3X
			{
				// Without the cooking scene, step 121 does nothing at all.
				SCRecipeCookScene cookingScene  = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCRecipeCookScene>(15018, true);
				if (cookingScene != null)
				{
					// With the full UI, an animated highlight is added on 4140, plus an arrow
					// whose target differs between iPad (4623) and other devices (10347). With the
					// lite UI, only an arrow on 4450 is added.
					if(!SCRecipeCookScene.IsLiteUI)
					{
						HighlightUIElement(15018, 4140, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 5623, 0);
	
						if(SCUtilities.IsDeviceIPad())
						{
							HighlightUIElement(15018, 4140, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, true, 4623, 0);
						}
						else
						{
							HighlightUIElement(15018, 4140, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, true, 10347, 0);
						}
					}
					else
					{
						HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, true, 10347, 0);
					}
					// The cover-flow state is turned off only when child 4144 of child 4140
					// exists. The scene state is saved either way.
					var serveButton = cookingScene.renderElement.ChildWithTag(4140).ChildWithTag(4144);
					if(serveButton != null)
					{
						cookingScene.SetCoverFlowStateForTutorial(false);
					}
					cookingScene.SaveCurrentState();
				}
			}
				break;
			case 122: // Tut 1 - 3X
			{
				// The servings buttons need the cooking scene, but the highlights below are added
				// even when it is missing.
				SCRecipeCookScene cookingScene  = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCRecipeCookScene>(15018, true);
				if (cookingScene != null)
				{
					cookingScene.ShowServingsButtons();
				}
				if(!SCRecipeCookScene.IsLiteUI)
				{
					HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, true, 4456, 0);
				}
				else
				{
					HighlightUIElement(15018, 4140, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 5162, 0);
				}
			}
				break;
			case 123: // Tut 1 - 31
			{
				SCTutorialStep cookingScreenTut = SCTutorialManager.Instance().GetDetailsOfTutorial(123);
				cookingScreenTut.mShouldAnimateOkButton = true;
			}
				break;
			case 125: // Tut 1 - X4
			{
				HighlightUIElement(15017, 4986, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, true, 4568, 4564);
			}
				break;
			case 1002:
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().AskUserToEnterRestaurantName();
			}
				break;
			case 201: // When the star up goal animation for unlocking bar b q hut is done, show the star up goal dialog
			{
				// Send event when tutorial is completed
				SCEventManager.Instance.SendTutorialEvent(SCEventNames.T7_SEVENTH_LEVEL_TUTORIAL_BBQ_COMPL, string.Empty);

				// The goal dialog is shown after the completion event is sent. Step 162 shows the
				// same dialog without sending an event.
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStarUpGoalDialogUI(true);
			}
				break;


			case 130:
			case 131: // Point at the po boy stack cart as its doing its peek bounce
			{
				// Steps 130 and 131 only move the camera to the first store object of subtype 3.
				System.Collections.Generic.List<SCGameObject>  truckList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType (SCGameEntityTypes.eSCGameEntityTypeStore, 3, false);
				if(truckList.Count > 0)
				{
					SCGameObject truckObj = truckList[0];
					FocusCameraOnObject (truckObj.GetObjectID ());
				}
			}
				break;


			case 133: // Show get to know the truck drivers tutorial
			{
				// The entity id to search for comes from the current food truck type. The first
				// match is cast to SCVehicle, so it must be of that type.
				System.Collections.Generic.List<SCGameObject>  truckList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCFoodTruckManager.Instance.GetCurrentFoodTruckType());
				if(truckList.Count > 0)
				{
					SCVehicle truckObj = (SCVehicle)truckList[0];
					if(truckObj != null)
					{
						FocusCameraOnObject  (truckObj.GetObjectID ());
						SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(truckObj.GetObjectID());
					}
				}
			}
				break;

			case 135:
			{
				SCTutorialStep foodTruckOptions = SCTutorialManager.Instance().GetDetailsOfTutorial(135);
				if(foodTruckOptions != null) {
					foodTruckOptions.mShouldAnimateOkButton = true;
				}
			}
				break;
			case 141: // Show turn the bart on.. tutorial
			{
				// This step sets only the camera follow on the first object of entity id 6022,
				// with no focus call.
				System.Collections.Generic.List<SCGameObject>  bartList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(6022);
				if(bartList.Count > 0)
				{
					SCGameObject bartObj = bartList[0];
					if(bartObj != null)
					{
						SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(bartObj.GetObjectID());
					}
				}
			}
				break;

			case 151: // Show Pixie Order tut
			{
				// The first object of entity id 10107 is both focused on and followed.
				System.Collections.Generic.List<SCGameObject> actorList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10107);
				if(actorList.Count > 0)
				{
					SCGameObject pixieActor = actorList[0];
					uint actorId = pixieActor.GetObjectID();
					FocusCameraOnObject (actorId);
					SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(actorId);
				}
			}
				break;

			case 153: // Show Pixie Order tut
			{
				// The first actor object of subtype 11 is focused on, without following it.
				System.Collections.Generic.List<SCGameObject> pathList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeActor, 11, false);
				if(pathList.Count > 0)
				{
					SCGameObject worldPath = pathList[0];
					uint worldPathID = worldPath.GetObjectID();
					FocusCameraOnObject(worldPathID);
				}
			}
				break;

			case 154: // Show Pixie Order tut
			{
				// The camera focus is called with id 0.
				FocusCameraOnObject(0);
			}
				break;

			case 162: // After the first offer has completed the star up goal animation, show the goal dialog
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStarUpGoalDialogUI(true);
			}
				break;

			case 212: // Show the po boy cart offer wall tut 6
			{
				System.Collections.Generic.List<SCGameObject>  cartList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10118);
				if(cartList.Count > 0)
				{
					SCGameObject cartObj = cartList[0];
					FocusCameraOnObject  (cartObj.GetObjectID ());
				}
			}
				break;

			case 213:
			{
				// This opens the staff scene with the argument 1.
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStaffsScene(1);
			}
				break;

			case 233:
			{
				// The first object of entity id 10104 is highlighted and then focused on.
				System.Collections.Generic.List<SCGameObject>  cartList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10104);
				if(cartList.Count > 0)
				{
					SCGameObject cartObj = cartList[0];
					uint cartId = cartObj.GetObjectID();
					HighlightObject(cartId, true);
					FocusCameraOnObject  (cartId);
				}
			}
				break;

			case 241: // Show the po boy cart offer wall tut 7
			{
				DebugLog.Log("offer wall tutorial 1");
				// Steps 241 and 242 both use the first object of entity id 10115. Step 241
				// highlights and focuses on it, and step 242 plays its unlock animation and a
				// sound effect.
				System.Collections.Generic.List<SCGameObject>  cartList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10115);
				if(cartList.Count > 0)
				{
					SCGameObject cartObj = cartList[0];
					uint cartId = cartObj.GetObjectID();
					HighlightObject(cartId, true);
					FocusCameraOnObject  (cartId);
				}
			}
				break;

			case 242: // Show the po boy cart offer wall tut 8
			{
				DebugLog.Log("offer wall tutorial 2");
				System.Collections.Generic.List<SCGameObject>  cartList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10115);
				if(cartList.Count > 0)
				{
					SCGameObject cartObj = cartList[0];
					uint cartId = cartObj.GetObjectID();
					// The object id is cast to int for the unlock animation call.
					SCUserInterfaceManager.Instance().GetGameScene().ShowObjectUnlockAnimation((int)cartId);
					SCAudioManager.SC_PLAY_SFX("harp_flourish_01");
				}
			}
				break;

			case 251: // Not using this currently but we can if we need it for additional Epic Garlic Mashed Potatoes supplier
			{
				HighlightUIElement(0, 5649, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, true, 0, 0);
			}
				break;

			case 253: // Star Chef Tutorial 3 - 1
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefCircleSceneClose(false);
				// With the chef circle close button hidden, two animated highlights are added on
				// the same element pair, differing only in the last argument.
				HighlightUIElement(15029, 60404, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 1, 10043);

				HighlightUIElement(15029, 60404, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 1, 11041);
			}
				break;

			case 256: // Star Chef Tutorial 2 - 6
			{
				System.Collections.Generic.List<SCGameObject>  golfCartList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(1003);
				if(golfCartList.Count > 0)
				{
					SCGameObject golfCartObj = golfCartList[0];
					uint golfCartId = golfCartObj.GetObjectID();
					FocusCameraOnObject(golfCartId);
					// The camera focuses on the first object of entity id 1003, and that object
					// gets help icon 2. Step 257 then highlights and activates the same object.
					SCGameObjectManager.Instance.AddHelpIcon(golfCartId, 2);
				}
			}
				break;

			case 257: // Star Chef Tutorial 2 - 7
			{
				System.Collections.Generic.List<SCGameObject>  golfCartList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(1003);
				if(golfCartList.Count > 0)
				{
					SCGameObject golfCartObj = golfCartList[0];
					uint golfCartId = golfCartObj.GetObjectID();
					HighlightObject(golfCartId, true);
					ActivateObject(golfCartId);
				}
			}
				break;

			case 261: // Star Chef Tutorial 1 - 15
			{

				HighlightUIElement(15018, 9495, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 0, 0);

				// Steps 261 and 262 use the same highlight call, passing true and false
				// respectively. Both keep the recipe scene's close button hidden.
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowRecipeSceneClose(false);
			}
				break;

			case 262: // Star Chef Tutorial 1 - 15
			{

				HighlightUIElement(15018, 9495, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 0, 0);

				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowRecipeSceneClose(false);
			}
				break;

			case 272: // Show get to know the truck drivers tutorial
			{
				// The first object of entity id 10173 is focused on and followed.
				System.Collections.Generic.List<SCGameObject>  bartList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10173);
				if(bartList.Count > 0)
				{
					SCGameObject bartObj = bartList[0];
                    uint bartId = bartObj.GetObjectID();
					FocusCameraOnObject(bartId);
					SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(bartId);
				}
			}
				break;

			case 276:
			{
				// The status board setup is scheduled on the game scene's render element to run
				// 0.6 seconds later rather than at once.
				SCUserInterfaceManager.Instance().GetGameScene().renderElement.PerformSelectorAfterDelay(new CSelector(BeginPoolPartyStatusBoardTutorial), 0.6f);
			}
				break;

			case 321: // Star Chef Tutorial 2 - 7
			{
				// This step is like step 256, but it uses entity id 10180 and sets a camera follow
				// instead of adding a help icon.
				System.Collections.Generic.List<SCGameObject>  golfCartList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10180);
				if(golfCartList.Count > 0)
				{
					SCGameObject golfCartObj = golfCartList[0];
					uint golfCartId = golfCartObj.GetObjectID();
					FocusCameraOnObject(golfCartId);
					SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(golfCartId);
				}
			}
				break;

			case 322:
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventIntroDialog();
			}
				break;

			default:
			{
				break;
			}
			}
		}

		/// <summary>
		/// Runs through step 276's delayed selector. It focuses on, highlights, activates and
		/// follows the first object of entity id 10162, and does nothing when there is none.
		/// </summary>
		public void BeginPoolPartyStatusBoardTutorial()
		{
			System.Collections.Generic.List<SCGameObject>  statusBoardList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10162);
			if(statusBoardList.Count > 0)
			{
				SCGameObject statusBoardObj = statusBoardList[0];
				uint statusBoardId = statusBoardObj.GetObjectID();
				FocusCameraOnObject(statusBoardId);
				HighlightObject(statusBoardId, true);
				ActivateObject(statusBoardId);
				SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(statusBoardId);
			}		
		}
	}
}
