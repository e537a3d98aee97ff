/*
 * Drives the tutorial from player input: OK presses on tutorial dialogs, the waiter reaching the
 * order wheel, order generation, taps on the order wheel, order tickets and the serve button, and
 * the order view updating or closing. Each handler reads the current tutorial number from the
 * SCTutorialManager singleton and switches on it, so that step number is the shared state that
 * decides what a callback does. Most branches send a pair of events, a plain one and its _APSALAR
 * counterpart, then call TutorialStepCompleted to advance; some first change scene objects, the
 * camera or the waiter. GenerateOrderCallback returns a scripted order or null, and the bool
 * callbacks return true only on the paths they list. A few branches advance twice in one call when
 * the following step is already satisfied.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    public partial class SCStarChefTutorials
    {
        /// <summary>
        /// Handles the OK press on the dialog for tutorial step inTutorialNum. Most cases send the
        /// plain event and its _APSALAR tutorial event for that dialog, then call
        /// TutorialStepCompleted. Steps that open or close a tutorial block also send
        /// SendTutorialStartEvent or SendTutorialCompleteEvent with the block's _APSALAR name. A
        /// number without a case falls to default, which just advances. A new step that needs
        /// nothing but advancing therefore needs no case of its own.
        /// </summary>
        public void StarChefTutorialOkButtonPressed(UInt32 inTutorialNum)
        {
            switch (inTutorialNum)
            {
                // Step 1 opens the first tutorial block. It records the block start and the
                // welcome dialog press, and marks the start with SendTutorialStartEvent.
                case 1:
                    SCEventManager.Instance.SendEvent(SCEventNames.T1_TUTORIAL_STARTED, string.Empty);
                    SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_TUTORIAL_STARTED_APSALAR, string.Empty);
                    SCEventManager.Instance.SendEvent(SCEventNames.T1_WELCOME_DIALOG_OK_PRESSED, string.Empty);
                    SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_WELCOME_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    SCEventManager.Instance.SendTutorialStartEvent(SCEventNames.T1_TUTORIAL_STARTED_APSALAR);
                    // mTableID is queued for the waiter before the step advances, so the table is
                    // already listed when the next step runs.
                    SCWaiterManager.Instance.AddToTablesToAttend(mTableID);
                    SCTutorialManager.Instance().TutorialStepCompleted();
                    break;

                // Step 2 queues the same table and sends the order wheel start and waiting order
                // events. While steps 2 to 4 are current, GenerateOrderCallback builds the
                // scripted order for recipe 7002.
                case 2:
                    if (inTutorialNum == 2)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T1_ORDERWHEEL_TUTORIAL_STARTED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_ORDERWHEEL_TUTORIAL_STARTED_APSALAR, string.Empty);
                        SCEventManager.Instance.SendEvent(SCEventNames.T1_WAITING_ORDER_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_WAITING_ORDER_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    }
                    SCWaiterManager.Instance.AddToTablesToAttend(mTableID);
                    SCTutorialManager.Instance().TutorialStepCompleted();
                    break;

                // Steps 3 and 65 share the tail: both hide the tutorial and neither calls
                // TutorialStepCompleted, so this press does not move past them. Step 3 does
                // nothing else here; it advances in WaiterReachedOrderWheelCallback when the
                // waiter reaches the order wheel.
                case 3:
                case 65:
                    if (inTutorialNum == 65)
                    {
                        // Only step 65 looks up special objects of subtype 1 and asks the UI to
                        // show the first one by its object ID. With an empty list nothing is
                        // shown, but the three menu card events are still sent.
                        List<SCGameObject> dishDispensers = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeSpecial, 1, false);

                        if (dishDispensers.Count > 0)
                        {
                            SCGameObject dishDispenser = dishDispensers[0];

                            SCUserInterfaceManager.Instance().ShowSpecialObjectOfType(1, dishDispenser.GetObjectID());
                        }

                        SCEventManager.Instance.SendEvent(SCEventNames.T4_MENUCARD_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_MENUCARD_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_MENUCARD_ADDEDTOMENU_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    }

                    // Hiding without TutorialStepCompleted leaves the current step for later
                    // callbacks to act on.
                    SCTutorialManager.Instance().HideTutorial();
                    break;

                // Step 66 advances without sending events. OrderWheelTappedCallback also lists 66,
                // so either input can move past it.
                case 66:
                    if (inTutorialNum == 66)
                    {
                        SCTutorialManager.Instance().TutorialStepCompleted();
                    }
                    break;

                // Step 1701 adds 2 to the goodies count and plays the collection animation for the
                // same count of 2. The events below are sent at once, while the advance is
                // scheduled for later, so they are recorded before the step changes.
                case 1701:
                {
                    SCUserDetailsManager.Instance.AddToGoodiesCount(2, false);

                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGoodiesCollectionAnimation(2);

                    // PerformSelectorOnObjectAfterDelay runs TutorialStepCompleted on the tutorial
                    // manager 1.5 seconds from now instead of straight away. Until then the
                    // current step stays at 1701.
                    CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(SCTutorialManager.Instance().TutorialStepCompleted), SCTutorialManager.Instance(), 1.5f);

                    if (inTutorialNum == 1701)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T2_TAPPED_ON_COLLECT_BUTTON_GOODIE_DIALOG, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_TAPPED_ON_COLLECT_BUTTON_GOODIE_DIALOG_APSALAR, string.Empty);
                    }
                }
                break;

                // Steps 7, 14, 28, 47 and 48 follow the plain pattern: send the dialog's event
                // pair, then advance. Step 47 also sends the backyard block start pair, but no
                // start marker.
                case 7:
                {
                    SCEventManager.Instance.SendEvent(SCEventNames.T1_TAP_TO_COLLECT_COINS_DIALOG_OK_PRESSED, string.Empty);
                    SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_TAP_TO_COLLECT_COINS_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                case 14:
                {
                    SCEventManager.Instance.SendEvent(SCEventNames.T2_INTRODUCED_TO_LINECOOK, string.Empty);
                    SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_INTRODUCED_TO_LINECOOK_APSALAR, string.Empty);
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Step 19 finds the ingredients scene by tag 15017 under the UI scene's render
                // element, makes a set of its children visible, restarts the sub background
                // animation with false and advances.
                case 19:
                {
                    if (inTutorialNum == 19)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T2_CREAM_STORE_WELCOME_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_CREAM_STORE_WELCOME_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    }

                    SCIngredientsScene ingredientsScene = CRenderElement_Ext.ChildWithTag<SCIngredientsScene>(SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15017, true);

                    // Each child tag is looked up twice, once to test for null and once to show
                    // it. A tag absent from the scene is skipped and the rest are still shown.
                    if (ingredientsScene.renderElement.ChildWithTag(4108) != null)
                    {
                        ingredientsScene.renderElement.ChildWithTag(4108).SetIsVisible(true);
                    }

                    if (ingredientsScene.renderElement.ChildWithTag(4313) != null)
                    {
                        ingredientsScene.renderElement.ChildWithTag(4313).SetIsVisible(true);
                    }
                    if (ingredientsScene.renderElement.ChildWithTag(4314) != null)
                    {
                        ingredientsScene.renderElement.ChildWithTag(4314).SetIsVisible(true);
                    }
                    if (ingredientsScene.renderElement.ChildWithTag(4472) != null)
                    {
                        ingredientsScene.renderElement.ChildWithTag(4472).SetIsVisible(true);
                    }
                    if (ingredientsScene.renderElement.ChildWithTag(4564) != null)
                    {
                        ingredientsScene.renderElement.ChildWithTag(4564).SetIsVisible(true);
                    }
                    if (ingredientsScene.renderElement.ChildWithTag(4470) != null)
                    {
                        ingredientsScene.renderElement.ChildWithTag(4470).SetIsVisible(true);
                    }
                    if (ingredientsScene.renderElement.ChildWithTag(4471) != null)
                    {
                        ingredientsScene.renderElement.ChildWithTag(4471).SetIsVisible(true);
                    }
                    if (ingredientsScene.renderElement.ChildWithTag(4563) != null)
                    {
                        ingredientsScene.renderElement.ChildWithTag(4563).SetIsVisible(true);
                    }
                    if (ingredientsScene.renderElement.ChildWithTag(4565) != null)
                    {
                        ingredientsScene.renderElement.ChildWithTag(4565).SetIsVisible(true);
                    }
                    if (ingredientsScene.renderElement.ChildWithTag(10244) != null)
                    {
                        ingredientsScene.renderElement.ChildWithTag(10244).SetIsVisible(true);
                    }

                    ingredientsScene.ShowSubBgAnimation(false);

                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Step 20 looks up the same ingredients scene as step 19 and calls
                // ShowSubBgAnimation(false). Unlike step 19, it shows no children and it hides the
                // tutorial before advancing.
                case 20:
                {
                    if (inTutorialNum == 20)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T2_CREAM_STORE_CART_TUTORIAL_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_CREAM_STORE_CART_TUTORIAL_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    }

                    SCIngredientsScene ingredientsScene = CRenderElement_Ext.ChildWithTag<SCIngredientsScene>(SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15017, true);

                    ingredientsScene.ShowSubBgAnimation(false);

                    SCTutorialManager.Instance().HideTutorial();

                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                case 28:
                {
                    SCEventManager.Instance.SendEvent(SCEventNames.T2_FIRST_DISH_COOKED_WELCOM_DIALOG_OK_PRESSED, string.Empty);
                    SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_FIRST_DISH_COOKED_WELCOM_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Step 40 advances once on every press.
                case 40:
                {
                    if (inTutorialNum == 40)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T4_TOLD_TO_WAIT_FOR_NEW_ORDER, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_TOLD_TO_WAIT_FOR_NEW_ORDER_APSALAR, string.Empty);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();

                    // If recipe 7001 already has a nonzero AlreadyOrderedCount, a second
                    // TutorialStepCompleted skips the following step in the same press. With a
                    // count of 0, only one step passes.
                    if (SCOrderManager.Instance.AlreadyOrderedCount(7001, false) > 0)
                    {
                        SCTutorialManager.Instance().TutorialStepCompleted();
                    }
                }
                break;

                // Step 45 finds the recipe cook scene by tag 15018, starts its sub background
                // animation with 1 and then advances.
                case 45:
                {
                    if (inTutorialNum == 45)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T4_TOMATO_SOUP_INFO_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_TOMATO_SOUP_INFO_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    }

                    SCRecipeCookScene recipeCookScene = CRenderElement_Ext.ChildWithTag<SCRecipeCookScene>(SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15018, true);

                    recipeCookScene.ShowSubBgAnimation(1);

                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                case 47:
                {
                    SCEventManager.Instance.SendEvent(SCEventNames.T4_BACKYARD_TUTORIAL_STARTED, string.Empty);
                    SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_BACKYARD_TUTORIAL_STARTED_APSALAR, string.Empty);
                    SCEventManager.Instance.SendEvent(SCEventNames.T4_GARDNER_WELCOME_DIALOG_OK_PRESSED, string.Empty);
                    SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_GARDNER_WELCOME_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                case 48:
                {
                    SCEventManager.Instance.SendEvent(SCEventNames.T4_GARDNER_SECOND_INFO_DIALOG_OK_PRESSED, string.Empty);
                    SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_GARDNER_SECOND_INFO_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Steps 55, 82, 85, 86, 88, 94, 111, 112, 114, 1000 and 1021 send their dialog
                // pair and advance, with no other side effects.
                case 55:
                {
                    if (inTutorialNum == 55)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T4_BACKYARD_TUTORIAL_COMPLETED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_BACKYARD_TUTORIAL_COMPLETED_APSALAR, string.Empty);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Step 75 records the good luck dialog press and also closes the fourth level
                // block. It sends the completed pair and SendTutorialCompleteEvent.
                case 75:
                {
                    if (inTutorialNum == 75)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T4_GOODLUCK_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_GOODLUCK_DIALOG_OK_PRESSED_APSALAR, string.Empty);

                        SCEventManager.Instance.SendEvent(SCEventNames.T4_FOURTH_LEVEL_TUTORIAL_COMPLETED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_FOURTH_LEVEL_TUTORIAL_COMPLETED_APSALAR, string.Empty);
                        // The complete markers in steps 35, 75 and 115 pair with the start markers
                        // sent in steps 1, 31, 80, 110, 162 and 1005.
                        SCEventManager.Instance.SendTutorialCompleteEvent(SCEventNames.T4_FOURTH_LEVEL_TUTORIAL_COMPLETED_APSALAR);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Step 31 sends three pairs at once: the third block start with its start marker,
                // the object placement start, and the new table dialog press.
                case 31:
                {
                    if (inTutorialNum == 31)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T3_TUTORIAL_STARTED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T3_TUTORIAL_STARTED_APSALAR, string.Empty);
                        SCEventManager.Instance.SendTutorialStartEvent(SCEventNames.T3_TUTORIAL_STARTED_APSALAR);

                        SCEventManager.Instance.SendEvent(SCEventNames.T3_OBJECT_PLACEMENT_TUTORIAL_STARTED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T3_OBJECT_PLACEMENT_TUTORIAL_STARTED_APSALAR, string.Empty);

                        SCEventManager.Instance.SendEvent(SCEventNames.T3_PLACE_NEW_TABLE_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T3_PLACE_NEW_TABLE_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    }

                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Step 35 closes both the object placement part and the third level block. It
                // sends two pairs and the complete marker, then advances.
                case 35:
                {
                    SCEventManager.Instance.SendEvent(SCEventNames.T3_OBJECT_PLACEMENT_TUTORIAL_COMPLETE, string.Empty);
                    SCEventManager.Instance.SendTutorialEvent(SCEventNames.T3_OBJECT_PLACEMENT_TUTORIAL_COMPLETE_APSALAR, string.Empty);

                    SCEventManager.Instance.SendEvent(SCEventNames.T3_THIRD_LEVEL_TUTORIAL_COMPLETED, string.Empty);
                    SCEventManager.Instance.SendTutorialEvent(SCEventNames.T3_THIRD_LEVEL_TUTORIAL_COMPLETED_APSALAR, string.Empty);
                    SCEventManager.Instance.SendTutorialCompleteEvent(SCEventNames.T3_THIRD_LEVEL_TUTORIAL_COMPLETED_APSALAR);
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Step 162 sends SendTutorialStartEvent with the goal dialog event name rather
                // than a block start name.
                case 162:
                {
                    SCEventManager.Instance.SendEvent(SCEventNames.T3_TUTORIAL_GOALDIALOGSHOWN, string.Empty);
                    SCEventManager.Instance.SendTutorialEvent(SCEventNames.T3_TUTORIAL_GOALDIALOGSHOWN_APSALAR, string.Empty);
                    SCEventManager.Instance.SendTutorialStartEvent(SCEventNames.T3_TUTORIAL_GOALDIALOGSHOWN_APSALAR);
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Step 80 and step 1005 both send the fifth level start pair and start marker.
                // Step 80 also records the add friends dialog press.
                case 80:
                {
                    if (inTutorialNum == 80)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T5_FIFTH_LEVEL_TUTORIAL_STARTED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_FIFTH_LEVEL_TUTORIAL_STARTED_APSALAR, string.Empty);
                        SCEventManager.Instance.SendEvent(SCEventNames.T5_NOTIFIED_TO_ADD_FRIENDS_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_NOTIFIED_TO_ADD_FRIENDS_DIALOG_OK_PRESSED_APSALAR, string.Empty);

                        SCEventManager.Instance.SendTutorialStartEvent(SCEventNames.T5_FIFTH_LEVEL_TUTORIAL_STARTED_APSALAR);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();

                }
                break;

                // Step 181 sends only the plain event, with no _APSALAR pair.
                case 181:
                {
                    if (inTutorialNum == 181)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T5_FIFTH_LEVEL_TUTORIAL_EXPLORE_FRENCH_CUISNE, string.Empty);
                    }
                }
                // TutorialStepCompleted sits outside the braces but still before this case's
                // break, so step 181 advances on every press.
                SCTutorialManager.Instance().TutorialStepCompleted();
                break;

                case 82:
                {
                    if (inTutorialNum == 82)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T5_ADDFRIEND_DIALOG_OK_BUTTON_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_ADDFRIEND_DIALOG_OK_BUTTON_PRESSED_APSALAR, string.Empty);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                case 85:
                {
                    if (inTutorialNum == 85)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T5_BOT_RESTAURENT_WELCOME_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_BOT_RESTAURENT_WELCOME_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                case 86:
                {
                    if (inTutorialNum == 86)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T5_NOTIFIED_OF_HOME_BUTTON, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_NOTIFIED_OF_HOME_BUTTON_APSALAR, string.Empty);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                case 88:
                {
                    if (inTutorialNum == 88)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T5_FRIEND_NOTIFICATION_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_FRIEND_NOTIFICATION_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Step 191 also sends only a plain event before advancing.
                case 191:
                {
                    if (inTutorialNum == 191)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T6_SIXTH_LEVEL_TUTORIAL_COOK_BBQ_SERVING, string.Empty);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                case 94:
                {
                    if (inTutorialNum == 94)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T5_GOODIES_PANEL_INFO_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_GOODIES_PANEL_INFO_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Step 110 records the congratulations press and then opens the sixth block with
                // its start pair and marker. That block is closed by step 115.
                case 110:
                {
                    if (inTutorialNum == 110)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T6_STARUP_TUTORIAL_CONGRATS_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T6_STARUP_TUTORIAL_CONGRATS_DIALOG_OK_PRESSED_APSALAR, string.Empty);

                        SCEventManager.Instance.SendEvent(SCEventNames.T6_TUTORIAL_STARTED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T6_TUTORIAL_STARTED_APSALAR, string.Empty);

                        SCEventManager.Instance.SendTutorialStartEvent(SCEventNames.T6_TUTORIAL_STARTED_APSALAR);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                case 111:
                {
                    if (inTutorialNum == 111)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T6_GETCLASSY_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T6_GETCLASSY_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                case 112:
                {
                    if (inTutorialNum == 112)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T6_SINGER_STAGE_INFO_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T6_SINGER_STAGE_INFO_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                case 114:
                {
                    if (inTutorialNum == 114)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T6_SINGER_STAGE_COLLECT_BUTTON_INFO_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T6_SINGER_STAGE_COLLECT_BUTTON_INFO_DIALOG_OK_PRESSED_APSALAR, string.Empty);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Step 115 records the upgrade info press and closes the sixth block with the
                // completed pair and SendTutorialCompleteEvent.
                case 115:
                {
                    if (inTutorialNum == 115)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T6_SINGER_STAGE_UPGRADE_INFO_DIALOG_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T6_SINGER_STAGE_UPGRADE_INFO_DIALOG_OK_PRESSED_APSALAR, string.Empty);

                        SCEventManager.Instance.SendEvent(SCEventNames.T6_TUTORIAL_COMPLETED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T6_TUTORIAL_COMPLETED_APSALAR, string.Empty);
                        SCEventManager.Instance.SendTutorialCompleteEvent(SCEventNames.T6_TUTORIAL_COMPLETED_APSALAR);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                case 1000:
                {
                    if (inTutorialNum == 1000)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T1_CUTSCENE_JOURNEY_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_CUTSCENE_JOURNEY_OK_PRESSED_APSALAR, string.Empty);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                case 1005:
                {
                    if (inTutorialNum == 1005)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T5_FIFTH_LEVEL_TUTORIAL_STARTED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_FIFTH_LEVEL_TUTORIAL_STARTED_APSALAR, string.Empty);

                        SCEventManager.Instance.SendTutorialStartEvent(SCEventNames.T5_FIFTH_LEVEL_TUTORIAL_STARTED_APSALAR);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                case 1021:
                {
                    if (inTutorialNum == 1021)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T2_GOODIE_INTRODUCTION_OK_PRESSED, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_GOODIE_INTRODUCTION_OK_PRESSED_APSALAR, string.Empty);
                    }
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Step 277 looks up the pool party status dialog by tag 15076. It closes that
                // dialog only when the dialog is found and its render element is visible.
                case 277:
                {
                    SCPoolPartyStatusDialog poolStatusScene = CRenderElement_Ext.ChildWithTag<SCPoolPartyStatusDialog>(SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15076, true);

                    if (poolStatusScene != null && poolStatusScene.renderElement.IsVisible() == true)
                    {
                        poolStatusScene.dialogScene.CloseDialog();
                    }

                    // The advance happens whether or not a dialog was closed, so a missing or
                    // hidden dialog does not stall the tutorial.
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Step 312 acts as if the redeem scene's own OK button were tapped, but only when
                // the scene with tag 15090 is found and visible. It then advances in every case.
                case 312:
                {
                    SCDailyCalendarRedeemRewardScene redeemScene = CRenderElement_Ext.ChildWithTag<SCDailyCalendarRedeemRewardScene>(SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15090, true);

                    if (redeemScene != null && redeemScene.renderElement.IsVisible() == true)
                    {
                        redeemScene.RedeemSceneOkButtonTapped();
                    }

                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Step 314 has its own case but behaves the same as default.
                case 314:
                {
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                break;

                // Any other step number just advances.
                default:
                    SCTutorialManager.Instance().TutorialStepCompleted();
                    break;
            }
        }

        /// <summary>
        /// Re-applies camera focus for the active tutorial step. Only step 131 acts: the camera is
        /// focused on the first store object of subtype 3. With no active tutorial, another step,
        /// or no such object, nothing happens.
        /// </summary>
        public void ResetTutorialOnMultitask()
        {
            if (SCTutorialManager.Instance().GetIsTutorialActive())
            {
                // The unsigned step number is cast to int for the switch. A value above
                // int.MaxValue would become negative and match no case.
                int inTutorialNum = (int)SCTutorialManager.Instance().GetCurrentTutorialNumber();

                switch (inTutorialNum)
                {
                    case 131:
                        {
                            List<SCGameObject> cashregisters = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStore, 3, false);

                            if (cashregisters.Count > 0)
                            {
                                SCGameObject cashregister = cashregisters[0];

                                FocusCameraOnObject(cashregister.GetObjectID());
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Advances the tutorial when the waiter reaches the order wheel during step 3, 11 or 171.
        /// At any other step, or with no active tutorial, the arrival is ignored.
        /// </summary>
        public void WaiterReachedOrderWheelCallback()
        {
            if (SCTutorialManager.Instance().GetIsTutorialActive())
            {
                UInt32 inTutorialNum = SCTutorialManager.Instance().GetCurrentTutorialNumber();

                switch (inTutorialNum)
                {
                    // Step 3's OK press only hides the tutorial, so this arrival is what moves the
                    // tutorial past step 3.
                    case 3:
                    case 11:
                    case 171:
                        {
                            SCTutorialManager.Instance().TutorialStepCompleted();
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the scripted order for inTableID while a tutorial step needs one, otherwise
        /// returns null. Null comes back when no tutorial is active, when the current level has no
        /// details, or when the step has no case. The XP reward is derived from the current level's
        /// goal XP.
        /// </summary>
        public SCOrder GenerateOrderCallback(UInt32 inTableID)
        {
            SCOrder pOrder = null;

            if (SCTutorialManager.Instance().GetIsTutorialActive())
            {
                UInt32 inTutorialNum = SCTutorialManager.Instance().GetCurrentTutorialNumber();

                // Level details are fetched for the user's current level. A level with no config
                // skips all cases and leaves pOrder null.
                int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                SCGameLevel currentLevelDetails = SCGameLevelConfigManager.Instance().GetDetailsOfLevel((UInt32)currentLevelNumber);

                if (currentLevelDetails != null)
                {
                    switch (inTutorialNum)
                    {
                        // Steps 2 to 4 order one unit of recipe 7002. XP is goal XP times 1.1,
                        // truncated by the int cast, so a goal of 200 gives 220 and a goal of 15
                        // gives 16. Coins use the level's minimum coins per order.
                        case 2:
                        case 3:
                        case 4:
                            {
                                uint xp = currentLevelDetails.GetGoalXP();

                                pOrder = new SCOrder(inTableID);
                                pOrder.SetXpPoints((int)(xp * 1.1f));
                                pOrder.SetCoinPoints(currentLevelDetails.GetMinCoinsPerOrder());

                                SCDeliverableItem delItem = new SCDeliverableItem();
                                delItem.mRecipeID = 7002;
                                delItem.mCount = 1;

                                pOrder.AddToOrderList(delItem);
                            }
                            break;

                        // Steps 11 and 12 use the same recipe, count and 1.1 factor, but a fixed
                        // 70 coins instead of the level minimum.
                        case 11:
                        case 12:
                            {
                                uint xp = currentLevelDetails.GetGoalXP();

                                pOrder = new SCOrder(inTableID);
                                pOrder.SetXpPoints((int)(xp * 1.1f));
                                pOrder.SetCoinPoints(70);

                                SCDeliverableItem delItem = new SCDeliverableItem();
                                delItem.mRecipeID = 7002;
                                delItem.mCount = 1;

                                pOrder.AddToOrderList(delItem);
                            }
                            break;

                        // Steps 40, 41 and 171 scale XP by 1.2, so a goal of 200 gives 240, pay 70
                        // coins and mark the order for the tutorial.
                        case 40:
                        case 41:
                        case 171:
                            {
                                uint xp = currentLevelDetails.GetGoalXP();

                                pOrder = new SCOrder(inTableID);
                                pOrder.SetXpPoints((int)(xp * 1.2f));
                                pOrder.SetCoinPoints(70);
                                pOrder.MarkedForTutorail(true);

                                SCDeliverableItem delItem = new SCDeliverableItem();

                                // The recipe is the first entry of the game state's new recipes
                                // when that list has any entries, otherwise 7001. For example, new
                                // recipes [7005, 7008] gives 7005.
                                if (SCGameStateManager.Instance.GetNewRecipes().Count > 0)
                                {
                                    delItem.mRecipeID = (uint)SCGameStateManager.Instance.GetNewRecipes()[0];
                                }
                                else
                                {
                                    delItem.mRecipeID = 7001;
                                }

                                // The count is set to 0 here, unlike the 1 used in the other
                                // cases.
                                delItem.mCount = 0;

                                pOrder.AddToOrderList(delItem);
                            }
                            break;

                        default:
                            break;
                    }
                }
            }

            return pOrder;
        }

        /// <summary>
        /// Advances when the order wheel is tapped during one of the listed steps. Other steps, or
        /// no active tutorial, ignore the tap.
        /// </summary>
        public void OrderWheelTappedCallback()
        {
            if (SCTutorialManager.Instance().GetIsTutorialActive())
            {
                UInt32 inTutorialNum = SCTutorialManager.Instance().GetCurrentTutorialNumber();

                switch (inTutorialNum)
                {
                    case 4:
                    case 12:
                    case 29:
                    case 41:
                    case 66:
                    case 67:
                    case 284:
                        {
                            SCTutorialManager.Instance().TutorialStepCompleted();

                            // The step is read again because TutorialStepCompleted has just
                            // changed it. If the new step is 67, it is completed too, so a tap at
                            // step 66 that leads to 67 passes both in one call.
                            inTutorialNum = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                            if (inTutorialNum == 67)
                            {
                                SCTutorialManager.Instance().TutorialStepCompleted();
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Lets the tutorial shape the order view while it updates. Returns true on the paths that
        /// set it up and false otherwise. Outside an active tutorial it can still start step 70
        /// once step 65 is done.
        /// </summary>
        public bool OrderViewSceneUpdateCallback(object inScene)
        {
            bool success = false;

            // inScene is cast directly, so it must be an SCOrderViewScene or null. Any other type
            // throws InvalidCastException.
            SCOrderViewScene orderViewScene = (SCOrderViewScene)inScene;

            if (SCTutorialManager.Instance().GetIsTutorialActive())
            {
                UInt32 inTutorialNum = SCTutorialManager.Instance().GetCurrentTutorialNumber();

                switch (inTutorialNum)
                {
                    // Step 5 only adds the XP and coin details to the order view and reports true.
                    // The step advances in OrderTicketTappedCallback.
                    case 5:
                        {
                            orderViewScene.AddOrderXPAndCoinDetails();

                            success = true;
                        }
                        break;

                    // Step 13 highlights UI element 5202/5050 with the animation highlight, but
                    // success stays false.
                    case 13:
                        {
                            HighlightUIElement(5202, 5050, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 6054, 0);
                        }
                        break;

                    // Step 42 chooses which pending order wheel order to show, shows its details
                    // and may speed up the soup station's cooking.
                    case 42:
                        {
                            List<SCOrder> pendingOrders = SCOrderManager.Instance.GetPendingOrders(SCApplianceSubTypes.eSCApplianceOrderWheel);
                            uint desOrderIndex = 0;

                            // If the first pending order is marked, index 0 is shown. If it is
                            // not, ticket 0 is reset and index 1 is shown instead. This expects at
                            // least one pending order, and a second one when the first is
                            // unmarked.
                            if (pendingOrders[0].GetIsMarked() == false)
                            {
                                orderViewScene.ResetOrderTicket(0);
                                desOrderIndex = 1;
                            }
                            orderViewScene.SetCurrentOrderIndex(desOrderIndex);

                            orderViewScene.AddOrderXPAndCoinDetails();
                            orderViewScene.ShowOrderDetails();

                            SCGameObject cookStation = SCGameObjectManager.Instance.GetGameObjectFromId(mSoupStationID);
                            // The cast keeps null as null, so a missing station or a station with
                            // no associated chef skips the speed up of slot 0.
                            SCCookingStationObject cookApp = (SCCookingStationObject)cookStation;

                            if (cookApp != null && cookApp.GetAssociatedChef() != null)
                            {
                                cookApp.SpeedupCookForSlot(0);
                            }

                            success = true;
                        }
                        break;

                    default:
                        break;
                }
            }
            else if (SCTutorialManager.Instance().IsTutorialStepCompleted(70) == false && SCTutorialManager.Instance().IsTutorialStepCompleted(65) == true)
            {
                // When no tutorial is active, step 70 is shown if step 65 is completed and step 70
                // is not. The ticket is chosen as in step 42, but ticket 0 is not reset. The view
                // then shows details and highlights 5202/5059.
                SCTutorialManager.Instance().ShowTutorialStep(70);

                List<SCOrder> pendingOrders = SCOrderManager.Instance.GetPendingOrders(SCApplianceSubTypes.eSCApplianceOrderWheel);
                uint desOrderIndex = 0;

                if (pendingOrders[0].GetIsMarked() == false)
                {
                    desOrderIndex = 1;
                }
                orderViewScene.SetCurrentOrderIndex(desOrderIndex);

                orderViewScene.AddOrderXPAndCoinDetails();
                orderViewScene.ShowOrderDetails();

                HighlightUIElement(5202, 5059, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, 0, 0);

                success = true;
            }

            return success;
        }

        /// <summary>
        /// Reports whether closing the order view falls within a tutorial step.
        /// </summary>
        public bool OrderViewSceneClosedCallback()
        {
            bool success = false;

            if (SCTutorialManager.Instance().GetIsTutorialActive())
            {
                uint inTutorialNum = SCTutorialManager.Instance().GetCurrentTutorialNumber();

                switch (inTutorialNum)
                {
                    // Steps 5, 6, 12, 13, 42 and 43 return true and do not advance.
                    case 5:
                    case 6:
                    case 12:
                    case 13:
                    case 42:
                    case 43:
                        {
                            success = true;
                        }
                        break;

                    // Steps 70, 9210 and 9211 advance on close but return false, like every
                    // unlisted step and the inactive case.
                    case 70:
                    case 9210:
                    case 9211:
                        {
                            SCTutorialManager.Instance().TutorialStepCompleted();
                        }
                        break;

                    default:
                        break;
                }
            }

            return success;
        }

        /// <summary>
        /// Handles a tap on an order ticket. Step 5 advances and returns false. The steps listed
        /// from 42 to 285 return true without advancing. Any other step, or no active tutorial,
        /// returns false.
        /// </summary>
        public bool OrderTicketTappedCallback()
        {
            bool success = false;

            if (SCTutorialManager.Instance().GetIsTutorialActive())
            {
                uint inTutorialNum = SCTutorialManager.Instance().GetCurrentTutorialNumber();

                switch (inTutorialNum)
                {
                    case 5:
                        {
                            SCTutorialManager.Instance().TutorialStepCompleted();
                        }
                        break;

                    case 42:
                    case 43:
                    case 70:
                    case 9211:
                    case 281:
                    case 282:
                    case 283:
                    case 284:
                    case 285:
                        {
                            success = true;
                        }
                        break;

                    default:
                        break;
                }
            }

            return success;
        }

        /// <summary>
        /// Handles the serve button for steps 6, 70 and 287, reading the current step afresh for
        /// each test. At other steps, or with no active tutorial, nothing changes.
        /// </summary>
        public bool ServeButtonTappedCallback()
        {
            bool success = false;

            if (SCTutorialManager.Instance().GetIsTutorialActive())
            {
                if (SCTutorialManager.Instance().GetCurrentTutorialNumber() == 6)
                {
                    // At step 6 the waiter is moved to SC_WAITER_DEFAULT_TUT_SERVE_POS before the
                    // active state is restored and the tutorial is hidden.
                    SCGameObjectManager.Instance.RepositionGameObject(SCGameObjectManager.Instance.GetGameObjectFromId(mWaiterID), SCDefaults.SC_WAITER_DEFAULT_TUT_SERVE_POS);

                    RestoreActiveState(false);

                    SCTutorialManager.Instance().HideTutorial();
                    // The game camera follows the waiter from here, and only then does the step
                    // advance.
                    SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(mWaiterID);
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                else if (SCTutorialManager.Instance().GetCurrentTutorialNumber() == 70)
                {
                    SCTutorialManager.Instance().TutorialStepCompleted();
                }
                else if (SCTutorialManager.Instance().GetCurrentTutorialNumber() == 287)
                {
                    // Step 287 only repositions the waiter. It does not advance, so the step stays
                    // current after the tap.
                    SCGameObjectManager.Instance.RepositionGameObject(SCGameObjectManager.Instance.GetGameObjectFromId(mWaiterID), SCDefaults.SC_WAITER_DEFAULT_TUT_SERVE_POS);
                }
            }

            return success;

        }

    }
}
