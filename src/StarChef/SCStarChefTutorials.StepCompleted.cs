/*
 * Handles the end of a numbered tutorial step. One switch on the step number does whatever that
 * step needs to settle the screen before the next step. Many branches first call
 * SCEventManager.SendEvent and SendTutorialEvent with paired event names. Some then add
 * SendTutorialStartEvent or SendTutorialCompleteEvent. Most branches then call this partial
 * class's HighlightUIElement or HighlightObject, nearly always passing false, or its
 * RestoreActiveState and FocusCameraOnObject. Other branches find a scene by tag under the
 * user-interface scene, or game objects through SCGameObjectManager, and act on them only when
 * found, and often only when visible. Step numbers with no outer label reach an inner switch that
 * only sends analytics events.
 */
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	public partial class SCStarChefTutorials
	{
		/// <summary>
		/// The step number is unsigned, so there is no negative case. A number that matches neither
		/// this switch nor the inner default switch returns without doing anything. The method
		/// returns nothing and keeps no state of its own. Its effects are events, highlight calls
		/// and changes to scenes or objects it looks up.
		/// </summary>
		public void StarChefTutorialStepCompleted(uint inTutorialNum)
		{
			// Comments group the cases by tutorial, but C# does not care about case order, and the
			// numbers are not in sequence (for example 9210 sits among the tutorial 2 steps), so
			// search for a number rather than relying on position. All switch sections share one
			// declaration space. That is why a local declared in one case, such as lChefs in case
			// 146, can be assigned and used again in a later case.
			switch (inTutorialNum)
			{
				//Tutorial 1
				case 3:
					// After its event pair, this step passes 0 to SetFollowObjectWithID on the
					// game scene. The same call with 0 also appears in cases 47, 53, 145, 155, 272
					// and 276.
					if (inTutorialNum == 3){
						SCEventManager.Instance.SendEvent(SCEventNames.T1_WAITER_REACHED_ORDER_WHEEL, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_WAITER_REACHED_ORDER_WHEEL_APSALAR, string.Empty);
					}
						
					//Set follow object as food runner.
					SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);							
					break;
				case 4:
				case 12:
				case 29:
				case 41:
				case 284:
					// Steps 4, 12, 29, 41 and 284 share this branch. The if chain picks the event
					// pair for each of the first four. Step 284 matches none of them and sends no
					// events. All five then call HighlightObject on mOrderWheelID with false. To
					// add another order-wheel step, add its label here and, if it needs events,
					// another else-if.
					if (inTutorialNum == 4){
						SCEventManager.Instance.SendEvent(SCEventNames.T1_TAPS_ORDER_WHEEL, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_TAPS_ORDER_WHEEL_APSALAR, string.Empty);
					}
					else if (inTutorialNum == 12){
						SCEventManager.Instance.SendEvent(SCEventNames.T2_TAPPED_ON_ORDER_WHEEL, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_TAPPED_ON_ORDER_WHEEL_APSALAR, string.Empty);
					}	
					else if (inTutorialNum == 29){
						SCEventManager.Instance.SendEvent(SCEventNames.T2_ORDER_WHEEL_TAPPED_TO_SERVE_FIRST_COOKED_RECIPE, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_ORDER_WHEEL_TAPPED_TO_SERVE_FIRST_COOKED_RECIPE_APSALAR, string.Empty);
					}
					else if (inTutorialNum == 41){
						SCEventManager.Instance.SendEvent(SCEventNames.T4_TAPPED_ON_ORDERWHEEL_TO_CHECK_WHATSNEW, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_TAPPED_ON_ORDERWHEEL_TO_CHECK_WHATSNEW_APSALAR, string.Empty);
					}
							
					HighlightObject(mOrderWheelID, false);
					break;
				case 287:			
					// The identical call on 5202, 5059 with the animation type also ends cases 6
					// and 70, so these three steps leave that element in the same way.
					HighlightUIElement(5202, 5059, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);
					break;
				case 5:
					if (inTutorialNum == 5){
						SCEventManager.Instance.SendEvent(SCEventNames.T1_ORDER_PAPER_GLOW_SHOWN, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_ORDER_PAPER_GLOW_SHOWN_APSALAR, string.Empty);
					}
						
					// There is one call per highlight type on the same arguments 5202, 5040: first
					// the glow type, then the paper animation type.
					HighlightUIElement(5202, 5040, SCTutHighlightTypes.eSCTutUIElementGlowHighlight, false);
					HighlightUIElement(5202, 5040, SCTutHighlightTypes.eSCTutUIElementAnimationPaper, false);
					break;
				case 6:						
					if (inTutorialNum == 6)
					{
						// Completing this step sends two event pairs at once: the serve-button tap
						// and the customer finishing the meal. No separate step number reports the
						// second one.
						SCEventManager.Instance.SendEvent(SCEventNames.T1_ORDER_SERVE_BUTTON_TAPPED, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_ORDER_SERVE_BUTTON_TAPPED_APSALAR, string.Empty);

						SCEventManager.Instance.SendEvent(SCEventNames.T1_CUSTOMER_FINISHES_MEAL, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_CUSTOMER_FINISHES_MEAL_APSALAR, string.Empty);
					}
						
					HighlightUIElement(5202, 5059, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);
					break;
				case 8:
					if (inTutorialNum ==8){
						SCEventManager.Instance.SendEvent(SCEventNames.T1_TAPPED_ON_TABLE_TO_COLLECT_COINS, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_TAPPED_ON_TABLE_TO_COLLECT_COINS_APSALAR, string.Empty);
					}
						
					// Step 280 makes the same HighlightObject call on mTableID without sending any
					// event.
					HighlightObject(mTableID, false);
					break;
				
				
				//Tutorial 2
				case 9210:
					// Three calls: the animation and glow types on 5202, 5058, then the animation
					// type on 5202, 5050 with the extra argument 6054. Step 9211 repeats only the
					// first two.
					HighlightUIElement(5202, 5058, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);
					HighlightUIElement(5202, 5058, SCTutHighlightTypes.eSCTutUIElementGlowHighlight, false);
					HighlightUIElement(5202, 5050, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 6054);
					break;
				case 16:
					if (inTutorialNum == 16){
						SCEventManager.Instance.SendEvent(SCEventNames.T2_TAPPED_ON_CREAM_CART_BUTTON, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_TAPPED_ON_CREAM_CART_BUTTON_APSALAR, string.Empty);
					}
						// After removing highlight recipe description
					HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 4172, 5172);
					// Creamstore upsell
					HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 4172, 4172);
					// Instant wait                 
					HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 4172, 6171);                    
					// The three animation calls above differ only in their last argument (5172,
					// 4172, 6171) after the shared 4172. This arrow-type call passes 4172 alone.
					HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, false, 4172);
					break;
				// Steps 17 and 1700 have labels but empty bodies, as do 45, 43, 88, 110 and 161. A
				// labelled step with an empty body behaves the same as an unlisted number: nothing
				// happens.
				case 17:
					break;
				case 1700:
					break;																
				case 18:
				{
					// Only the first store object of subtype 1 is used. If there are none, the
					// step does nothing at all, not even its event pair, because the events are
					// sent inside the Count check.
					List<SCGameObject> lDisplayStores = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStore, 1, false);
					if (lDisplayStores.Count > 0){
						SCGameObject lDisplayStore = lDisplayStores[0];
						HighlightObject(lDisplayStore.GetObjectID(), false);
						
						//Removing Store VFX as it is no longer needed after tutorial
						CRenderElement lDisplayStoreRef= lDisplayStore.GetRenderElementRef();
						// The render child tagged 51011 under the store is detached with
						// RemoveFromParent. The null check lets the step finish whether or not
						// that child is present.
						CRenderElement lStoreVFX = lDisplayStoreRef.ChildWithTag(51011);
						if (lStoreVFX != null){
							lStoreVFX.RemoveFromParent();
						}
						if (inTutorialNum == 18){
							SCEventManager.Instance.SendEvent(SCEventNames.T2_TAPPED_ON_CREAM_STORE_BUILDING, string.Empty);
							SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_TAPPED_ON_CREAM_STORE_BUILDING_APSALAR, string.Empty);
						}
							
					}
					break;
				}
				case 45:
					break;
				case 46:
					// These events are sent unconditionally, and this step calls no highlight
					// helper.
					SCEventManager.Instance.SendEvent(SCEventNames.T4_TAPPED_CLOSE_BUTTON_IN_RECIPE_SCREEN, string.Empty);
					SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_TAPPED_CLOSE_BUTTON_IN_RECIPE_SCREEN_APSALAR, string.Empty);
					break;
					case 9212:
					// Both the animation and glow types are called on 15018, 5140, matching the
					// pair of calls used for 5202, 5058 in steps 9210 and 9211.
					HighlightUIElement(15018, 5140, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);
					HighlightUIElement(15018, 5140, SCTutHighlightTypes.eSCTutUIElementGlowHighlight, false);
					break;
				case 15:
				case 23:
				case 27:
				case 44:
				case 283:
					// Steps 15, 23, 27, 44 and 283 share this branch. Step 15 sends two pairs: the
					// soup-station tap and the start of the appliance ingredient tutorial. Step
					// 283 sends none. All five end with HighlightObject on mSoupStationID, the
					// same call steps 61 and 281 make on their own.
					if (inTutorialNum ==15){
						SCEventManager.Instance.SendEvent(SCEventNames.T2_TAPPED_ON_SOUP_STATION, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_TAPPED_ON_SOUP_STATION_APSALAR, string.Empty);

						SCEventManager.Instance.SendEvent(SCEventNames.T2_STARTED_APPLIANCE_INGREDIENT_TUTORIAL, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_STARTED_APPLIANCE_INGREDIENT_TUTORIAL_APSALAR, string.Empty);
					}
					else if (inTutorialNum == 23){
						SCEventManager.Instance.SendEvent(SCEventNames.T2_SOUP_STATION_TAPPED_TO_COOK, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_SOUP_STATION_TAPPED_TO_COOK_APSALAR, string.Empty);
					}		
					else if (inTutorialNum ==27){
						SCEventManager.Instance.SendEvent(SCEventNames.T2_SOUP_STATION_TAPPED_TO_COLLECT_RECIPE, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_SOUP_STATION_TAPPED_TO_COLLECT_RECIPE_APSALAR, string.Empty);
					}
					else if (inTutorialNum == 44){
						SCEventManager.Instance.SendEvent(SCEventNames.T4_TAPPED_ON_SOUP_STATION_TO_COOK_WHATSNEW, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_TAPPED_ON_SOUP_STATION_TO_COOK_WHATSNEW_APSALAR, string.Empty);
					}
						
					HighlightObject(mSoupStationID, false);
					break;
				case 20:
					//Highlight Ingredient Store from recipe as first tut.
					HighlightUIElement(15017, 4314, SCTutHighlightTypes.eSCTutUIElementArrowHighlight,false);
					break;
				case 1021:
					HighlightUIElement(1001, 4580, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);
					break;
				case 21:						
					if (inTutorialNum == 21){
						// Two animation-type calls on 15017, 4454 differ only in the extra
						// argument, 5102 then 6102.
						SCEventManager.Instance.SendEvent(SCEventNames.T2_CREAM_STORE_BUY_BUTTON_PRESSED, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_CREAM_STORE_BUY_BUTTON_PRESSED_APSALAR, string.Empty);
					}
						
					HighlightUIElement(15017, 4454, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 5102);
					HighlightUIElement(15017, 4454, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 6102);
					break;
				case 22:
					if (inTutorialNum == 22){
						// Along with the close-button pair, this step sends the pair that marks
						// the appliance ingredient tutorial as completed. The beginning of that
						// tutorial is reported in step 15.
						SCEventManager.Instance.SendEvent(SCEventNames.T2_CREAM_STORE_CLOSE_BUTTON_PRESSED, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_CREAM_STORE_CLOSE_BUTTON_PRESSED_APSALAR, string.Empty);

						SCEventManager.Instance.SendEvent(SCEventNames.T2_COMPLETED_APPLIANCE_INGREDIENT_TUTORIAL, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_COMPLETED_APPLIANCE_INGREDIENT_TUTORIAL_APSALR, string.Empty);
					}
						
					// SCIngredientsScene is looked up by tag 15017 and acted on only when it
					// exists and is visible. The dialog is configured first: start scale 0.001 on
					// both axes, show duration 1.5 and hide duration 1. Those settings are
					// therefore in place when HandleButtonAction(5101) runs. Cases 66 and 114
					// follow the same pattern with other tags, buttons and durations.
					SCIngredientsScene lIngrScene = CRenderElement_Ext.ChildWithTag<SCIngredientsScene>(SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15017, true);
					if (lIngrScene != null && lIngrScene.renderElement.IsVisible()){
						lIngrScene.dialogScene.SetAnimateShowHide(true);
						lIngrScene.dialogScene.SetDialogShowStartScale(CGeometry.CPointMake(0.001f, 0.001f));
						lIngrScene.dialogScene.SetShowAnimDuration(1.5f);
						lIngrScene.dialogScene.SetHideAnimDuration(1f);
						lIngrScene.HandleButtonAction(5101);
					}	
						
					break;
				case 24:
					if (inTutorialNum == 24){
						SCEventManager.Instance.SendEvent(SCEventNames.T2_COOK_BUTTON_PRESSED_IN_RECIPE_SCENE, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_COOK_BUTTON_PRESSED_IN_RECIPE_SCENE_APSALAR, string.Empty);
					}
						
					// The static IsLiteUI flag picks which elements are addressed. The full layout
					// uses 4450 with extras 5151, 6151 and 9450. The lite layout uses 4140 with
					// only 5151 and 6151. Cases 121 and 122 branch on the same flag, so any change
					// to the layouts must be carried through all three.
					if (!SCRecipeCookScene.IsLiteUI)
					{
						HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 5151);
						HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 6151);
						HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 9450);
					}
					else
					{
						HighlightUIElement(15018, 4140, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 5151);
						HighlightUIElement(15018, 4140, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 6151);
					}
					break;
				case 25:
					if (inTutorialNum == 25){
						SCEventManager.Instance.SendEvent (SCEventNames.T2_INSTANT_BUTTON_PRESSED_IN_RECIPE_SCENE, string.Empty);
						SCEventManager.Instance.SendTutorialEvent (SCEventNames.T2_INSTANT_BUTTON_PRESSED_IN_RECIPE_SCENE_APSALAR, string.Empty);
					}
						
					// The extra arguments are 4144 and 6030. 4144 is also the child tag that cases
					// 121 and 122 look for under 4140 to find the cover flow.
					HighlightUIElement(15018, 4140, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 4144, 6030);
					break;
				case 280:
					HighlightObject(mTableID, false);
					break;
				case 286:
					// GetRegisteredRestaurantTableWithPoints returns an object ID. 0 is treated as
					// no table, so HighlightObject is skipped in that case. Step 280 uses the
					// stored mTableID instead.
					uint lRegTable = SCRestaurentManager.Instance.GetRegisteredRestaurantTableWithPoints();
					if (lRegTable > 0){
						HighlightObject(lRegTable, false);
					}
					break;
				
				//Tutorial3
				case 32:
					if (inTutorialNum == 32){
						SCEventManager.Instance.SendEvent(SCEventNames.T3_TAPPED_HUD_OPEN_BUTTON, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T3_TAPPED_HUD_OPEN_BUTTON_APSALAR, string.Empty);
					}

					// RestoreActiveState(true) runs before the two highlight calls. The same call
					// appears in many later steps, including 33, 55, 112, 117, 120, 131, 134, 146,
					// 251, 258, 276, 323 and 1004.
					RestoreActiveState(true);
					HighlightUIElement(1002, 4339, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);
					HighlightUIElement(1002, 5010, SCTutHighlightTypes.eSCTutUIElementArrowHighlight,false);
					break;
				case 33:					
					if (inTutorialNum == 33){
						SCEventManager.Instance.SendEvent(SCEventNames.T3_TAPPED_HUD_TABLE_BUTTON, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T3_TAPPED_HUD_TABLE_BUTTON_APSALAR, string.Empty);
					}
						
					RestoreActiveState(true);						
					HighlightUIElement(1002, 5014, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);
					break;
				case 35:
					// The only work for this step is ShowHelpButton(true, true) on the
					// user-interface scene.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowHelpButton(true, true);
					break;
				case 281:
					HighlightObject(mSoupStationID, false);
					break;
				
				//Tutorial 4
				case 40:
				{
					// The star-up goal dialog, tag 17308, is closed only if it exists and is
					// visible. Steps 31, 1005, 181, 191 and 301 do the same, and step 31 also
					// starts a top-menu animation first.
					SCStarUpGoalDialog lDialog = CRenderElement_Ext.ChildWithTag<SCStarUpGoalDialog>(SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 17308, true);
					if(lDialog != null && lDialog.renderElement.IsVisible()){
						lDialog.CloseDialog();
					}
					break;
				}
				case 43:
					break;
				case 9211:
					HighlightUIElement(5202, 5058, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);
					HighlightUIElement(5202, 5058, SCTutHighlightTypes.eSCTutUIElementGlowHighlight, false);
					break;
				case 47:
					SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);
					break;
				case 49:
					if (inTutorialNum == 49)
					{
						SCEventManager.Instance.SendEvent(SCEventNames.T4_TAPPED_ON_SOIL_PLOT_TO_OPEN_UI, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_TAPPED_ON_SOIL_PLOT_TO_OPEN_UI_APSALAR, string.Empty);
					}
						
					// Unlike the other object lookups, which use only the first match, this loop
					// highlights every farm-item object of subtype 1. An empty list simply does
					// nothing. The event pair is sent before the lookup, so it goes out even when
					// there are no plots.
					List<SCGameObject> lPlots = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 1, false);
					foreach (SCGameObject lPlot in lPlots){
						HighlightObject(lPlot.GetObjectID(), false);
					}
					break;
				case 50:
					if (inTutorialNum == 50){
						SCEventManager.Instance.SendEvent(SCEventNames.T4_TAPPED_ON_BUY_BUTTON_TO_PURCHASE_SEEDS, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_TAPPED_ON_BUY_BUTTON_TO_PURCHASE_SEEDS_APSALAR, string.Empty);
					}						
						
					// On iPad two calls are made with extra arguments 4 and 5609, then 4 and 6609.
					// Other devices get a single call with only 4.
					if (SCUtilities.IsDeviceIPad()){
						HighlightUIElement(15013, 4067, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 4, 5609);
						HighlightUIElement(15013, 4067, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 4, 6609);
					}
					else{
						HighlightUIElement(15013, 4067, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 4);
					}											
					break;
				case 51:
					//Remove Swipe Animation								
					SCUserInterfaceManager.Instance().GetGameScene().RemoveSoilPlotSwipeAnimation();						
					break;
				case 53:
					// Step 53 sends the harvest-dialog pair, then passes 0 to
					// SetFollowObjectWithID.
					SCEventManager.Instance.SendEvent(SCEventNames.T4_HARVEST_DIALOG_IS_PRESENTED, string.Empty);
					SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_HARVEST_DIALOG_IS_PRESENTED_APSALAR, string.Empty);

					SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);						
					break;
				case 54:
					SCEventManager.Instance.SendEvent(SCEventNames.T4_GARDNER_COMPLETED_HARVESTING, string.Empty);
					SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_GARDNER_COMPLETED_HARVESTING_APSALAR, string.Empty);

					// After the harvesting-completed pair, this step makes the same
					// RemoveSoilPlotSwipeAnimation call as step 51.
					SCUserInterfaceManager.Instance().GetGameScene().RemoveSoilPlotSwipeAnimation();						
					break;
				case 55:
					RestoreActiveState(true);
					break;
				case 61:
					HighlightObject(mSoupStationID, false);
					break;
				case 66:
				{
					// SCMenuViewScene is looked up by tag 17000 without the third argument, which
					// most other lookups here pass as true. The dialog is animated out through
					// button 5255 only when visible, but the menu-card close pair below is sent in
					// every case.
					SCMenuViewScene lActiveScene = CRenderElement_Ext.ChildWithTag<SCMenuViewScene>(
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 17000);
					if (lActiveScene != null && lActiveScene.renderElement.IsVisible()){
						lActiveScene.dialogScene.SetAnimateShowHide(true);
						lActiveScene.dialogScene.SetDialogShowStartScale(CGeometry.CPointMake(0.001f, 0.001f));
						lActiveScene.dialogScene.SetShowAnimDuration(1.5f);
						lActiveScene.dialogScene.SetHideAnimDuration(1f);
						lActiveScene.HandleButtonAction(5255);
					}	
						SCEventManager.Instance.SendEvent(SCEventNames.T4_MENUCARD_CLOSE_BUTTON_TAPPED, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_MENUCARD_CLOSE_BUTTON_TAPPED_APSALAR, string.Empty);
					break;
				}
				case 65:
				{
					// Only the first object of type eSCGameEntityTypeSpecial with subtype 1 is
					// highlighted. With none, the step has no effect.
					List<SCGameObject> lTables = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeSpecial, 1, false);
					if (lTables.Count > 0){					
						SCGameObject lTable = lTables[0];						
						HighlightObject(lTable.GetObjectID(), false);
					}
					break;
				}
				case 67:
					HighlightObject(mOrderWheelID, false);
					break;
				case 70://Tomato soup serve
					if (inTutorialNum == 70){
						SCEventManager.Instance.SendEvent(SCEventNames.T4_SERVE_BUTTON_TAPPED_FOR_TOMATO_SOUP, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_SERVE_BUTTON_TAPPED_FOR_TOMATO_SOUP_APSALAR, string.Empty);
					}
					HighlightUIElement(5202, 5059, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);
					break;
				case 1004:
					RestoreActiveState(true);
					break;

				//Tutorial 5
				case 81:					
					if (inTutorialNum == 81){
						SCEventManager.Instance.SendEvent(SCEventNames.T5_TAPPED_ON_SOCIAL_BUTTON, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_TAPPED_ON_SOCIAL_BUTTON_APSALAR, string.Empty);
					}
						
					// BringSocialButtonToFront(false) and the arrow call on 0, 5649 are repeated
					// in step 251, which also calls RestoreActiveState.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().BringSocialButtonToFront(false);
					HighlightUIElement(0, 5649, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, false);
					break;
				case 84:						
					if (inTutorialNum == 84){
						SCEventManager.Instance.SendEvent(SCEventNames.T5_BOT_RESTAURENT_ICON_TAPPED, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_BOT_RESTAURENT_ICON_TAPPED_APSALAR, string.Empty);
					}
						
					// The extra arguments 1 and 10043 also appear in step 254, there with 60404
					// instead of 9032. 9032 is also the tag of the list that step 9202 reloads.
					HighlightUIElement(15029, 9032, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, false, 1, 10043);						
					break;
				case 86:
					HighlightUIElement(1003, 2077, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);
					// This arrow call and the animation call in case 258 are the only calls in the
					// method that pass true as the fourth argument. Both use 1003, 2077.
					HighlightUIElement(1003, 2077, SCTutHighlightTypes.eSCTutUIElementArrowHighlight,true);
					break;
				case 88:											
					break;
				case 89:						
					if (inTutorialNum == 89){
						SCEventManager.Instance.SendEvent(SCEventNames.T5_TAPPED_ON_SOCIAL_BUTTON_WITH_GIFT_ANIMATION, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_TAPPED_ON_SOCIAL_BUTTON_WITH_GIFT_ANIMATION_APSALAR, string.Empty);
					}
														
					// After its highlight calls, this step opens the chef circle scene with
					// ShowChefCircleScene(1, 0). Later steps under tag 15029 work inside that
					// scene.
					HighlightUIElement(0, 4717, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight,false);
					HighlightUIElement(0, 5649, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, false);						
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefCircleScene(1,0);					
					break;
				case 90:
					if (inTutorialNum == 90){
						SCEventManager.Instance.SendEvent(SCEventNames.T5_NOTIFIED_ABOUT_GIFT_FROM_BOT, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_NOTIFIED_ABOUT_GIFT_FROM_BOT_APSALAR, string.Empty);
					}
						
					HighlightUIElement(15029, 9034, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);
					break;
				case 91:
					if (inTutorialNum ==91){							
						SCEventManager.Instance.SendEvent(SCEventNames.T5_TAPPED_ON_CHECKBOX_BOT_ICON, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_TAPPED_ON_CHECKBOX_BOT_ICON_APSALAR, string.Empty);
					}
													
					HighlightUIElement(15029, 60402, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, false, 1, 9485);						
					break;
				case 92:
					if (inTutorialNum ==92){
						SCEventManager.Instance.SendEvent(SCEventNames.T5_TAPPED_ON_ACCEPT_BUTTON_IN_SOCIAL_UI, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_TAPPED_ON_ACCEPT_BUTTON_IN_SOCIAL_UI_APSALAR, string.Empty);
					}
						
					// UpdatedStarUpGoals on the user details manager is also called by steps 93
					// and 134.
					SCUserDetailsManager.Instance.UpdatedStarUpGoals();						
					break;
				case 9201:
					if (inTutorialNum == 9201){
						SCEventManager.Instance.SendEvent(SCEventNames.T5_TAPPED_ON_ADDFRIEND_TAB_IN_SOCIAL_UI, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_TAPPED_ON_ADDFRIEND_TAB_IN_SOCIAL_UI_APSALAR, string.Empty);
					}
						
					HighlightUIElement(15029, 10034, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, false);
												
					break;
				case 9202:
					if (inTutorialNum ==9202){
						SCEventManager.Instance.SendEvent(SCEventNames.T5_ADDFRIEND_INFO_DIALOG_OK_PRESSED, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_ADDFRIEND_INFO_DIALOG_OK_PRESSED_APSALAR, string.Empty);

						// Besides its own pair, this step sends the fifth-level-completed pair and
						// SendTutorialCompleteEvent. Step 100 in the inner switch makes the same
						// three calls.
						SCEventManager.Instance.SendEvent(SCEventNames.T5_FIFTH_LEVEL_TUTORIAL_COMPLETED, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_FIFTH_LEVEL_TUTORIAL_COMPLETED_APSALAR, string.Empty);
						SCEventManager.Instance.SendTutorialCompleteEvent(SCEventNames.T5_FIFTH_LEVEL_TUTORIAL_COMPLETED_APSALAR);
					}
						
					// The chef circle scene, tag 15029, is needed for everything below. If it is
					// not found, only the events above take effect. On non-iPad devices the list
					// tagged 9032 gets vertical padding 10 and is reloaded with ReloadData(false,
					// 500, false, 0.3f). ShowLoginAlert then runs on every device.
					SCChefCircleScene lScene = CRenderElement_Ext.ChildWithTag<SCChefCircleScene>(
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15029, true);
					if (lScene != null)
					{
						if (!SCUtilities.IsDeviceIPad()){
							CListElement lList = CRenderElement_Ext.ChildWithTag<CListElement>(lScene.renderElement, 9032, true);
							lList.SetVerticalBorderPadding(10);
							lList.ReloadData(false, 500, false, 0.3f);
						}
							
						//start Login Dialog
						lScene.ShowLoginAlert();
					}
					break;
				case 9203:
					HighlightUIElement(15029, 9037, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, false, 10049);								
					break;
				case 93:
					if (inTutorialNum ==93){
						SCEventManager.Instance.SendEvent(SCEventNames.T5_TAPPED_ON_CLOSE_BUTTON_IN_SOCIAL_UI, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_TAPPED_ON_CLOSE_BUTTON_IN_SOCIAL_UI_APSALAR, string.Empty);
					}
						
					SCUserDetailsManager.Instance.UpdatedStarUpGoals();
					// Besides UpdatedStarUpGoals, this step posts the kGCChefInitiate achievement
					// with the value 1.
					SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCChefInitiate,1);
					break;

				//Tutorial 6
				case 110:
					break;
				case 112:
					if (inTutorialNum ==112){
						SCEventManager.Instance.SendEvent(SCEventNames.T6_SINGER_STAGE_USER_TAPPED, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T6_SINGER_STAGE_USER_TAPPED_APSALAR, string.Empty);
					}
						
					// RestoreActiveState runs first, then HighlightObject on the mSingerStage
					// field.
					RestoreActiveState(true);																
					//Highlight special object to open the special object UI with offer
					HighlightObject(mSingerStage, false);
					break;
				case 113:
					// Two animation-type calls under 17003: one with 5686, one with 6686.
					HighlightUIElement(17003, 5686, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);
					HighlightUIElement(17003, 6686, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);
					break;
				case 114:
				{
					//Highlight HUD create table and serve button
					HighlightUIElement(17003, 4695, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 4696);
					HighlightUIElement(17003, 4695, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 4697);

					//Transition to Ingredient UI for singer upsell tut.
					SCSpecialObjectUIScene lSpecialOffers = CRenderElement_Ext.ChildWithTag<SCSpecialObjectUIScene>(SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 17003);
					if (lSpecialOffers != null && lSpecialOffers.renderElement.IsVisible())
					{
						lSpecialOffers.dialogScene.SetAnimateShowHide(true);
						lSpecialOffers.dialogScene.SetDialogShowStartScale(CGeometry.CPointMake(0.001f, 0.001f));
						lSpecialOffers.dialogScene.SetShowAnimDuration(1.5f);
						lSpecialOffers.dialogScene.SetHideAnimDuration(0.1f);
						lSpecialOffers.HandleButtonAction(5687);
					}

					break;
				}
				case 116:
					//To Higlight Coin Button Byy coins button
					HighlightUIElement(1001, 5582, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, false);
					break;
				case 117:
				{
					RestoreActiveState(true);
					//dialog background highlight
					SCStarUpGoalDialog lDialog = CRenderElement_Ext.ChildWithTag<SCStarUpGoalDialog>(SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 17308, true);
					// Steps 31, 40 and the 1005 group close this dialog only when it is visible.
					// This step requires only that it exists. It then resets the background
					// displacement, turns off the sub-background animation and shows the close
					// button.
					if (lDialog != null)
					{
						lDialog.ResetBgDisplacement();
						lDialog.ShowSubBgAnimation(false);
						lDialog.ShowCloseButton();
					}

					break;
				}
				case 119://singer redesign tut
					if (inTutorialNum == 119){
						// Steps 119 and 120 bracket one tutorial. 119 calls SendTutorialStartEvent
						// and 120 calls SendTutorialCompleteEvent, each with a name it has already
						// sent through SendTutorialEvent.
						SCEventManager.Instance.SendEvent(SCEventNames.T7_REDISIGN_TUTORIAL_STARTED, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T7_REDISIGN_TUTORIAL_STARTED_APSALAR, string.Empty);
						SCEventManager.Instance.SendTutorialStartEvent(SCEventNames.T7_REDISIGN_TUTORIAL_STARTED_APSALAR);
					}
						
					HighlightUIElement(17003, 5687, SCTutHighlightTypes.eSCTutUIElementGlowHighlight, false);
					break;
				case 120:
					if (inTutorialNum == 120)
					{
						SCEventManager.Instance.SendEvent(SCEventNames.T7_REDISIGN_TUTORIAL_COMPLETED, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T7_REDISIGN_TUTORIAL_COMPLETED_APSALAR, string.Empty);
						SCEventManager.Instance.SendTutorialCompleteEvent(SCEventNames.T7_REDISIGN_TUTORIAL_COMPLETED_APSALAR);
					}
						
					RestoreActiveState(true);
					// BringRedesignButtonToFront(false) comes after RestoreActiveState, in the
					// same order as the social button in step 251.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().BringRedesignButtonToFront(false);						
					break;
				case 121:
					if (inTutorialNum == 121){
						SCEventManager.Instance.SendEvent(SCEventNames.T_CART_TUTORIAL_SHOWN, string.Empty);
						SCEventManager.Instance.SendTutorialEvent(SCEventNames.T_CART_TUTORIAL_SHOWN_APSALAR, string.Empty);
					}
					//Highlight content for Cart upsell Tutorial.
					SCRecipeCookScene lRecipeScene = CRenderElement_Ext.ChildWithTag<SCRecipeCookScene>(
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15018, true);

					// Everything below runs only if SCRecipeCookScene, tag 15018, is found;
					// visibility is not checked here. Which element gets highlighted depends on
					// IsLiteUI and, in the full layout, on the device. SaveCurrentState runs last,
					// after the cover-flow change.
					if (lRecipeScene != null)
					{
						//Show expanded Details
						if (!SCRecipeCookScene.IsLiteUI)
						{
							HighlightUIElement(15018, 4140, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 5623);
							// The conditional picks 4623 on iPad and 10347 elsewhere. The literals
							// are int, so the result is cast to uint for the parameter.
							HighlightUIElement(15018, 4140, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, false, (uint)(SCUtilities.IsDeviceIPad()?4623:10347) );
						}
						else
						{
							//Can't highlight desc. of recipe because of lite UI.
							HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, false, 10347);
						}
						// The cover flow is the child tagged 4144 under the child tagged 4140.
						// SetCoverFlowStateForTutorial(true) is called only when that child is
						// found.
						CRenderElement lCoverFlow = lRecipeScene.renderElement.ChildWithTag(4140).ChildWithTag(4144);
						if (lCoverFlow != null)
						{
							lRecipeScene.SetCoverFlowStateForTutorial(true);
						}

						lRecipeScene.SaveCurrentState();
					}						
					break;
				case 122://Show Cook Button and highlight it
					// Step 122 repeats the lookup and the cover-flow change from step 121, with
					// its own highlight per layout. It does not call SaveCurrentState.
					SCRecipeCookScene lRecipeSceneCook = CRenderElement_Ext.ChildWithTag<SCRecipeCookScene>(
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15018, true);

					if (lRecipeSceneCook != null)
					{
						//Show Cook Buttons
						if (!SCRecipeCookScene.IsLiteUI){
							HighlightUIElement(15018, 4450, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, false, 4456);
						}
						else{
							HighlightUIElement(15018, 4140, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 5162);
						}

						CRenderElement lCoverFlow = lRecipeSceneCook.renderElement.ChildWithTag(4140).ChildWithTag(4144);
						if (lCoverFlow != null)
						{
							lRecipeSceneCook.SetCoverFlowStateForTutorial(true);
						}
					}
					break;
				case 123:																			
					SCRecipeCookScene lRecipeCookScene= CRenderElement_Ext.ChildWithTag<SCRecipeCookScene>(
						            SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement,15018, true);
									
					// Unlike steps 121 and 122, step 123 also requires the recipe scene to be
					// visible before it changes the cover-flow state.
					if (lRecipeCookScene != null && lRecipeCookScene.renderElement.IsVisible())
					{
						lRecipeCookScene.SetCoverFlowStateForTutorial(true);							
					}
					break;
				case 125://Highlight third ingredient after adding previous
					// The arrow call targets 15017, 4986 with extras 4568 and 4564. After it, the
					// ingredients scene found by tag 15017 has its sub-background animation turned
					// off.
					HighlightUIElement(15017, 4986, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, false, 4568, 4564);
					
					SCIngredientsScene lIngrEShow = CRenderElement_Ext.ChildWithTag<SCIngredientsScene>(
					        SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement,15017, true);
					lIngrEShow.ShowSubBgAnimation(false);			
					break;
				
				//Tutorial 7
				case 131:
					RestoreActiveState(true);
					//Highlight top gem store building.
					List<SCGameObject> lGemStores = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStore, 3, false);
					if (lGemStores.Count > 0){
						SCGameObject lDisplayStore = lGemStores[0];
						HighlightObject(lDisplayStore.GetObjectID(), false);
					}	
					break;
				case 134:
					RestoreActiveState(true);
					//Update UD.GetGoldAcquired for Redesign tut with same value as dialog.
					SCUserDetailsManager.Instance.UpdatedStarUpGoals();
					break;

				//Tutorial 8
				case 142:
					// Steps 142, 143, 145 and 146 all call
					// ShowBottomRightButtonsForTutorials(true) before anything else they do.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBottomRightButtonsForTutorials(true);
					break;
				case 143:
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBottomRightButtonsForTutorials(true);
					//Highlight Me acheivement in task manager
					List<SCGameObject> lMeAchievements = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10095);
					if (lMeAchievements.Count > 0){
						SCGameObject lAchievements = lMeAchievements[0];
						HighlightObject(lAchievements.GetObjectID(), false);
					}														
					break;
				case 144:
					HighlightUIElement(15048, 10494, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);
					HighlightUIElement(15048, 11493, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false);						
					break;
				case 145:
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBottomRightButtonsForTutorials(true);
					//Remove FOCUS for CHEF
					SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);
					break;
				case 146:
					RestoreActiveState(true);
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBottomRightButtonsForTutorials(true);
					//Highlight Chef
					List<SCGameObject> lChefs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeActor, 10, false);
					if (lChefs.Count > 0){
						SCGameObject lChef = lChefs[0];
						HighlightObject(lChef.GetObjectID(), false);
					}
					break;

				// tutorial 9
				case 151:
					// FocusCameraOnObject(0) is also called in steps 155, 272 and 276. In those
					// steps it is paired with SetFollowObjectWithID(0).
					FocusCameraOnObject(0);
					break;
				case 152:
					// SpawnNewCaterer is not called directly. It is scheduled on the catering
					// manager instance to run after a delay of 0.3.
					CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(SCCateringOrderManager.Instance.SpawnNewCaterer,
					                                                          SCCateringOrderManager.Instance, 0.3f);
					break;
				case 155://Highlight caterer
					FocusCameraOnObject(0);
					SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);

					List<SCGameObject> lCaterers = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10107);
					if (lCaterers.Count > 0){
						SCGameObject lCaterer = lCaterers[0];
						uint lCatObjId = lCaterer.GetObjectID();

						HighlightObject(lCatObjId, false);
					}
					break;
				
				//Tutorial 10
				case 161:
					break;
				case 31:
				{
					SCStarUpGoalDialog lDialog = CRenderElement_Ext.ChildWithTag<SCStarUpGoalDialog>(
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 17308, true);
					if (lDialog != null && lDialog.renderElement.IsVisible())
					{
						//Show StarLevel and point explain toast.
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowTopMenuInitialStarAnimation();
						lDialog.CloseDialog();
					}								
					break;
				}
				//Tutorial 11
				case 1005:
				case 181://Staff app unlocked so remove star dialog if still on screen
				case 191: //Chef income boost unlocked - close star dialog if showing
				case 301: //After chef Intro
				{
						// Steps 1005, 181, 191 and 301 share this body, which is the same as step
						// 40's.
						SCStarUpGoalDialog lDialog = CRenderElement_Ext.ChildWithTag<SCStarUpGoalDialog>(
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 17308, true);

						if (lDialog != null && lDialog.renderElement.IsVisible()){
							lDialog.CloseDialog();
						}
						break;
				}
				case 213:
					// The only work for this step is ShowStaffsSceneBottomPanel on the
					// user-interface scene.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStaffsSceneBottomPanel();
					break;
				case 232:
				{
						//Highlight Common area building.
						List<SCGameObject> lShifts = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10104);
						if (lShifts.Count > 0){
							SCGameObject lShift = lShifts[0];
							uint lShiftId = lShift.GetObjectID();
							HighlightObject(lShiftId, false);

							//Don't grey the common area building After clock used.,	
							SCTutorialManager.Instance().AddToCompletedTutorialsList(233);
						}
						break;
				}
				case 233:
				{
						//Highlight Common area building.
						List<SCGameObject> lShifts = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10104);
						if (lShifts.Count > 0){
							SCGameObject lShift = lShifts[0];
							uint lShiftId = lShift.GetObjectID();
							HighlightObject(lShiftId, false);
						}
						break;
				}
				case 242:
				{
						//Highlight apprentice chef in mid of the entrance.                
						lChefs = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10115);
						if (lChefs.Count > 0){
							SCGameObject lChef = lChefs[0];
							uint lChefId = lChef.GetObjectID();
							HighlightObject(lChefId, false);
						}
						break;
				}
				
				//Tutorial 12
				//staff digest popup showing completed
				case 251:
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().BringSocialButtonToFront(false);
					HighlightUIElement(0, 5649, SCTutHighlightTypes.eSCTutUIElementArrowHighlight, false);
					RestoreActiveState(true);
					break;
				case 253:
					// Step 253 makes only this one call, ShowChefCircleSceneClose(true).
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefCircleSceneClose(true);
					break;
				case 254:
					HighlightUIElement(15029, 60404, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 1, 10043);
					HighlightUIElement(15029, 60404, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 1, 11041);
					break;
				case 257:
					List<SCGameObject> lMenuCards = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(1003);
					if (lMenuCards.Count > 0){
						SCGameObject lMenuCard = lMenuCards[0];
						uint lMenuCardID = lMenuCard.GetObjectID();
						HighlightObject(lMenuCardID, false);							
					}
					break;
				case 258:
					RestoreActiveState(true);
					HighlightUIElement(1003, 2077, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true);
					break;
				case 261:						
					// Steps 261 and 262 make the same single call, ShowRecipeSceneClose(true).
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowRecipeSceneClose(true);
					break;
				case 262:
					//display recipe close buuton
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowRecipeSceneClose(true);
					break;
				
				//Tutorial 13
				case 272:
					//Remove focus for Chef
					FocusCameraOnObject(0);
					SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);
					break;
				case 273:
					// The recipe pick dialog, tag 15075, is acted on only when visible. Here it
					// gets the slide animation and then close control. Steps 274 and 278 also
					// enable close control on it.
					SCPoolPartyRecipePickDialog lChooseIngrediantDialog = CRenderElement_Ext.ChildWithTag<SCPoolPartyRecipePickDialog>(
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15075, true);
					if ((lChooseIngrediantDialog != null) && lChooseIngrediantDialog.renderElement.IsVisible())
					{
						//Animate Recipe list from top 
						lChooseIngrediantDialog.ShowRecipeListSlideAnimation();
						lChooseIngrediantDialog.EnableCloseControl(true);
					}
					break;
				case 274:
					SCPoolPartyRecipePickDialog lChooseIngrediantDialog1 = CRenderElement_Ext.ChildWithTag<SCPoolPartyRecipePickDialog>(
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15075, true);
					if ((lChooseIngrediantDialog1 != null) && lChooseIngrediantDialog1.renderElement.IsVisible())
					{
						//enable close button and control for this step.							
						lChooseIngrediantDialog1.EnableCloseControl(true);
					}
						
					//Highlight recipe name and image of Pickie
					HighlightUIElement(15075, 11347, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 12346);
					// The two highlight calls run whether or not the dialog was found. They differ
					// only in the last argument, 12346 then 13346.
					HighlightUIElement(15075, 11347, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, false, 13346);
						
					break;
				case 276:
					//Highlight chef after Chef search completion
					List<SCGameObject> lSearchedChef = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10162);
					if (lSearchedChef.Count > 0){
						SCGameObject lSerChef = lSearchedChef[0];
						uint lSerChefId = lSerChef.GetObjectID();
						HighlightObject(lSerChefId, false);
						FocusCameraOnObject(0);
						SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);

					}
					RestoreActiveState(true);
					break;
				case 277:
					// The only work for this step is ShowPoolPartyInfoDialog on the user-interface
					// scene.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowPoolPartyInfoDialog();
					break;
				case 278:
					SCPoolPartyRecipePickDialog lChooseIngrediantDialog2 = CRenderElement_Ext.ChildWithTag<SCPoolPartyRecipePickDialog>(
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15075, true);
					if ((lChooseIngrediantDialog2 != null) && lChooseIngrediantDialog2.renderElement.IsVisible())
					{
						//enable close button and control for this step and show add supplies.						              
						lChooseIngrediantDialog2.ShowAddSupplies(0);
						lChooseIngrediantDialog2.EnableCloseControl(true);
					}
					break;

				//tutorial 13
				// Field day event dialog open
				case 314:
					// CheckForNextTutorialAfterDelay runs only when the scene tagged 15096 is
					// present and visible; otherwise the step does nothing.
					SCDailyCalenderGoalScene lDailyCalenderGoalScene = CRenderElement_Ext.ChildWithTag<SCDailyCalenderGoalScene>(SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15096, true);
					if (lDailyCalenderGoalScene != null && lDailyCalenderGoalScene.renderElement.IsVisible())
					{
						lDailyCalenderGoalScene.CheckForNextTutorialAfterDelay();
					}
					break;
				// day event sequence is completed
				case 317:
					// DisableKeyHighlight is called on the calendar scene tagged 15089 under the
					// same visibility condition.
					SCDailyCalendarScene lDailyCalendarScene = CRenderElement_Ext.ChildWithTag<SCDailyCalendarScene>(SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15089, true);
					if (lDailyCalendarScene != null && lDailyCalendarScene.renderElement.IsVisible())
					{
						lDailyCalendarScene.DisableKeyHighlight();
					}
					break;



				//tutorial 14
				//show community market building
				case 323:
					RestoreActiveState(true);

					// The community building is looked up by entity ID 10180 after
					// RestoreActiveState, and only the first match is highlighted.
					List<SCGameObject> lComAllBuild = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10180);
					if (lComAllBuild.Count > 0)
					{
						//Highlight the community market place
						SCGameObject lComAllBuildObj = lComAllBuild[0];
						uint lComAllBuildId = lComAllBuildObj.GetObjectID();
						HighlightObject(lComAllBuildId, false);
					}
					break;
				//request counter	
				case 324:
				case 326:
				case 327:
					// Steps 324, 326 and 327 only enable the counter control. Step 325 does the
					// same and also schedules a free-contribution check.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().EnableCommunityEventCounterControl(true);
					break;
				case 325:
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().EnableCommunityEventCounterControl(true);
					// CheckCommunityEventEligibleForFreeContribution is queued on the
					// user-interface scene to run after a delay of 0.3 rather than being called at
					// once.
					CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckCommunityEventEligibleForFreeContribution,
					                                                          SCUserInterfaceManager.Instance().GetUserInterfaceScene(), 0.3f);
					break;
			
				default:
					// This switch is reached only for numbers with no outer label, and it only
					// sends events. Steps 10, 30 and 100 also call SendTutorialCompleteEvent, and
					// step 11 calls SendTutorialStartEvent, each with a name it has already sent
					// through SendTutorialEvent. A number missing here too has no effect.
					switch (inTutorialNum)
					{
						case 10:
							SCEventManager.Instance.SendEvent(SCEventNames.T1_FIRST_LEVEL_TUTORIAL_COMPLETED, string.Empty);
							SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_FIRST_LEVEL_TUTORIAL_COMPLETED_APSALAR, string.Empty);
							SCEventManager.Instance.SendTutorialCompleteEvent(SCEventNames.T1_FIRST_LEVEL_TUTORIAL_COMPLETED_APSALAR);
							break;
						case 11:
							// Step 11 sends two pairs, tutorial started and orders placed, and
							// only then the start event.
							SCEventManager.Instance.SendEvent(SCEventNames.T2_TUTORIAL_STARTED, string.Empty);
							SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_TUTORIAL_STARTED_APSALAR, string.Empty);

							SCEventManager.Instance.SendEvent(SCEventNames.T2_PLACED_NEW_ORDERS_ON_ORDERWHEEL, string.Empty);
							SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_PLACED_NEW_ORDERS_ON_ORDERWHEEL_APSALAR, string.Empty);
							SCEventManager.Instance.SendTutorialStartEvent(SCEventNames.T2_TUTORIAL_STARTED_APSALAR);
							break;
						case 14:
							SCEventManager.Instance.SendEvent(SCEventNames.T2_NOTIFIED_TO_TAP_SOUP_STATION, string.Empty);
							SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_NOTIFIED_TO_TAP_SOUP_STATION_APSALAR, string.Empty);
							break;
						case 30:
							SCEventManager.Instance.SendEvent(SCEventNames.T2_SECOND_LEVEL_TUTORIAL_COMPLETED, string.Empty);
							SCEventManager.Instance.SendTutorialEvent(SCEventNames.T2_SECOND_LEVEL_TUTORIAL_COMPLETED_APSALAR, string.Empty);
							SCEventManager.Instance.SendTutorialCompleteEvent(SCEventNames.T2_SECOND_LEVEL_TUTORIAL_COMPLETED_APSALAR);
							break;
						case 34:
							SCEventManager.Instance.SendEvent(SCEventNames.T3_TABLE_SUCCESSFULLY_PALCED, string.Empty);
							SCEventManager.Instance.SendTutorialEvent(SCEventNames.T3_TABLE_SUCCESSFULLY_PALCED_APSALAR, string.Empty);
							break;
						case 39:
							break;
						case 52:
							// Step 52 sends two pairs back to back: seeding completed and the
							// instant-complete dialog presented.
							SCEventManager.Instance.SendEvent(SCEventNames.T4_GARDNER_COMPLETED_SEEDING, string.Empty);
							SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_GARDNER_COMPLETED_SEEDING_APSALAR, string.Empty);

							SCEventManager.Instance.SendEvent(SCEventNames.T4_INSTANT_COMPLETE_DIALOG_IS_PRESENTED, string.Empty);
							SCEventManager.Instance.SendTutorialEvent(SCEventNames.T4_INSTANT_COMPLETE_DIALOG_IS_PRESENTED_APSALAR, string.Empty);
							break;
						case 83:
							SCEventManager.Instance.SendEvent(SCEventNames.T5_BOT_RESTAURENT_HIGHLIGHT_ANIM_SHOWN, string.Empty);
							SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_BOT_RESTAURENT_HIGHLIGHT_ANIM_SHOWN_APSALAR, string.Empty);
							break;
						case 87:
							SCEventManager.Instance.SendEvent(SCEventNames.T5_TAPPED_HOME_BUTTON_IN_BOT_RESTAURENT, string.Empty);
							SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_TAPPED_HOME_BUTTON_IN_BOT_RESTAURENT_APSALAR, string.Empty);
							break;
						case 100:
							SCEventManager.Instance.SendEvent(SCEventNames.T5_FIFTH_LEVEL_TUTORIAL_COMPLETED, string.Empty);
							SCEventManager.Instance.SendTutorialEvent(SCEventNames.T5_FIFTH_LEVEL_TUTORIAL_COMPLETED_APSALAR, string.Empty);
							SCEventManager.Instance.SendTutorialCompleteEvent(SCEventNames.T5_FIFTH_LEVEL_TUTORIAL_COMPLETED_APSALAR);
							break;
						case 1001:
							// Steps 1001 and 1002 report cutscene progress. Like the other numbers
							// in this switch, they touch no UI.
							SCEventManager.Instance.SendEvent(SCEventNames.T1_CUTSCENE_GETTINGSTARTED_OK_PRESSED, string.Empty);
							SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_CUTSCENE_GETTINGSTARTED_OK_PRESSED_APSALAR, string.Empty);
							break;
						case 1002:
							SCEventManager.Instance.SendEvent(SCEventNames.T1_CUTSCENE_RESTAURENT_NAME_ENTERED, string.Empty);
							SCEventManager.Instance.SendTutorialEvent(SCEventNames.T1_CUTSCENE_RESTAURENT_NAME_ENTERED_APSALAR, string.Empty);
							break;
					}
					break;
				
			}
		}

	}
}
