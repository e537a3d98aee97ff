using System;
using System.Collections.Generic;
using StarChef;
using Neuron;
using UnityEngine;

namespace StarChef
{
public partial class SCStarChefTutorials {

		// Returning true inhibits msg handler, i.e Cook button will NOT throw a SCOrderUpdatedMessage because the tutorial code captures it and does other things. 
		// Returning false would mean it allows any current handler to handle it so in the above example it would put the customer on to cooking stage 
		public bool WaiterOnMessageCallback(SCMessage inMsg)
		{
		    // The default is false, so the normal handler runs for every message unless a tutorial
		    // case below claims it.
		    bool result = false;
			if (SCTutorialManager.Instance().GetIsTutorialActive())
			{
				if (inMsg.GetId() == SCMessagesID.eSCMessageAttendTable)
				{
					// Tutorial 1, Tutorial 2, Welcome to Lynx's Diner
					if (SCTutorialManager.Instance().GetCurrentTutorialNumber() == 1 || SCTutorialManager.Instance().GetCurrentTutorialNumber() == 2 || SCTutorialManager.Instance().GetCurrentTutorialNumber() == 1000 || SCTutorialManager.Instance().GetCurrentTutorialNumber() == 1001)
					{
						// Swallows the attend-table message while tutorial 1, 2, 1000 or 1001 is
						// active, so the tutorial drives that interaction instead of the waiter.
						result = true;
					}
				}
				else if (inMsg.GetId() == SCMessagesID.eSCMessageOrderServed)
				{
					uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
					if (tutorialNumber == 7 || tutorialNumber == 8)
					{
						// You make a tasty meal for your first customer, Mr. Chatter. Remind him to leave
						// you a nice tip by TAPPING on him once there is tip on his table.
						SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);
					}
				}
			}

		    return result;
		}

		// Returning true inhibits msg handler, i.e Cook button will NOT throw a SCOrderUpdatedMessage because the tutorial code captures it and does other things. 
		// Returning false would mean it allows any current handler to handle it so in the above example it would put the customer on to cooking stage 
		public bool CustomerOnMessageCallback(SCMessage inMsg)
		{
		    bool result = false;
		    // This is read before the active check because the inactive branch also tests it, for
		    // tutorial 26.
		    uint activeTutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
			
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
                switch (inMsg.GetId())
                {
                    case SCMessagesID.eSCMessageExitRestaurant:
                        {
                            if (activeTutorialNumber == 6)
                            {
                                // Steps 6, 287 and 285 all advance on the same message. They are
                                // split only so each tutorial keeps its own label.
                                SCTutorialManager.Instance().TutorialStepCompleted();
                            }
                            else if (activeTutorialNumber == 287)
                            {
                                // Newcomer's Night
                                SCTutorialManager.Instance().TutorialStepCompleted();
                            }
                            else if (activeTutorialNumber == 285)
                            {
                                // Xpert's Day
                                SCTutorialManager.Instance().TutorialStepCompleted();
                            }
                            break;
                        }
                    case SCMessagesID.eSCMessageOrderServed:
                        {
                            if (activeTutorialNumber == 6)
                            {
                                // Click on the serving plank to move onto diner. 
                                // Ideally we should make the diner (the parent) not clickable for the duration of this slice of UI.
                                SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);
                            }
                            break;
                        }
                    default:
                        break;
                }
			}
			else
			{
                switch (inMsg.GetId())
                {
                    // The first customer in the initial diner has just left the restaurant.
                    // Tutorial 26 involves telling the player to go to the scroll and move onto the second diner. We highlight the table for this tutorial
                    case SCMessagesID.eSCMessageExitRestaurant:
                        {
                            
                            // This runs only when no tutorial is active, yet it tests the current
                            // tutorial number. The highlight therefore depends on 26 still being
                            // the stored number after that tutorial stops being active.
                            if (activeTutorialNumber == 26)
                            {
                                HighlightObject(mTableID, true);
                            }
                            break;
                        }
                    // Tutorial 75 is for point collection while on the second diner
                    case SCMessagesID.eSCMessageDoneEating:
                        {
                            uint currentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                            // Step 75 is shown at most until it is completed, and only after step
                            // 70 is done.
                            if (!SCTutorialManager.Instance().IsTutorialStepCompleted(75) && SCTutorialManager.Instance().IsTutorialStepCompleted(70))
                            {
                                // This is a direct cast, so a sender that is not an
                                // SCCharacterObject throws here rather than yielding null.
                                SCCharacterObject customer = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetSenderId());
                                if (customer != null) 
                                {
                                    SCGameObject table = SCGameObjectManager.Instance.GetGameObjectFromId(customer.GetTableID());
                                    if (table != null) 
                                    {
                                        SCOrder order = (SCOrder)table.GetTableOrder();
                                        if (order != null) 
                                        {
                                            List<SCDeliverableItem> orderItems = order.GetOrderDetails();
                                            for(int i = 0; i < orderItems.Count; i++)
                                            {
                                                SCDeliverableItem item = orderItems[i];
                                                // One item with recipe 7001 on the table's order is
                                                // enough; the loop stops at the first match.
                                                if (item.mRecipeID == 7001)
                                                {
                                                    SCTutorialManager.Instance().ShowTutorialStep(75);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            
                            // Tutorial 1002 is for explaining recipe name boards. Prob can turn this into a msg rather than hardcode check on XP
                            if (!SCTutorialManager.Instance().IsTutorialStepCompleted(1002) && currentLevel >= 6 && currentLevel <= 7)
                            {
                                SCTutorialManager.Instance().ShowTutorialStep(1002);
                            }
                            break;
                        }
                    default:
                        break;
                }
			}

			return result;

		}
		/*--------------------------------------------------------------------------------------------------------------------*/
		public void TableTappedToCollectPointsCallback(uint inTableID)
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
                // These are separate ifs, not else-ifs. If completing 8 made 280 current, the same
                // tap would complete 280 as well, and likewise from 280 to 286.
                if (SCTutorialManager.Instance().GetCurrentTutorialNumber() == 8)
                {
                    // When the player is instructed to tap the table for the point collection for Tutorial 8!
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }

                if (SCTutorialManager.Instance().GetCurrentTutorialNumber() == 280)
                {
                    // Newcomers Night
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }

                if (SCTutorialManager.Instance().GetCurrentTutorialNumber() == 286)
                {
                    // Xpert's Day
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
            }
            else if (SCTutorialManager.Instance().IsTutorialStepCompleted(60) == false)
            {
                // Starting Cook UI tutorial -- can do this on diner leave now, but might still need this as that tutorial (60) shows if my XP is > level 3 requirement.
                // We need this because people still tap and kick over my app super fast.
                if (SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() == 3)
                {
                    // The table is dereferenced without a null check, so inTableID must name an
                    // existing object.
                    SCGameObject table = SCGameObjectManager.Instance.GetGameObjectFromId(inTableID);
                    if (SCUserDetailsManager.Instance.GetXpCount() + table.GetXPValue() >= SCGameLevelConfigManager.Instance().GetDetailsOfLevel(3).GetGoalXP())
                    {
                        SCTutorialManager.Instance().ShowTutorialStep(60);
                    }
                }
            }
        }

		public bool CookingStationTappedCallback(uint inObjectID)
		{
			// Only tutorial 47 blocks the normal station handling. The completing cases still let
			// it run.
			bool shouldNotHandleItem = false;
			
			if (SCTutorialManager.Instance().GetIsTutorialActive())
			{
				switch(SCTutorialManager.Instance().GetCurrentTutorialNumber())
				{
					case 44:
					case 15:
					case 23:
					case 61:
					case 281: // Using single diner's cooking stage to deliver custom's order on day one now. previous code called this on storage tapping. Came from ShowAnyPending in stageView.
						// Tapping any station completes these steps; which station was tapped is
						// never checked.
						SCTutorialManager.Instance().TutorialStepCompleted();
						break;
					case 47:
						shouldNotHandleItem = true;
						break;
					default:
						break;	
				}
			}
			
			return shouldNotHandleItem;
		}
		/*--------------------------------------------------------------------------------------------------------------------*/
		public bool ShouldShowSubAnimation(int fromScene = 0){
			// Sub-animations are shown by default, and outside tutorials they are always shown.
			bool isSubAnimShown = true;
			
			if (SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				// fromScene 0 is cook, 1 is ingredients and 2 is recipe. Any other value leaves
				// the animation shown.
				switch(fromScene){
					case 0: //COOK
						switch(currentTutorial){
							case 19:
							case 45:
							case 125:
								isSubAnimShown = false;
								break;
							default:
								break;
						}
						break;
					case 1: //INGREDIENTS
						switch(currentTutorial){
							case 81: //81, 83, 84, 89, 90, 91, 92
							case 83: 
							case 84:
							case 89:
							case 90:
							case 91:
							case 92:
							isSubAnimShown = false;
							break;
							default:
							break;
						}
						break;
					case 2: //RECPIE
						switch(currentTutorial){
							case 116: //116, 117, 40, 162, 181, 191, 301, 1005
							case 117: 
							case 40:
							case 162:
							case 181:
							case 191:
							case 301:
							case 1005:
							isSubAnimShown = false;
							break;
							default:
							break;
						}
						break;
					default:
					break;
				}
			}
			
			return isSubAnimShown;
		}
		
		public bool StarUpGoalShouldHideCloseButton(){
			bool shouldHideCloseButton = false;
			
			if (SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(currentTutorial){
					// This list matches the recipe-scene list in ShouldShowSubAnimation plus 31.
					// Keep the two in step when adding star-up goal steps.
					case 116: //116, 117, 31, 40, 162, 181, 191, 301, 1005
					case 117: 
					case 31:
					case 40:
					case 162:
					case 181:
					case 191:
					case 301:
					case 1005:
						shouldHideCloseButton = true;
						break;
 					default:
						break;
				}
			}
			
			return shouldHideCloseButton;
		}
		
		public bool CanShowStarUPGoalAnimation(){
			bool canShowStarUPAnimation = false;
			
			if (SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(currentTutorial){
					case 40: //40, 181, 191, 201, 221, 301, 1005
					case 181: 
					case 191:
					case 201:
					case 221:
					case 301:
					case 1005:
						canShowStarUPAnimation = true;
						break;
 					default:
						break;
				}
			}
			
			return canShowStarUPAnimation;
		}
		
		
		/*--------------------------------------------------------------------------------------------------------------------*/
		public bool RecipeSceneLoadPreviousStateCallback()
		{
			bool canLoadPreviousState = true;
			// This is read before the active check so the inactive branch can still block tutorial
			// 61.
			uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
			
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				switch(currentTutorial)
				{
					case 45:
					case 46:
					canLoadPreviousState = false;
					break;
				}
			}
			else
			{
				// Tutorial 61 blocks the previous state even when no tutorial is active, as long
				// as 61 is still the stored number.
				switch(currentTutorial)//This one holds during tutorial, but was breaking after they left the recipe scene without serving item and coming back.....
				{
					case 61: //Gramma Lynx
					canLoadPreviousState = false;
					break;
				}
			}
			
			return canLoadPreviousState;
		}

		/*--------------------------------------------------------------------------------------------------------------------*/
		//we need to use showComplete here instaed of show since in iPhone show is called on the exit transition then we call showComplete
		public void RecipeSceneShowCompleteCallback(System.Object inScene)
		{
			uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
		}

		/*--------------------------------------------------------------------------------------------------------------------*/
		public bool RecipeSceneUpdateCallback(System.Object inScene)
		{
			// Servings buttons are hidden by default. Only tutorials 45 and 46 reveal them here.
			bool hideServingsButtons = true;
			// This is a direct cast, so a scene of another type throws instead of reaching the
			// null check.
			SCRecipeCookScene recipeScene = (SCRecipeCookScene)inScene;
			
			if(recipeScene != null)
			{
				if(SCTutorialManager.Instance().GetIsTutorialActive())
				{
					uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
					switch(currentTutorial)
					{
						case 17:
						case 24:
							recipeScene.SetCoverFlowOffsetForTutorial(0);
							recipeScene.SetCoverFlowStateForTutorial(false);
						break;
						case 45:
						case 46:
							
							recipeScene.SetCoverFlowOffsetForTutorial(1);
							recipeScene.SetCoverFlowStateForTutorial(false);
							hideServingsButtons = false;
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().HighlightRecipeSceneIngredients(true);
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowRecipeSceneClose(false);
						break;
						
						// For the third Newcomer's night recipe. It has simultaneous cooking and you need to move cover flow onto that recipe.
						// Luckily no coverflow tutorial steps occur in any other diners, so a blanket matcher on this is fine.
						case 121: // 121, 122 & 123
						case 122:
						{
							recipeScene.SetCoverFlowStateForTutorial(false);
							// The state is saved after the cover flow is locked, so a reload
							// restores it in the locked state.
							recipeScene.SaveCurrentState();
						}
						break;
						
						case 123:
						{
							// Re-shows step 123 on every update while it is current.
							SCTutorialManager.Instance().ShowTutorialStep(123);
						}
						break;
						
						default:
						break;
					}
				}
				else
				{
					// For the third Newcomer's night recipe. We set the tutorial up for this on the ingredients cart. This guy picks up after that step.
					int currentLevel = 0;
					currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					// Step 122 only starts once 121 is done, 122 is not, the level is 7 or 8, and
					// the selected slot is not already cooking. All four must hold, so a player
					// past level 8 never gets this step from here.
					if (SCTutorialManager.Instance().IsTutorialStepCompleted(121) && !SCTutorialManager.Instance().IsTutorialStepCompleted(122) && currentLevel >= 7 && currentLevel <= 8 && !recipeScene.IsCookingInSelectedSlot())
					{
						SCTutorialManager.Instance().ShowTutorialStep(122);
						uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
						if (currentTutorial == 122)
						{
							// Re-enters this method once the newly shown step 122 has become
							// current. The nested call then takes the active-tutorial branch and
							// applies the case 122 cover-flow setup on the same frame. The
							// equality check stops the recursion when step 122 did not become
							// current.
							RecipeSceneUpdateCallback(inScene);
						}
					}
				}
			}
			
			return hideServingsButtons;
		}

		/*--------------------------------------------------------------------------------------------------------------------*/
		public bool RecipeSceneHandleButtonTappedCallback(uint inButtonTag)
		{
			// True tells the caller to move the tutorial icon to the point-collection icon rather
			// than act on the tap.
			bool teleportTutorialIconToPointCollectionIcon = false;
			
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(inButtonTag)
				{
					case 5140:
					switch(currentTutorial)
					{
						// 121, 122 & 123 are tutorial for the third Newcomer's night recipe. It has simultaneous cooking and you need to move cover flow onto that recipe.
						// Luckily no coverflow tutorial steps occur in any other diners, so a blanket matcher on this is fine.
						case 121:
						case 122:
						case 123:
						case 16:
						case 17:
						case 24:
						case 45:
						case 46:
						case 261: // Xpert's day tutorials
						case 262:
						teleportTutorialIconToPointCollectionIcon = true;
						break;
						
						case 25:
						case 1700:
						// Only steps 25 and 1700 finish on button 5140; the other listed steps
						// only redirect the icon.
						SCTutorialManager.Instance().TutorialStepCompleted();
						break;
						
						default:
						break;
					}
					break;
					
					case (uint)SCButtonType.eButtonStage:
					switch(currentTutorial)
					{
						// The primer tutorial completes here.
						case 24:
						SCTutorialManager.Instance().TutorialStepCompleted();
						break;
						
						case 11:
						case 12:
						case 13:
						case 14:
						case 15:
						teleportTutorialIconToPointCollectionIcon = true;
						break;
						
						// Xpert's day
						case 122:
						case 123:
						case 261:
						case 262:
						teleportTutorialIconToPointCollectionIcon = true;
						break;
						
						
						// Starter's Challenge
						case 1700:
						teleportTutorialIconToPointCollectionIcon = true;
						break;
						
						// This will be explaining the stage button to the player, so we need to wait for it.
						case 9212:
						teleportTutorialIconToPointCollectionIcon = true;
						break;
						
						default:
						break;
					}
					break;
					
					case (uint)SCButtonType.eButtonOK:
					switch(currentTutorial)
					{
						// Tutorial 25 is before the player has hit serve.
						case 25:
						SCTutorialManager.Instance().TutorialStepCompleted();
						break;
						
						// Xpert's day tutorials
						case 261:
						case 262:
						teleportTutorialIconToPointCollectionIcon = true;
						break;
						
						default:
						break;
					}
					break;
					
					case 5498:
					switch(currentTutorial)
					{
						// Beginner Event challenge
						case 26: // Before item is collected.
						case 27: // After item has been collected
						SCTutorialManager.Instance().TutorialStepCompleted();
						break;
						
						case 282: //Master Xpert's Day
						// Calls TutorialStepCompleted twice in a row, so one tap finishes step 282
						// and also the step that follows it.
						SCTutorialManager.Instance().TutorialStepCompleted();

						// 285 is our thing, but it turns out we're finishing it in this case too.
						SCTutorialManager.Instance().TutorialStepCompleted();
						break;
						
						default:
						break;
					}
					break;
					
					/*--------------------------------------------------------------------------------------*/
					// These are radio buttons for the appliance types in recipe stores.
					// The button tags are 5141, 5142, 5143, 5144 atm.
					case (uint)SCButtonType.eButtonStore1:
					case (uint)SCButtonType.eButtonStore2:
					case (uint)SCButtonType.eButtonStore3:
					case (uint)SCButtonType.eButtonStore4:
					switch(currentTutorial)
					{
						// 121, 122 & 123 are tutorial for the third Newcomer's night recipe. It has simultaneous cooking and you need to move cover flow onto that recipe.
						// Luckily no coverflow tutorial steps occur in any other diners, so a blanket matcher on this is fine.
						case 121:
						case 122:
						case 123:
						case 16:
						case 17:
						
						// One (or possibly two if we do distract switching) are using these mid tutorial. We need to teleport highlly in this case.
						case 24:
						case 25:
						
						// Players have to switch categories in Newcomers Night (Second Time) and Xpert's Day
						case 45:
						case 46:
						case 261: // Xpert's day tutorials
						case 262:
						
						// Starter's Challenge
						case 1700:
						
						// This will be explaining the stage button to the player, so we need to wait for it.
						case 9212:
						
						teleportTutorialIconToPointCollectionIcon = true;
						break;
						
						default:
						break;
					}
					break;
					
					
					case 10492:
					case 10521:
					switch(currentTutorial)
					{
						// Xpert's day. Tut 261 before the serve button has been tapped.
						case 261:
						SCTutorialManager.Instance().TutorialStepCompleted();
						break;
						// Tut 262 is after that tut where we explain the dish has to be collected again
						case 262:
						teleportTutorialIconToPointCollectionIcon = true;
						break;
						
						default:
						break;
					}
					break;
					
					case 1:
					case 2:
					// On buttons 1 and 2, step 122 completes. Every other active step only
					// redirects the icon, including steps unrelated to this scene.
					if (currentTutorial == 122)
					{
						SCTutorialManager.Instance().TutorialStepCompleted();
					}
					else
					{
						teleportTutorialIconToPointCollectionIcon = true;
					}
					break;
					
					case 4601:
					switch(currentTutorial)
					{
						case 121:
						case 122:
						case 123:
						teleportTutorialIconToPointCollectionIcon = true;
						break;
						
						default:
						break;
					}
					break;
					
					case (uint)SCButtonType.eButtonCollectPoints:
					// Collecting points during 121 finishes it and jumps straight to step 123.
					if (currentTutorial == 121)
					{
						SCTutorialManager.Instance().TutorialStepCompleted();
						SCTutorialManager.Instance().ShowTutorialStep(123);
					}
					else
					{
						teleportTutorialIconToPointCollectionIcon = true;
					}
					break;
					
					default:
					break;
				}
			}
			// DEALING WITH USER FORCED ANIM PLAYING STATES: THIS IS THE CASE WHERE THEY COME BACK INTO A FRESH STARUP STATE.
			else if(inButtonTag == (uint)SCButtonType.eButtonCollectPoints 
			        && SCTutorialManager.Instance().IsTutorialStepCompleted(121) 
			        && SCTutorialManager.Instance().IsTutorialStepCompleted(123) == false)
			{
				SCTutorialManager.Instance().ShowTutorialStep(123);
			}
			
			return teleportTutorialIconToPointCollectionIcon;
		}

		/*--------------------------------------------------------------------------------------------------------------------*/
		public bool RecipeSceneAddedToCartButtonTappedCallback(System.Object inObject)
		{
			// This is never set to true, so callers always get false.
			bool shouldIndicatePointCollection = false;
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(currentTutorial)
				{
					// When the player is instructed to tap the 'Serve' button for Mock-fasoulah!
					case 16: // Xpert's day tutorial
					{
						SCAudioManager.SC_PLAY_SFX("tap");
						// Assumes the recipe scene with tag 15018 exists. There is no null check,
						// unlike in CookingCompletedCallback.
						SCRecipeCookScene recipeScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCRecipeCookScene>(15018, true);
						recipeScene.SetCoverFlowStateForTutorial(true);
						SCTutorialManager.Instance().TutorialStepCompleted();
					}
					break;
					default:
					break;
				}
			}
			
			return shouldIndicatePointCollection;
		}
		
		/*--------------------------------------------------------------------------------------------------------------------*/
		public void CookingCompletedCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(currentTutorial)
				{
					// Tutorial 25, "Hit Serve", we've just hit serve.
					// Hide UI, take tutorial to step 27
					case 25: 
					{
						SCRecipeCookScene recipeScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCRecipeCookScene>(15018, true);
						// The dialog is closed only if the scene was found, but the step still
						// advances either way.
						if(recipeScene != null)
						{
							recipeScene.CloseDialog();
						}
						
						// 27 is now being completed when they finish the dish.
						SCTutorialManager.Instance().TutorialStepCompleted();
						// Step 27 is shown explicitly after completing 25 rather than left to
						// whatever follows 25.
						SCTutorialManager.Instance().ShowTutorialStep(27);
					}
					break;
					
					// Beginning of Event Challenge. They need to wait for the icon to finish disappearing. Boo. Count for it and hide the dialog here.
					case 26: 
					{
						SCRecipeCookScene recipeScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCRecipeCookScene>(15018, true);
						// The dialog is reconfigured to grow from almost zero scale over 1.5 s and
						// hide over 1.0 s before it closes. Without that, it would close with its
						// default animation while the icon is still disappearing.
						if(recipeScene != null && recipeScene.renderElement.IsVisible())
						{
							recipeScene.dialogScene.SetAnimateShowHide(true);
							recipeScene.dialogScene.SetDialogShowStartScale(Neuron.CGeometry.CPointMake(0.001f, 0.001f));
							recipeScene.dialogScene.SetShowAnimDuration(1.5f);
							recipeScene.dialogScene.SetHideAnimDuration(1.0f);
							recipeScene.CloseDialog();
						}
						
						// 27 is now being completed when they finish the dish.
						SCTutorialManager.Instance().ShowTutorialStep(27);
					}
					break;
					
					// Xpert's Challenge Completed. Hide UI and finish tutorial.
					case 282: 
					{
						SCRecipeCookScene recipeScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCRecipeCookScene>(15018, true);
						if(recipeScene != null && recipeScene.renderElement.IsVisible())
						{
							recipeScene.dialogScene.SetAnimateShowHide(true);
							recipeScene.dialogScene.SetDialogShowStartScale(Neuron.CGeometry.CPointMake(0.001f, 0.001f));
							recipeScene.dialogScene.SetShowAnimDuration(1.5f);
							recipeScene.dialogScene.SetHideAnimDuration(1.0f);
							recipeScene.CloseDialog();
						}
						
						SCTutorialManager.Instance().TutorialStepCompleted();
					}
					break;
					
					
					// 27 requires them to fly a waiter over after complete.
					
					default:
					break;
				
				}
			}
		}
		
		/*--------------------------------------------------------------------------------------------------------------------*/
		public bool TappedToCollectRecipeCallback()
		{
			// This is never set to true, so callers always get false.
			bool collectViaServiceButton = false;
			
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(currentTutorial)
				{
					case 27: // Tutorial step completes when the player taps on the serving plank
					case 283: // Xpert's day tutorial step (5 minute timer on sub-control. Master Xpert's day master slice)
						SCTutorialManager.Instance().TutorialStepCompleted();
					break;
				}
			}
			
			return collectViaServiceButton;
		}
		
		/*--------------------------------------------------------------------------------------------------------------------*/
		public void RecipeSceneHandleIngredientCart()
		{
			// The ingredient-cart step 121 shows on any call at level 6 or 7, whether or not a
			// tutorial is active.
			int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			if(!SCTutorialManager.Instance().IsTutorialStepCompleted(121) && currentLevel >= 6 && currentLevel <= 7)
			{
				SCTutorialManager.Instance().ShowTutorialStep(121);
			}
		}
		
		
		public void RecipeSceneHandleServings()
		{		
			if(SCTutorialManager.Instance().GetIsTutorialActive() == false)
			{
				int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				// This window is levels 7 to 9, wider than the 7 to 8 used in
				// RecipeSceneUpdateCallback.
				if(SCTutorialManager.Instance().IsTutorialStepCompleted(121) && !SCTutorialManager.Instance().IsTutorialStepCompleted(122) && currentLevel >= 7 && currentLevel <= 9)
				{
					SCTutorialManager.Instance().ShowTutorialStep(122);
				}
			}
		}
		
		public bool CanShowServingsButtons()
		{
			bool canShowServingsButtons = SCTutorialManager.Instance().IsTutorialStepCompleted(122);
			return canShowServingsButtons;
		}
		
		public bool CanCollectRecipeViaButton()
		{
			uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
			// Collecting via the button is blocked only during steps 25 and 27, where the tutorial
			// wants the plank tapped instead. This holds even when the tutorial is not active.
			return !(currentTutorial == 25 || currentTutorial == 27);
		}
		
		public bool CanShowHelpControl()
		{
			bool canShowHelpControl = SCTutorialManager.Instance().IsTutorialStepCompleted(35);
			return canShowHelpControl;
		}
		
		public bool CanShowHelpDialogTwo()
		{
			bool canShowHelpControl = SCTutorialManager.Instance().IsTutorialStepCompleted(55);
			return canShowHelpControl;
		}
		
		public bool CanShowNameBoard()
		{
			bool canShowNameBoard = SCTutorialManager.Instance().IsTutorialStepCompleted(1002);
			return canShowNameBoard;
		}
		
		/*------------------------------------INGREDIENTS-------------------------------------*/
		public bool CanEnableChefStore()
		{
			// This is always true, so the chef store is never gated by the tutorial.
			bool canEnableChefStore = true;
			return canEnableChefStore;
		}
		public bool CanShowFoodTruck()
		{
			bool canShowFoodTruck = SCTutorialManager.Instance().IsTutorialStepCompleted(133);
			return canShowFoodTruck;
		}
		
		public bool IsChefStoreTutorialCompleted() 
		{
			bool isChefStoreTutorialCompleted = SCTutorialManager.Instance().IsTutorialStepCompleted(132);
			return isChefStoreTutorialCompleted;
		}
		
		//Called when an ingredient in a store is tapped.
		public bool IngredientsStoreTappedCallback(uint inObjectID)
		{
			bool shouldNotHandleItem = false;
			if (SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(currentTutorial)
				{
					case 18: // Day two Newcomer's Night. This is the "Wow, you did well!" window after they've instantly cooked their meal.
					SCTutorialManager.Instance().TutorialStepCompleted();
					break; 
					
					default:
					break;
				}
			}
			else
			{
				// Newcomer's night tutorial to start storeview
				int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				// Step 125 can show only between finishing 121 and finishing 125, at levels 6 to
				// 9.
				if (SCTutorialManager.Instance().IsTutorialStepCompleted(121) && !SCTutorialManager.Instance().IsTutorialStepCompleted(125) && currentLevel >= 6 && currentLevel <= 9)
				{
					// Find out which front we're tapping on, and if the appropiate dairy, fruit or produce section has a recipe, show tut 125.
					SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID);
					// The entity is looked up only when the object exists, so neither null case
					// throws here.
					SCGameEntity entity = gameObject != null ? gameObject.GetGameEntityRef() : null;
					if (gameObject != null && entity != null)
					{
						uint shopType = entity.GetEntitySubType();
						// This starts as an empty list, so a shop type not matched below leaves
						// Count at 0 and shows nothing.
						List<SCRecipeIngredentReq> items = new List<SCRecipeIngredentReq>();
						
						if (shopType == (uint)SCStoreSubTypes.eSCStoreTypeDairy)
						{
							items = SCGameStateManager.Instance.GetRequestedDairyRecipes();	
						}
						else if (shopType == (uint)SCStoreSubTypes.eSCStoreTypeMeat)
						{
							items = SCGameStateManager.Instance.GetRequestedMeatRecipes();	
						}
						else if (shopType == (uint)SCStoreSubTypes.eSCStoreTypeSuperMarket)
						{
							items = SCGameStateManager.Instance.GetRequestedSuperMarketRecipes();
						}
						
						if (items.Count > 0)
						{
							SCTutorialManager.Instance().ShowTutorialStep(125);	
						}
					}
				}
			}

			return shouldNotHandleItem;
		}
		
		public void IngredientSceneUpdateCallback(System.Object inScene)
		{
			SCIngredientsScene ingredientScene = (SCIngredientsScene)inScene;
			if(ingredientScene != null && SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(currentTutorial)
				{
					case 19:
					// First buzz of modal needs no ingredient cart. Turn it off it is the first guys fault.
						CCoverFlowElement coverFlow = ingredientScene.renderElement.ChildWithTag<CCoverFlowElement>(4108,true);
						coverFlow.renderElement.SetIsVisible(false);
						coverFlow.SetActiveState(false);
						if(ingredientScene.renderElement.ChildWithTag(4313) != null)
						{
							ingredientScene.renderElement.ChildWithTag(4313).SetIsVisible(false); //BreadLabel
						}
						
						if(ingredientScene.renderElement.ChildWithTag(4314) != null)
						{
							ingredientScene.renderElement.ChildWithTag(4314).SetIsVisible(false);//BreadNumberText
						}
						
						if(ingredientScene.renderElement.ChildWithTag(4472) != null)
						{
							ingredientScene.renderElement.ChildWithTag(4472).SetIsVisible(false);//PlateImage
						}
						
						if(ingredientScene.renderElement.ChildWithTag(4564) != null)
						{
							ingredientScene.renderElement.ChildWithTag(4564).SetIsVisible(false);//BreadNumberTextIcon
						}
						
						if(ingredientScene.renderElement.ChildWithTag(4470) != null)
						{
							ingredientScene.renderElement.ChildWithTag(4470).SetIsVisible(false);//HamLabel
						}
						
						if(ingredientScene.renderElement.ChildWithTag(4471) != null)
						{
							ingredientScene.renderElement.ChildWithTag(4471).SetIsVisible(false);//HamNumberText
						}
						
						if(ingredientScene.renderElement.ChildWithTag(4563) != null)
						{
							ingredientScene.renderElement.ChildWithTag(4563).SetIsVisible(false);//HamNumberTextIcon
						}
						
						if(ingredientScene.renderElement.ChildWithTag(4565) != null)
						{
							ingredientScene.renderElement.ChildWithTag(4565).SetIsVisible(false);
						}
						
						if(ingredientScene.renderElement.ChildWithTag(10244) != null)
						{
							ingredientScene.renderElement.ChildWithTag(10244).SetIsVisible(false);//CollectParticles
						}
					break;
					
					default:
					break;
				
				}
			}
		}

		//Called when a button on the ingredients page other than the ingredient objects.
		public bool IngredientSceneButtonTappedCallback(uint inButtonTag)
		{
			bool teleportToCollectionButton = false;
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(inButtonTag)
				{
					case (uint)SCButtonType.eButtonCookNow:
					switch(currentTutorial)
					{
						case 19:
						case 20:
						case 21:
						teleportToCollectionButton = true;
						break;
						
						// Step 22 neither redirects nor completes here, so the cook-now tap
						// proceeds.
						case 22: // Newcomer's night tutorial to explain exiting and visiting the store. As storeview is about to
						/* Handled in C# Land Tutorial Passthrough Override */
						break;
						
						// Technically I dont need this since the objects are really no-ops due to them being not cookable anymore, but I'm
						// adding for completeness sake, as the functions responsible do check for tutorial overrides.
						case 125:
						teleportToCollectionButton = true;
						break;
					}
					break;
					
					case (uint)SCButtonType.eButtonPreviousCharacter:
					case (uint)SCButtonType.eButtonNextCharacter:
					case (uint)SCButtonType.eButtonDairy:
					case (uint)SCButtonType.eButtonMeat:
					case (uint)SCButtonType.eButtonSupermarket:
					switch(currentTutorial)
					{
						// During these two steps, noone can leave the ingredientScene via UI as we're still highlighting objects there. 
						case 19:
						case 20:   
						case 21:
						case 22:
						
						// Newcomer's night utorial to explain exiting and visiting the store and teh cart.
						case 125:
						teleportToCollectionButton = true;
						break;
					}
					break;
					
					case (uint)SCButtonType.eButtonNextDialog:
					switch(currentTutorial)
					{
						case 21:
						// Assumes scene 15017 and its cover flow 4108 both exist. The flow is
						// re-enabled before the step completes, undoing the hiding done for step
						// 19.
						Neuron.CCoverFlowElement coverFlow = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag(15017,false).ChildWithTag<Neuron.CCoverFlowElement>(4108, true);//4108
						coverFlow.SetActiveState(true);
						SCTutorialManager.Instance().TutorialStepCompleted();
						/* Handled in C# Land Tutorial Passthrough Override */
						break;
						
						// Technically I dont need this since the objects are really no-ops due to them being not cookable anymore, but I'm
						// adding for completeness sake, as the functions responsible do check for tutorial overrides.
						case 22:
						case 125:
						teleportToCollectionButton = true; 
						break;
					}
					break;
				}
			}
			else
			{
				int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				if (SCTutorialManager.Instance().IsTutorialStepCompleted(121) && !SCTutorialManager.Instance().IsTutorialStepCompleted(125) && currentLevel >= 6 && currentLevel <= 9)
				{
					// Left null for buttons other than dairy, meat and supermarket; the null check
					// below skips those.
					List<SCRecipeIngredentReq> items = null;
					switch(inButtonTag)
					{
						case (uint)SCButtonType.eButtonDairy:
							items = SCGameStateManager.Instance.GetRequestedDairyRecipes();
						break;
						
						case (uint)SCButtonType.eButtonMeat:
							items = SCGameStateManager.Instance.GetRequestedMeatRecipes();
						break;
						
						case (uint)SCButtonType.eButtonSupermarket:
							items = SCGameStateManager.Instance.GetRequestedSuperMarketRecipes();
						break;
						
						default:break;
					}
					
					if (items != null && items.Count > 0)
					{
						SCTutorialManager.Instance().ShowTutorialStep(125);
						// Assumes the ingredients scene with tag 15017 exists when step 125 is
						// shown.
						SCIngredientsScene ingredientScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCIngredientsScene>(15017, true);
						ingredientScene.ShowSubBgAnimation(true);
					}
				}
			}
			return teleportToCollectionButton;
		}
		
		public void SingerStageCollectTapped()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				// Completes whatever step is current, without checking its number.
				SCTutorialManager.Instance().TutorialStepCompleted();
				/* Passthrough scene-side to SCIngredientsScene.CookNowButtonTapped()
				that performs the command, Remember if you do any command change inside check to see if inside tutorial,
				else it will command twice when this callback hits, then when support slice ends and it sends the command
				natively - End up with two gifts being collected, or two cooked servings. */
			}
		}
		/*--------------------------XDAYTWO-----------------------------------*/
		public void BackyardItemsStoreSetupCallback(System.Object inScene)
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(currentTutorial)
				{
					case 49: // 49 used to be tut 168 which called this from SCBackyardItemsScene::Show() and had an optional forceUpdate param.
					// Completing step 49 is the only effect; the scene argument is not used.
					SCTutorialManager.Instance().TutorialStepCompleted();
					break;
					
					default:
					break;
				}
			}
		}
}
}
