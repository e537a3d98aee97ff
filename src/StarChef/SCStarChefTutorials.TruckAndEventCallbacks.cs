/*
 * Tutorial hooks that scenes, truck and vehicle actors, dialogs and event screens call so the
 * singleton tutorial manager can show, advance or gate numbered tutorial steps. Most callbacks
 * read the manager's active flag and current step number, and call TutorialStepCompleted only when
 * the current step is the one the event belongs to. The boolean queries instead tell the caller
 * whether a tap, dialog close, UI, free order or spawn is allowed at that moment. Some methods
 * chain: a completion in one callback changes the current number that a later check, in the same
 * method or another one, reads. Content lookups combine localized strings with event config data
 * for the step on screen.
 */
using UnityEngine;
using System.Collections.Generic;

namespace StarChef
{
    public partial class SCStarChefTutorials
    {
		/// <summary>
		/// Picks at most one tutorial step to show after a scene loads, based on the scene tag, the
		/// user's level and which steps are already completed. While a tutorial is active, only tag
		/// 1 (step 85) or the tag 0 check for step 114 at levels 10–11 apply. Otherwise the else-if
		/// chain runs in order and the first match wins. Example: on tag 0 at level 10, with 117
		/// done and 114 open, step 114 is shown and the 1002, 117, 135 and 145 checks are never
		/// reached.
		/// </summary>
		public void RestaurantLoadedCallback(uint inSceneTag)
		{
			// The level is read once and cast to int so the range checks below compare plain ints.
			int level = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

            if (this != null)
            {
                this.InitializeGameObjectIds();
            }
			if(SCTutorialManager.Instance().GetIsTutorialActive()) 
			{
				if(inSceneTag == 1)
				{
					if(SCTutorialManager.Instance().IsTutorialStepCompleted(85u) == false)
					{
						SCTutorialManager.Instance().ShowTutorialStep(85u); 
					}
				}
                else if (inSceneTag == 0 && SCTutorialManager.Instance().IsTutorialStepCompleted(117u) && 
                    SCTutorialManager.Instance().IsTutorialStepCompleted(114u) == false && level >= 10 && level <= 11)
                {
                    SCTutorialManager.Instance().ShowTutorialStep(114u);
                }
			}
            else
            {
                if (inSceneTag == 0 && SCTutorialManager.Instance().IsTutorialStepCompleted(117u) &&
                    SCTutorialManager.Instance().IsTutorialStepCompleted(114u) == false && level >= 10 && level <= 11)
                {
                    SCTutorialManager.Instance().ShowTutorialStep(114u);
                }
                else if(inSceneTag == 0 && SCTutorialManager.Instance().IsTutorialStepCompleted(1002u) == false && level >= 6 && level <= 7)
                {
                    SCTutorialManager.Instance().ShowTutorialStep(1002u);
                }
                else if (inSceneTag == 0 && SCTutorialManager.Instance().IsTutorialStepCompleted(117u) == false && (level >= 10))
                {
                    SCTutorialManager.Instance().ShowTutorialStep(117u);
                }
				else if (inSceneTag == 0 && SCTutorialManager.Instance().IsTutorialStepCompleted(135u) == false && level >= SCGameVariablesConfigManager.Instance().GetRestaurantVoteLevel())
				{
					SCTutorialManager.Instance().ShowTutorialStep(135u);
				}
				else if (inSceneTag == 0 && SCTutorialManager.Instance().IsTutorialStepCompleted(145u) == false && SCTutorialManager.Instance().IsTutorialStepCompleted(141u))
				{
					SCTutorialManager.Instance().ShowTutorialStep(145u);
				}
            }
		}
		
		/// <summary>
		/// Animation-finished callback: the argument is cast to Neuron.CAnimation, so any other
		/// type makes the cast throw. It loads the waving animation onto the element that received
		/// the finished animation.
		/// </summary>
		public void BartMovedToDest(object inObject)
		{
			Neuron.CAnimation anim = (Neuron.CAnimation)inObject;
			Neuron.CRenderElement element = anim.GetAnimationReceiver();
			if (element != null)
			{
				Neuron.CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(element, SCUserInterfaceManager.Instance().GetGameScene().renderScene,
					"fortuneguy/m_bart_waving", string.Empty, "assets/images/character/male/bart", true);
                animator.AlwaysPlay = true;
				// Only CSegmentedAnimation entries are advanced one frame and set to always play;
				// other animation types in the list are left as they are.
				List<Neuron.CAnimation> lAnims = element.Animations();
				for(int index = 0; index < lAnims.Count; index++)
				{
					Neuron.CSegmentedAnimation lAnim = lAnims[index] as Neuron.CSegmentedAnimation;
					if(lAnim != null)
					{
						lAnim.UpdateToNextFrame();
						lAnim.AlwaysPlay = true;
					}
				}
			}
		}

		/// <summary>
		/// Returns false while an active tutorial is on one of the listed steps; it returns true
		/// with no active tutorial or on any other step.
		/// </summary>
		public bool CanShowInAppUI()
		{
			bool retValue = true;
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(tutorialNumber)
				{
					// Every grouped case falls through to the single retValue = false below, so
					// hiding the UI during another step means adding one more case label anywhere
					// in this list.
					case 47:
					case 48:
					case 49:
					case 50:
					case 51:
					case 52:
					case 53:
					case 54:
					case 55:
					case 56:
					case 57:
					case 58:
					case 59:
					case 60:
					case 65:

					case 19:
					case 20:
					case 21:
					case 22:

					case 31:
					case 32:
					case 33:
					case 34:

					case 90:
					case 91:
					case 92:
					case 93:
					case 94:

					case 161:
					case 162:

					case 9201:
					case 9202:

					case 121:
					case 125: retValue = false;
						break;
				}
			}
			return retValue;
		}

		/// <summary>
		/// Chooses which element to highlight from the step number: steps 45, 123 and 9202
		/// highlight one element pair, steps 90 and 135 the other. Any unlisted step highlights
		/// nothing.
		/// </summary>
		public void ShowHighlightToTutorialOkButton(int inTutorialNumber)
		{
			switch(inTutorialNumber)
			{
				case 45:
				case 123:
				case 9202:
					HighlightUIElement(25001, 5397, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true);
					break;
				case 90:
                case 135:
					HighlightUIElement(25002, 2005, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true);
					break;					
			}
		}
		
		/// <summary>
		/// Shows step 130 only when all of these hold: user scene 0, step 130 not completed, user
		/// level exactly 9, not in local save, and server reachable. The final check stops a second
		/// call from reshowing 130 while it is already current.
		/// </summary>
		public void ShowChefStoreTutorial()
		{
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == 0 &&
				SCTutorialManager.Instance().IsTutorialStepCompleted(130u) == false &&
				SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() == 9 && !SCGameTimeManager.Instance().IsInLocalSave() && 
                SCNetworkInterface.Instance().IsServerReachable() &&
				SCTutorialManager.Instance().GetCurrentTutorialNumber() != 130)
			{
				SCTutorialManager.Instance().ShowTutorialStep(130u);
			}
		}
		
		/// <summary>
		/// Completes step 131 on a chef store tap while that step is current; taps at any other
		/// time change nothing here.
		/// </summary>
		public void ChefStoreTappedCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(tutorialNumber)
				{
					case 131: SCTutorialManager.Instance().TutorialStepCompleted();
						break;			
				}
			}
		}

		/// <summary>
		/// Returns true only when step 132 is current and the tag is 10248 or 9253; every other
		/// tag, step or inactive state yields false.
		/// </summary>
		public bool ChefStoreSceneButtonTappedCallback(uint inButtonTag)
		{
			bool retVal = false;
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(inButtonTag)
				{
					case 10248:
						if(tutorialNumber == 132)
                        {
							retVal = true;
						}
						break;
					case 9253:
						if(tutorialNumber == 132)
                        {
							retVal = true;
						}
						break;			
				}
			}
			return retVal;
		}

		/// <summary>
		/// While step 133 is current, sets the scene's follow object to id 0 before completing the
		/// step, so the follow target is reset before the next step starts.
		/// </summary>
		public void FoodTruckReachedDestinationCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(tutorialNumber)
				{
					case 133: 
                        SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);
						SCTutorialManager.Instance().TutorialStepCompleted();
						break;			
				}
			}
		}
		
		/// <summary>
		/// Same pattern as the food truck callback, for step 321: the follow object id is reset to
		/// 0, then the step is completed.
		/// </summary>
		public void CommunityTruckReachedDestinationCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(tutorialNumber)
				{
					case 321:
						SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);
						SCTutorialManager.Instance().TutorialStepCompleted();
						break;			
				}
			}
		}
		
		/// <summary>
		/// Steps 322, 323 and 327 are each completed by their own community truck or event action.
		/// Each handler ignores every other step, so the order of the community event tutorial is
		/// held by which step is current.
		/// </summary>
		public void CommunityTruckIntroDialogCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(tutorialNumber)
				{
					case 322: 
						SCTutorialManager.Instance().TutorialStepCompleted();
						break;			
				}
			}
		}
		
		public void CommunityTruckTappedCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(tutorialNumber)
				{
					case 323: 
						SCTutorialManager.Instance().TutorialStepCompleted();
						break;			
				}
			}
		}
		
		public void CommunityEventContributeButtonTappedCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(tutorialNumber)
				{
					case 327: 
						SCTutorialManager.Instance().TutorialStepCompleted();
						break;			
				}
			}
		}

		/// <summary>
		/// Steps 324, 325, 326 and 328 accept ten button tags, and step 327 accepts nine: all of
		/// the same tags except 15043. No active tutorial, or any other step, returns false.
		/// </summary>
		public bool CommunityEventDialogHandleButtonTappedCallback(int inButtonTag)
		{
			bool retVal = false;
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				if(tutorialNumber == 324 ||
					tutorialNumber == 325 ||
					tutorialNumber == 326 ||
					tutorialNumber == 328)
				{
					switch(inButtonTag)
					{
						case 15043:
						case 15047:
						case 15048:
                        case 15106:
					    case 15107:
					    case 15108:
                        case 15026:
                        case 15027:
                        case 15014:
                        case 15058:
							retVal = true;
							break;
					}
				}
				else if(tutorialNumber == 327)
				{
					switch(inButtonTag)
					{
						case 15106:
						case 15107:
					    case 15108:
					    case 15026:
                        case 15027:
                        case 15047:
                        case 15048:
                        case 15014:
                        case 15058:
							retVal = true;
							break;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Refuses food truck taps while step 133 or 134 is current; it returns true otherwise,
		/// including when no tutorial is active.
		/// </summary>
		public bool FoodTruckCanTakeTap()
		{
			bool retVal = true;
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(tutorialNumber)
				{
					case 133:
					case 134: retVal = false;
						break;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Step 141 resets the follow object id to 0 and then completes; completing 141 is also
		/// what lets RestaurantLoadedCallback offer step 145.
		/// </summary>
		public void DeliveryGuyReachedCallBoothCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(tutorialNumber)
				{
					case 141:
                        SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);
						SCTutorialManager.Instance().TutorialStepCompleted();
						break;
				}
			}
		}

		public void DeliveryGuyArrivedWithItemCallBoothCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(tutorialNumber)
				{
					case 145:
						SCTutorialManager.Instance().TutorialStepCompleted();
						break;
				}
			}
		}
		
		/// <summary>
		/// Steps 143 and 146 both advance on this same booth tap; whichever one is current gets
		/// completed.
		/// </summary>
		public void OrderNowCallBoothTappedCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(tutorialNumber)
				{
					case 143:
					case 146: SCTutorialManager.Instance().TutorialStepCompleted();
						break;			
				}
			}
		}
		
		/// <summary>
		/// True only while an active tutorial is on step 144; every other state returns false.
		/// </summary>
		public bool CanOrderItemForFree()
		{
			bool retVal = false;
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(tutorialNumber)
				{
					case 144:
						retVal = true;
						break;
				}
			}
			return retVal;		
		}

        /// <summary>
        /// Depends only on step 146 being completed, whether or not a tutorial is active now.
        /// </summary>
        public bool IsOrderNowTutorialComplete()
        {
            bool retVal = false;
            if (SCTutorialManager.Instance().IsTutorialStepCompleted(146u))
            {
                retVal = true;
            }
            return retVal;
        }
		
		/// <summary>
		/// Tag 10433 returns true during step 144 or 147, tag 10430 completes step 144, and tag
		/// 10494 completes step 147. The completing tags return false, so the caller gets true only
		/// for 10433.
		/// </summary>
		public bool OrderNowSceneButtonTappedCallback(uint inButtonTag)
		{
			bool retVal = false;
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				switch(inButtonTag)
				{
					case 10433:
						if(tutorialNumber == 144 ||
							tutorialNumber == 147)
						{
							retVal = true;
						}
						break;
					case 10430:
						if(tutorialNumber == 144)
						{
							SCTutorialManager.Instance().TutorialStepCompleted();
						}
						break;
					case 10494:
						if(tutorialNumber == 147)
						{
							SCTutorialManager.Instance().TutorialStepCompleted();
						}
						break;
				}
			}
			return retVal;
		}

		/// <summary>
		/// The first object of entity id 10107 is cast to SCVehicle. If step 151 is current and
		/// that vehicle's IsParkOn is true, 151 is completed. The current number is then reread so
		/// the later blocks see the new step in this same call. With no active tutorial, it shows
		/// step 155 if that step is still open. The method always returns true.
		/// </summary>
		public bool CateringManagerInitializedCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				List<SCGameObject> lCatererList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10107u);
				if(tutorialNumber == 151)
				{
					if(lCatererList.Count > 0)
					{
						SCVehicle lVehicle = (SCVehicle)lCatererList[0];
						if(lVehicle.IsParkOn())
						{
							SCTutorialManager.Instance().TutorialStepCompleted();
						}
					}
					// Reread after a possible completion: if completing 151 makes 152 current, the
					// 152 block below runs now instead of waiting for another call.
					tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				}
				if(tutorialNumber == 152)
				{
					if(lCatererList.Count > 0)
					{
						SCVehicle lVehicle = (SCVehicle)lCatererList[0];
						if(lVehicle.IsParkOn())
						{
							FocusCameraOnObject(lVehicle.GetObjectID());
						}
					}
					FocusCameraOnObject(0);
				}
				if(tutorialNumber == 153)
				{
					// Step 153 focuses on the first actor of subtype 11 rather than on the 10107
					// vehicle.
					List<SCGameObject> lSaladLadyList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeActor, 11u);
					if(lSaladLadyList.Count > 0)
					{
						SCGameObject lObject = lSaladLadyList[0];
						uint objectId = lObject.GetObjectID();
						FocusCameraOnObject(objectId);
					}
					FocusCameraOnObject(0);
				}
				if(tutorialNumber == 154 ||
				   tutorialNumber == 155)
				{
					if(lCatererList.Count > 0)
					{
						SCVehicle lVehicle = (SCVehicle)lCatererList[0];
						if(lVehicle.IsParkOn())
						{
							FocusCameraOnObject(lVehicle.GetObjectID());
						}
					}
					FocusCameraOnObject(0);
				}
			}
			else if(SCTutorialManager.Instance().IsTutorialStepCompleted(155u) == false)
			{
				SCTutorialManager.Instance().ShowTutorialStep(155u);
			}
			return true;
		}
		
		/// <summary>
		/// Completes step 151 from the arrival side after resetting the follow id to 0. Together
		/// with the IsParkOn check in CateringManagerInitializedCallback, 151 is completed by
		/// whichever of the two sees it current first.
		/// </summary>
		public bool CateringManagerTruckReachedCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				if(tutorialNumber == 151)
				{
					SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);
					SCTutorialManager.Instance().TutorialStepCompleted();
				}
			}
			return true;
		}
		
		/// <summary>
		/// Completes step 155, which CateringManagerInitializedCallback shows when no tutorial is
		/// active and 155 is still open.
		/// </summary>
		public bool CateringUIOpenedCallback()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
				if(tutorialNumber == 155)
				{
					SCTutorialManager.Instance().TutorialStepCompleted();
				}
			}
			return true;
		}

		/// <summary>
		/// Caterer spawning is allowed only once step 152 is completed, whether or not a tutorial
		/// is active.
		/// </summary>
		public bool CanSpawnCaterer()
		{
			return SCTutorialManager.Instance().IsTutorialStepCompleted(152u);
		}

		public bool HasShownPoolPartyTutorial()
		{
			bool retVal = false;
			if (SCTutorialManager.Instance().IsTutorialStepCompleted(271u)) 
			{
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Unlike the other HasShown queries, this one has a side effect: if step 276 is current
		/// but not completed, it completes the step yet still returns false for this call.
		/// </summary>
		bool HasShownPoolPartyStatusBoardTutorial()
		{
			bool retVal = false;
			if(SCTutorialManager.Instance().IsTutorialStepCompleted(276u)) 
			{
				retVal = true;
			}
			else if(SCTutorialManager.Instance().GetIsTutorialActive() 
				&& SCTutorialManager.Instance().GetCurrentTutorialNumber() == 276)
			{
				SCTutorialManager.Instance().TutorialStepCompleted();
			}

			return retVal;
		}

		public bool HasShownPoolPartyStatusDialogTutorial()
		{
			bool retVal = false;
			if (SCTutorialManager.Instance().IsTutorialStepCompleted(277u)) 
			{
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// True only while an active tutorial is on step 273.
		/// </summary>
		public bool IsShowingRecipePickTutorial()
		{
			bool retVal = false;
			if(SCTutorialManager.Instance().GetIsTutorialActive() &&
				SCTutorialManager.Instance().GetCurrentTutorialNumber() == 273)
			{
				retVal = true;
			}
			return retVal;
		}

		public bool IsShowingRecipeFillTutorial()
		{
			bool retVal = false;
			if(SCTutorialManager.Instance().GetIsTutorialActive() &&
				SCTutorialManager.Instance().GetCurrentTutorialNumber() == 278)
			{
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Each Show method below shows its step only if that step is not yet completed, so calls
		/// after completion do nothing.
		/// </summary>
		public void ShowPoolPartyTutorial()
		{
			if(SCTutorialManager.Instance().IsTutorialStepCompleted(271u) == false)
			{
				SCTutorialManager.Instance().ShowTutorialStep(271u);
			}
		}

		public void ShowRecipePickTutorial()
		{
			if(SCTutorialManager.Instance().IsTutorialStepCompleted(273u) == false)
			{				
				SCTutorialManager.Instance().ShowTutorialStep(273u);
			}
		}

		public void ShowPoolPartyRecipeFillTutorial()
		{
			if(SCTutorialManager.Instance().IsTutorialStepCompleted(278u) == false)
			{
				SCTutorialManager.Instance().ShowTutorialStep(278u);
			}
		}

		public void ShowPoolPartyStartPartyTutorial()
		{
			if(SCTutorialManager.Instance().IsTutorialStepCompleted(274u) == false)
			{				
				SCTutorialManager.Instance().ShowTutorialStep(274u);
			}
		}

		public void ShowPoolPartyStatusDialogTutorial()
		{
			if(SCTutorialManager.Instance().IsTutorialStepCompleted(277u) == false)
			{				
				SCTutorialManager.Instance().ShowTutorialStep(277u);
			}
		}

		/// <summary>
		/// The start button waits for step 274, the step ShowPoolPartyStartPartyTutorial shows.
		/// </summary>
		bool CanShowStartButton()
		{
			bool retVal = false;
			if(SCTutorialManager.Instance().IsTutorialStepCompleted(274u))
			{
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Completes the current step only when it is 271, 272 or 276; the three cases do the same
		/// thing, and any other pool party step is left current.
		/// </summary>
		public void RemovePoolPartyTutorial()
		{
			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();

				switch(tutorialNumber)
				{
					case 271:
						SCTutorialManager.Instance().TutorialStepCompleted();
					break;
					case 272:
						SCTutorialManager.Instance().TutorialStepCompleted();
					break;
					case 276:
						SCTutorialManager.Instance().TutorialStepCompleted();
					break;
				}
			}
		}

		/// <summary>
		/// Returns false only when three things all hold. First, the step is 17, 24 or 46, or it is
		/// 121–123 with more than one dialog in SCDialogManager.mDialogList. Second, the dialog has
		/// an SCRecipeCookScene component. Third, a tutorial is active. Example: on step 122 with a
		/// single open dialog, the step test fails and closing is allowed.
		/// </summary>
		public bool CanCloseDialog(SCDialogScene inDialog)
		{
			bool retVal = true;
			uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
			if(tutorialNumber == 17 ||
			   tutorialNumber == 24 ||
			   tutorialNumber == 46 ||
			   ((tutorialNumber == 121 || tutorialNumber == 122 || tutorialNumber == 123) && SCDialogManager.mDialogList.Count > 1))
			{
				if(inDialog != null && inDialog.gameObject.GetComponent<SCRecipeCookScene>() != null)
				{
					if(SCTutorialManager.Instance().GetIsTutorialActive())
					{
						retVal = false;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// The loop is inclusive, so it removes the seven ids 311 through 317.
		/// </summary>
		public void RemoveAllDailyCalendarEventTutorialIds()
		{
			for (int i=311;i<=317;i++)
			{
				SCTutorialManager.Instance().RemoveTutorialWithId((uint)i);
			}
		}

		/// <summary>
		/// Builds step text for the current step; any step other than 311, 325 or 326 returns an
		/// empty string. For 325 and 326, a missing config or entity also leaves the result empty.
		/// </summary>
		public string GetTutorialContent(string inContentKey)
		{
			string retValue = string.Empty;
			switch(SCTutorialManager.Instance().GetCurrentTutorialNumber())
			{
				case 311:
				{
					string eventName = CLocalizationManager.Instance().GetLocalizedStringForKey(SCDailyCalendarEventConfigManager.Instance.GetCalendarEventHeaderText(SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId()));
					retValue = CLocalizationManager.Instance().GetLocalizedStringForKey("DLY_CAL_EVT_TUT_001");
					// A lookup that comes back empty or equal to the key is treated as having no
					// text, so the caller's key is looked up instead.
					if(retValue.Length == 0 || retValue == "DLY_CAL_EVT_TUT_001")
					{	
						retValue = CLocalizationManager.Instance().GetLocalizedStringForKey(inContentKey);
					}
					retValue = Neuron.CUtilities.CStringWithFormat(retValue, new object[]{eventName});
				}
				break;
				case 325:
				{
					SCCommunityEventInfo lCommunityEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
					// GetCommunityEventInfo's result is dereferenced directly, so steps 325 and
					// 326 expect community event info to be present.
					SCCommunityEventConfig lCommunityEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(lCommunityEventInfo.GetId());
					if(lCommunityEventConfig != null)
					{
						SCGameEntity lGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)lCommunityEventConfig.GetSinkItemId());
						if(lGameEntity != null)
						{
							string eventName = CLocalizationManager.Instance().GetLocalizedStringForKey(lGameEntity.GetEntityName());
							string communityEventAbrName = CLocalizationManager.Instance().GetLocalizedStringForKey(lCommunityEventConfig.GetTextKey("CMNTY_EVNT_ABR_NAME"));
							retValue = CLocalizationManager.Instance().GetLocalizedStringForKey(inContentKey);
							// Step 325 inserts the sink item's name and the abbreviated event
							// name, in that order; step 326 below inserts only the item name.
							retValue = Neuron.CUtilities.CStringWithFormat(retValue, new object[]{eventName, communityEventAbrName});
						}
					}
				}
				break;
				case 326:
				{
					SCCommunityEventInfo lCommunityEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
					SCCommunityEventConfig lCommunityEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(lCommunityEventInfo.GetId());
					if(lCommunityEventConfig != null)
					{	
						SCGameEntity lGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)lCommunityEventConfig.GetSinkItemId());
						if(lGameEntity != null)
						{
							string eventName = CLocalizationManager.Instance().GetLocalizedStringForKey(lGameEntity.GetEntityName());
							retValue = CLocalizationManager.Instance().GetLocalizedStringForKey(inContentKey);
							retValue = Neuron.CUtilities.CStringWithFormat(retValue, new object[]{eventName});
						}
					}
				}
				break;
			}
			return retValue;
		}

		public void RemoveAllCommunityEventTutorialIds()
		{
			// The loop is inclusive, so it removes the eight ids 321 through 328, covering every
			// community event step handled above.
			for (int i=321;i<=328;i++)
			{
				SCTutorialManager.Instance().RemoveTutorialWithId((uint)i);
			}
		}

		/// <summary>
		/// Only step 85 names a collectible item, 12008; every other step returns 0.
		/// </summary>
		public int GetCollectibleItemToCollect()
        {
            int retVal = 0;
			uint lTutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
            if (lTutorialNumber == 85) 
            {
                retVal = 12008;
            }
            return retVal;
        }

        /// <summary>
        /// Steps 85, 86 and 87 each give 70 coins; every other step gives 0.
        /// </summary>
        public int GetCollectibleCoinsToCredit()
        {
            int retVal = 0;
            uint lTutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
            if (lTutorialNumber == 85 || 
                lTutorialNumber == 86 || 
                lTutorialNumber == 87) 
            {
                retVal = 70;
            }
            return retVal;
        }
    }
}
