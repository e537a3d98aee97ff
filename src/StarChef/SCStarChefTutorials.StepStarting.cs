using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    public partial class SCStarChefTutorials
    {
        #region Public Methods

        // Tutorial Step selectors
        // Called when Tutorial Step starts executing

        public void StarChefTutorialStepStarting(uint inTutorialNum)
        {
            switch (inTutorialNum)
            {
                case 1:
                    FocusCameraOnObject(mSoupStationID);
                    RestoreActiveState(false);
                    break;
                case 40:
                case 1005:
                    StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStarUpGoalDialogUI(true);
                    break;
                case 181:
                    if (SCGameConfigManager.Instance().GetConfigId() == (uint)SCConfigIdTypes.eSCConfigBBQStarchef){
                        SCTutorialManager.Instance().
                            SetContentTextForTutorialId((uint)TutorialMessageIds.SC_BBQ_LIKES_TUT, "TUT_BBQ_GOAL_DLG_CONF_04");
                    }
                    StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStarUpGoalDialogUI(true);
                    break;
                       case 191:
	                if (SCGameConfigManager.Instance().GetConfigId() == (uint)SCConfigIdTypes.eSCConfigBBQStarchef){
	                    SCTutorialManager.Instance().
	                        SetContentTextForTutorialId((uint)TutorialMessageIds.SC_BBQ_COMMENTS_TUT, "TUT_FRH_CUIS_GOAL_DLG_CONF_04");
	                }
	                StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStarUpGoalDialogUI(true);
	                break;
                case 301:
                    StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStarUpGoalDialogUI(true);
                    break;
                case 171:
                case 172:
                    RestoreActiveState(false);
                    break;
                case 3:
                    StarChef.SCGameObjectManager.Instance.RepositionGameObject(StarChef.SCGameObjectManager.Instance.GetGameObjectFromId(mWaiterID), SCDefaults.SC_WAITER_DEFAULT_TUT_TICKET_POS); 
                    StarChef.SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(mWaiterID);
                    FocusCameraOnObject(mWaiterID);
                    break;
                case 4: 
                    FocusCameraOnObject(mOrderWheelID);
                    RestoreActiveState(false);
                    HighlightObject(mOrderWheelID, true);
                    ActivateObject(mOrderWheelID);
                    break;
                case 5:
                    StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOrderView(SCApplianceSubTypes.eSCApplianceOrderWheel);
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_ORDER_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_WAITER_TICKET, SCTutHighlightTypes.eSCTutUIElementGlowHighlight);
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_ORDER_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_WAITER_TICKET, SCTutHighlightTypes.eSCTutUIElementAnimationPaper);
                    break;
                case 6:
                    StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOrderView(SCApplianceSubTypes.eSCApplianceOrderWheel);
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_ORDER_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_ORDER_WHEEL, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight); 
                    break;
                case 12:
                case 29:
                case 41:
                case 284:
                    RestoreActiveState(false);
                    ActivateObject(mOrderWheelID);
                    break;
                case 13:
                case 9210:
                    StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOrderView(SCApplianceSubTypes.eSCApplianceOrderWheel); 
                    break;
                case 14:
                    SCEventManager.Instance.SendNonAssignedEvent(SCEventNames.T_FIRST_ORDER_PLACED_AT_TABLE, string.Empty);
                    break;                
                case 15:
                case 44:
                    FocusCameraOnObject(mSoupStationID);
                    break;
                case 17:
                case 1700:
                    List<SCGameObject> cookableObjectsList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance, (uint)SCApplianceSubTypes.eSCApplianceCookingPot, false);
                    if (cookableObjectsList.Count > 0)
                        SCUserInterfaceManager.Instance().ShowRecipePreparationUIWithID(cookableObjectsList[0].GetObjectID()); 
                    break;
                case 19: 
                    List<SCGameObject> ingredientStoreObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStore, (uint)SCStoreSubTypes.eSCStoreTypeSoupIngredientStore, false);
                    if (ingredientStoreObjects.Count > 0)
                        SCUserInterfaceManager.Instance().ShowIngredientStoreUIWithID(ingredientStoreObjects[0].GetObjectID()); 
                    break;
                case 20:
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_STORE_INGREDIENT_SELECTION_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_STORE_INGREDIENT_SELECTION_UI_INGREDIENTLIST, SCTutHighlightTypes.eSCTutUIElementArrowHighlight);
                    if (inTutorialNum == 20)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T_CART_LIST_TUTORIAL_SHOWN, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T_CART_LIST_TUTORIAL_SHOWN_APSALAR);
                    }
                    break;
                case 1021:
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_INGREDIENT_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_INGREDIENT_QUANTITY, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight);
                    break;
                case 21:
                    SCIngredientsScene ingscene =SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCIngredientsScene>((uint)SCSceneElementIDs.SC_ELEM_ID_INGREDIENT_UI,true);
                    if(ingscene!=null){
                        CCoverFlowElement cover = ingscene.renderElement.ChildWithTag<CCoverFlowElement>((uint)SCSceneElementIDs.SC_ELEM_ID_INGREDIENT_QUANTITY,true);
                        cover.renderElement.SetIsVisible(true);
                    }
                    List<SCGameObject> storeObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStore, (uint)SCStoreSubTypes.eSCStoreTypeSoupIngredientStore, false);
                    if (storeObjects.Count > 0)
                        SCUserInterfaceManager.Instance().ShowIngredientStoreUIWithID(storeObjects[0].GetObjectID()); 
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_INGREDIENT_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_INGREDIENT_START_BTN, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, (uint)SCSceneElementIDs.SC_ELEM_ID_INGREDIENT_QUANTITY_1_TIME, 0);
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_INGREDIENT_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_INGREDIENT_START_BTN, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight);
                    break;
                case 22:
                    List<SCGameObject> sObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStore, (uint)SCStoreSubTypes.eSCStoreTypeSoupIngredientStore, false);
                    if (sObjects.Count > 0)
                        SCUserInterfaceManager.Instance().ShowIngredientStoreUIWithID(sObjects[0].GetObjectID());                     
                    break;
                case 24:
                case 25:
                      List<SCGameObject> cookObjectsList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance, (uint)SCApplianceSubTypes.eSCApplianceCookingPot, false);
                      if (cookObjectsList.Count > 0)
                          SCUserInterfaceManager.Instance().ShowRecipePreparationUIWithID(cookObjectsList[0].GetObjectID()); 
                    break;
                case 30:                   
                    RestoreActiveState(true);
                    break;
                case 32:
                    RestoreActiveState(false);
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_RECIPE_COOK_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_RECIPE_COOK_SPEEDUP_BTN, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight);
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_RECIPE_COOK_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_RECIPE_COOK_CLOSE_BTN, SCTutHighlightTypes.eSCTutUIElementArrowHighlight);
                    break;
                case 33:
                    RestoreActiveState(false);
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_RECIPE_COOK_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_RECIPE_COOK_SERVE_BTN, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight);
                    break;
                case 280:
                    FocusCameraOnObject(mTableID);
                    SCEventManager.Instance.SendEvent(SCEventNames.T_FIRST_DISH_SERVED, string.Empty);
                    break;
                case 281:
                    FocusCameraOnObject(mSoupStationID);
                    HighlightObject(mSoupStationID, true);
                    break;
                case 286:
                    uint tableId = SCRestaurentManager.Instance.GetRegisteredRestaurantTableWithPoints();
                    if (tableId > 0)
                    {
                        FocusCameraOnObject(tableId);
                    }
                    break;
                case 42:
                case 43:
                case 70:
                case 9211:
                    StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOrderView(SCApplianceSubTypes.eSCApplianceOrderWheel);
                    break;
                case 9212:
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().HighlightRecipeSceneIngredients(false);
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowRecipeSceneClose(true);
                    SCRecipeCookScene scene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCRecipeCookScene>((uint)SCSceneElementIDs.SC_ELEM_ID_RECIPE_COOK_UI,true); 
                    if(scene != null && scene.renderElement.IsVisible()) {
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowTutorialButton(true,false);
                        scene.dialogScene.SetAnimateShowHide(true);
                        scene.dialogScene.SetDialogShowStartScale(CGeometry.CPointMake(0.001f,0.001f));
                        scene.dialogScene.SetShowAnimDuration(1.5f);
                        scene.dialogScene.SetHideAnimDuration(1.0f);
                        scene.HandleButtonAction(5140);
                    }
                    break;
                case 47:
                    RestoreActiveState(false);
                    SCGameObject gardnerGameObject = SCGameObjectManager.Instance.GetGameObjectFromId(mGardnerID);
                    if (mGardnerID != 0 && gardnerGameObject != null)
                    {
                        FocusCameraOnObject(mGardnerID);
                        StarChef.SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(mGardnerID);
                    }
                    else
                    {
                        List<uint> puchasedObjects = StarChef.SCGameObjectManager.Instance.GetListOfPurchasedObjectsOnScreen();

                        for (int i = 0; i < puchasedObjects.Count; i++)
                        {
                            SCGameObject go = StarChef.SCGameObjectManager.Instance.GetGameObjectFromId(puchasedObjects[i]);
                            SCGameEntity entity = go.GetGameEntityRef();
                            if (entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeActor && entity.GetEntitySubType() == (uint)SCActorSubTypes.eSCActorGardner)
                            {
                                mGardnerID = puchasedObjects[i];
                                break;
                            }
                        }
                        gardnerGameObject = SCGameObjectManager.Instance.GetGameObjectFromId(mGardnerID);
                        if (mGardnerID != 0 && gardnerGameObject != null)
                        {
                            FocusCameraOnObject(mGardnerID);
                            StarChef.SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(mGardnerID);
                        }
                    }
                    break;
                case 49:
                    RestoreActiveState(false);
                    List<SCGameObject> plotList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, (uint)SCFarmItemSubTypes.eSCFarmSubTypeSoilPlot, false);
                    if (plotList.Count > 0)
                    {
                        foreach (SCGameObject soilPlot in plotList)
                        {
                            if (soilPlot.GetSubObjects().Count == 0 && soilPlot.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateIdle)
                            {
                                FocusCameraOnObject(soilPlot.GetObjectID());
                                HighlightObject(soilPlot.GetObjectID(), true);
                                break;
                            }
                        }
                        foreach (SCGameObject soilPlot in plotList)
                        {
                            ActivateObject(soilPlot.GetObjectID());
                        }
                    }
                    break;
                case 50:
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBackyardItemsScene();
                    if (SCUtilities.IsDeviceIPad())
                    {
                        HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_BACKYARD_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_BACKYARD_UI_CONTENTCONTAINER, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, (uint)SCSceneElementIDs.SC_ELEM_ID_BACKYARD_UI_BTNCONTAINER4, (uint)SCSceneElementIDs.SC_ELEM_ID_BACKYARD_UI_ITEMLIST);
                        HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_BACKYARD_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_BACKYARD_UI_CONTENTCONTAINER, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, (uint)SCSceneElementIDs.SC_ELEM_ID_BACKYARD_UI_BTNCONTAINER4, (uint)SCSceneElementIDs.SC_ELEM_ID_BACKYARD_UI_ITEMLIST_1);
                    }
                    else
                    {
                        HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_BACKYARD_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_BACKYARD_UI_CONTENTCONTAINER, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, (uint)SCSceneElementIDs.SC_ELEM_ID_BACKYARD_UI_BTNCONTAINER4, (uint)SCSceneElementIDs.SC_ELEM_ID_BACKYARD_UI_ITEMLIST_0);
                    }
                    break;
                case 51:
                case 54:
                    {
#if !UNITY_WP8
                        SCUserInterfaceManager.Instance().GetGameScene().ShowSoilPlotSwipeAnimation();
#endif
                    }
                    break;
                case 67:
                    FocusCameraOnObject(mOrderWheelID);
                    HighlightObject(mOrderWheelID, true);
                    SCEventManager.Instance.SendEvent(SCEventNames.T_FIRST_ORDER_FOR_TABLE, string.Empty);
                    if(SCCustomerManager.Instance.GetTutorialUnbusyCustomerID() == 0xFFFFFFFF){
                        SCCustomerManager.Instance.StartTutorialUnbusyCustomersTimer();
                    }
                    break;
                case 75:
                    FocusCameraOnObject(mTableID);
                    break;
                case 80:
                    RestoreActiveState(false);
                    break;
                case 1003:
                    RestoreActiveState(false);
                    StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSocialControlWithUIAnimation();
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowHelpButton(false, false);
                    break;
                case 1004:
                    {
                        List<SCGameObject> friendsList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCActorIdForBot.MATT);
                        if (friendsList.Count > 0)
                        {
                            SCGameObject friend = friendsList[0];
                            FocusCameraOnObject(friend.GetObjectID());
                        }
                        RestoreActiveState(false);
                    }
                    break;
                case 81:
                    RestoreActiveState(false);
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().BringSocialButtonToFront(true);
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_GAME_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_SOCIAL_BTN_0, SCTutHighlightTypes.eSCTutUIElementArrowHighlight);
                    break;
                case 83:
                case 84:
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefCircleScene((int)SCChefCircleTabNames.eChefCircleSceneTabTypeFriend);
                    break;
                case 88:
                    StarChef.SCBotInfoManager.Instance.SetGiftSentByBotTime(SCConstants.BOT_ID_MATT, StarChef.SCGameTimeManager.Instance().GetCurrentTime());
                    SCUserInterfaceScene userInterfaceScene = StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                    CRenderElement giftButton = userInterfaceScene.renderElement.ChildWithTag((uint)SCSceneElementIDs.SC_ELEM_ID_SOCIAL_GIFT_BTN_0);
                    if ((int)SCUserSceneManager.Instance().GetCurrentUserScene() == (uint)SCUserSceneTag.eSCUserSceneSelf)
                    {
                        giftButton.SetIsVisible(true);
                    }
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_GAME_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_SOCIAL_GIFT_BTN_0, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight);
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_GAME_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_SOCIAL_BTN_0, SCTutHighlightTypes.eSCTutUIElementArrowHighlight);
                    break;
                case 90:
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_RECIPE_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_RECIPE_PLQ, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight);
                    break;
                case 91:
                    break;
                case 92:
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowHelpButton(true, false); 
                    break;
                case 93:
                    break;
                case 110:
                    RestoreActiveState(false);
                    break;
                case 111:                    
                    RestoreActiveState(false);
                    break;
                case 112:                    
                    RestoreActiveState(false);
                    FocusCameraOnObject(mSingerStage);
                    ActivateObject(mSingerStage);
                    HighlightObject(mSingerStage, true);
                    SCAudioManager.SC_PLAY_SFX(SCConstants.SFX_SCREECH);
                    SCGameObjectManager.Instance.CheckAndUnlockSpecialObjects();
                    SCGameObjectManager.Instance.AddSomeXpToSingerStage();
                    break;
                case 113:
                    List<SCGameObject> singerObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeSpecial, (uint)SCSpecialSubTypes.eSCSpecialTypeStage, false);
                    if (singerObjects.Count > 0)
                        SCUserInterfaceManager.Instance().ShowSpecialObjectOfType((uint)SCSpecialSubTypes.eSCSpecialTypeStage, singerObjects[0].GetObjectID());
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI_DATA, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, (uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI_GOAL_ITEM_HEADER_0, (uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI_GOAL_ITEM_0_TRIGGER);
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI_DATA, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, (uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI_GOAL_ITEM_HEADER_0, (uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI_GOAL_ITEM_0_QUANTITY);
                    SCGameObjectManager.Instance.AddSomeXpToSingerStage();
                    break;
                case 114:
                    List<SCGameObject> singerObjects1 = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeSpecial, (uint)SCSpecialSubTypes.eSCSpecialTypeStage, false);
                    if (singerObjects1.Count > 0)
                        SCUserInterfaceManager.Instance().ShowSpecialObjectOfType((uint)SCSpecialSubTypes.eSCSpecialTypeStage, singerObjects1[0].GetObjectID());
					HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI_BTN_FRAME, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, (uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI_BTN_BKGRND, (uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI_GOAL_ITEM_UNLOCK);
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI_BTN_FRAME, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, (uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI_BTN_RECIPE, (uint)SCSceneElementIDs.SC_ELEM_ID_SPECIAL_UI_BTN_RECIPE);
                    
                    break;
                case 117:
                    if (SCUserDetailsManager.Instance.GetStarRating() != 0 && SCUserDetailsManager.Instance.GetStarUpGoalCount() > 0)
                    {
                        StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStarUpGoalDialogUI(false);
                    }
                    break;
                case 120:
                    RestoreActiveState(false);
                    break;
                case 122:
                    {
                        SCRecipeCookScene cookScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCRecipeCookScene>((uint)SCSceneElementIDs.SC_ELEM_ID_RECIPE_COOK_UI, true);
                        if (cookScene != null)
                        {
                            CRenderElement coverFLow = cookScene.renderElement.ChildWithTag((uint)SCSceneElementIDs.SC_ELEM_ID_SCENE_COVER_FLOW).ChildWithTag((uint)SCSceneElementIDs.SC_ELEM_ID_IMAGE_VIEWER_ELEMENT);
                            if (coverFLow != null)
                            {                                
                                cookScene.SetCoverFlowStateForTutorial(false);
                            }
                        }

                    } 
                    break;
                case 123:
                    {
                        SCRecipeCookScene cookScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCRecipeCookScene>((uint)SCSceneElementIDs.SC_ELEM_ID_RECIPE_COOK_UI, true);
                        if (cookScene != null && cookScene.renderElement.IsVisible())
                        {
                            cookScene.SetCoverFlowStateForTutorial(false);
                        }
                    }
                    break;
                case 125:
                    if (inTutorialNum == 125)
                    {
                        SCEventManager.Instance.SendEvent(SCEventNames.T_CART_LIST_TUTORIAL_SHOWN, string.Empty);
                        SCEventManager.Instance.SendTutorialEvent(SCEventNames.T_CART_LIST_TUTORIAL_SHOWN_APSALAR);
                    }
                    break;
                case 129:
                case 130:
                    {
                        List<SCGameObject> fruitStoreObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStore, (uint)SCStoreSubTypes.eSCStoreTypeFruitStore, false);
                        if (fruitStoreObjects.Count > 0)
                        {
                            SCGameObject store = fruitStoreObjects[0];
                            FocusCameraOnObject(store.GetObjectID());
                            RestoreActiveState(false);
                        }
                    }
                    break;
                case 131:
                    {
                        List<SCGameObject> fruitStoreObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStore, (uint)SCStoreSubTypes.eSCStoreTypeFruitStore, false);
                        if (fruitStoreObjects.Count > 0)
                        {
                            SCGameObject store = fruitStoreObjects[0];
                            FocusCameraOnObject(store.GetObjectID());
                            HighlightObject(store.GetObjectID(), true);
                            ActivateObject(store.GetObjectID());
                        }
                    }
                    break;
                case 133:
                    RestoreActiveState(false);
                    StarChef.SCFoodTruckManager.Instance.CreateAFoodTruckInTerrain();
                    break;
                case 135:
                    List<SCGameObject> foodTruckObjects = SCGameObjectManager.Instance.GetGameObjects(SCGameEntityTypes.eSCGameEntityTypeTerrain,
                                                                                                      (uint)SCTerrainSubTypes.eSCTerrainTruck,
                                                                                                      (uint)SCWallPaperActorEntIds.SC_ACT_ID_FOODTRUCK_TERRAIN_1);
                    if (foodTruckObjects.Count > 0)
                    {
                        SCGameObjectManager.Instance.ShowRestaurantLikeTrophy(true);
                        SCGameObject foodTruckObject = foodTruckObjects[0];
                        FocusCameraOnObject(foodTruckObject.GetObjectID());
                        SCUserDetailsManager.Instance.PostInVogueAchievements();
                        PlayerPrefs.SetInt("can_like_rest_by_bot", 1);
                    }
                    break;
                case 141:
                    RestoreActiveState(false);
                    break;
                case 142:
                    RestoreActiveState(false);
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBottomRightButtonsForTutorials(false);
                    List<SCGameObject> davidList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCActorIdForBot.DAVID);
                    if (davidList.Count > 0)
                    {
                        SCGameObject david = davidList[0];
                        if (david != null)
                        {
                            FocusCameraOnObject(david.GetObjectID());
                        }
                    }
                    break;
                case 143:
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBottomRightButtonsForTutorials(false);
                    List<SCGameObject> chestList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCTerrainEntityIDs.SC_ENT_ID_CHEST);
                    if (chestList.Count > 0)
                    {
                        SCGameObject chest = chestList[0];
                        HighlightObject(chest.GetObjectID(), true);
                        ActivateObject(chest.GetObjectID());
                    }
                    break;
                case 144:
                    {
                        SCOrderNowScene orderNowScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCOrderNowScene>((uint)SCSceneElementIDs.SC_ELEM_ID_ORDERNOW_UI, true);
                        if (orderNowScene != null)
                        {
                            orderNowScene.SetCashToZero();
                            orderNowScene.HideCloseButtonForTutorial();
                        }
                        HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_ORDERNOW_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_ORDERNOW_BTN_2, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight);
                        HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_ORDERNOW_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_ORDERNOW_BTN_3, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight);
                    }
                    break;
                case 145:
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBottomRightButtonsForTutorials(false);
                    List<SCGameObject> chestList1 = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCTerrainEntityIDs.SC_ENT_ID_CHEST);
                    if (chestList1.Count > 0)
                    {
                        SCGameObject chest = chestList1[0];
                        if (chest != null)
                        {
                            SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(chest.GetObjectID());
                        }
                    }
                    break;
                case 146:
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBottomRightButtonsForTutorials(false);
                    List<SCGameObject> ach = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeActor, (uint)SCActorSubTypes.eSCActorAchilles, false);
                    if (ach.Count > 0)
                    {
                        SCGameObject achilles = ach[0];
                        uint achillesId = achilles.GetObjectID();
                        FocusCameraOnObject(achillesId);
                        HighlightObject(achillesId, true);
                        ActivateObject(achillesId);
                    }
                    break;
                case 147:
                    SCOrderNowScene orderNowScene1 = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCOrderNowScene>((uint)SCSceneElementIDs.SC_ELEM_ID_ORDERNOW_UI, true);
                    if (orderNowScene1 != null)
                    {
                        orderNowScene1.HideCloseButtonForTutorial();
                    }
                    break;
                case 155:
                    List<SCGameObject> cateringCaterers = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCActorIdForBot.CATERER);
                    if (cateringCaterers.Count > 0)
                    {
                        SCGameObject cateringCaterer = cateringCaterers[0];
                        uint caterer = cateringCaterer.GetObjectID();
                        HighlightObject(caterer, true);
                        SCCateringOrderManager.Instance.MoveCatererToTruckPosition((int)RegulatarTicketIds.REQUEST_TICKET_FOR_CATERING);
                    }
                    break;
                case 231:
                    List<SCGameObject> flikkersList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCActorIdForBot.FLIKKERS);
                    if (flikkersList.Count > 0)
                    {
                        SCGameObject flikkers = flikkersList[0];
                        uint flnkkersid = flikkers.GetObjectID();
                        HighlightObject(flnkkersid, true);
                        SCAudioManager.SC_PLAY_SFX(SCConstants.SFX_SCREECH);
                    }
                    break;
                case 251:
                    RestoreActiveState(false);
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().BringSocialButtonToFront(true);
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_GAME_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_SOCIAL_BTN_0, SCTutHighlightTypes.eSCTutUIElementArrowHighlight);
                    SCFriendInfoManager.Instance.AddMattHelpRequest();
                    break;
                case 252:
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefCircleScene((int)SCChefCircleTabNames.eChefCircleSceneTabTypeFriend, 0);
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefCircleSceneClose(false);
                    break;
                case 256:
                    List<SCGameObject> pH1List = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCActorIdForBot.PH1);
                    if (pH1List.Count > 0)
                    {
                        SCGameObject pH1 = pH1List[0];                        
                        FocusCameraOnObject(pH1.GetObjectID());
                        RestoreActiveState(false);
                    }
                    break;
                case SCTutorialMessageIDs.POOL_PARTY_INTRO_TUTORIAL:
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowPoolPartyIntroDialog();
                    break;
                case SCTutorialMessageIDs.POOL_PARTY_PICK_DISLAY_SELECT_TUTORIAL:                    
                case SCTutorialMessageIDs.POOL_PARTY_RECIPE_SELECT_TUTORIAL:
                    SCPoolPartyRecipePickDialog poolScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCPoolPartyRecipePickDialog>((uint)SCSceneElementIDs.SC_ELEM_ID_POOL_PARTY_RECIPE_PICK_UI, true);
                    if (poolScene != null && poolScene.renderElement.IsVisible())
                        poolScene.EnableCloseControl(false);
                    break;
                case SCTutorialMessageIDs.POOL_PARTY_RECIPE_PICK_SELECT_SCREEN:
                    SCPoolPartyRecipePickDialog poolScene1 = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCPoolPartyRecipePickDialog>((uint)SCSceneElementIDs.SC_ELEM_ID_POOL_PARTY_RECIPE_PICK_UI, true);
                    if (poolScene1 != null && poolScene1.renderElement.IsVisible())
                        poolScene1.EnableCloseControl(false);
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_POOL_PARTY_RECIPE_PICK_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_POOL_PARTY_RECIPE_PICK_UI_CAROUSEL, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, (uint)SCSceneElementIDs.SC_ELEM_ID_POOL_PARTY_RECIPE_PICK_ITEMS_LEFT, 0);
                    HighlightUIElement((uint)SCSceneElementIDs.SC_ELEM_ID_POOL_PARTY_RECIPE_PICK_UI, (uint)SCSceneElementIDs.SC_ELEM_ID_POOL_PARTY_RECIPE_PICK_UI_CAROUSEL, SCTutHighlightTypes.eSCTutUIElementAnimationHighlight, true, (uint)SCSceneElementIDs.SC_ELEM_ID_POOL_PARTY_RECIPE_PICK_ITEMS_RIGHT, 0);
                    break;
                case SCTutorialMessageIDs.POOL_PARTY_RECIPE_PICK_SELECT_SWIPE_TUTORIAL:
                    RestoreActiveState(false);
                    break;
                case 313:
                    SCDailyCalendarScene redeemGiftScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCDailyCalendarScene>((uint)SCSceneElementIDs.SC_ELEM_ID_DAILY_CALENDER_UI, true);
                    if (redeemGiftScene != null && redeemGiftScene.renderElement.IsVisible())
                        redeemGiftScene.ShowTutorialArrow();
                    break;
                case 315:
                    SCDailyCalenderGoalScene contributeCalenderGoalTutorial = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCDailyCalenderGoalScene>((uint)SCSceneElementIDs.SC_ELEM_ID_DAILY_CALENDER_GOAL_UI, true);
                    if (contributeCalenderGoalTutorial != null && contributeCalenderGoalTutorial.renderElement.IsVisible())
                        contributeCalenderGoalTutorial.CreditAndShowFreeContributionAndAnimation();
                    break;
                case 316:
                    SCDailyCalenderGoalScene contributeCalenderGoalTutorial1 = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCDailyCalenderGoalScene>((uint)SCSceneElementIDs.SC_ELEM_ID_DAILY_CALENDER_GOAL_UI, true);
                    if (contributeCalenderGoalTutorial1 != null && contributeCalenderGoalTutorial1.renderElement.IsVisible())
                        contributeCalenderGoalTutorial1.HighlightContributebutton();
                    break;
                case 321:
                    RestoreActiveState(false);
                    break;
                case 322:
                    List<SCGameObject> schubertsList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCActorIdForBot.SCHUBERTS);
                    if (schubertsList.Count > 0)
                    {
                        SCGameObject schuberts = schubertsList[0];
                        uint schubertsId = schuberts.GetObjectID();
                        FocusCameraOnObject(schubertsId);
                    }
                    break;
                case 323:
                    List<SCGameObject> schubertsObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCActorIdForBot.SCHUBERTS);
                    if (schubertsObjects.Count > 0)
                    {
                        SCGameObject achilles = schubertsObjects[0];
                        uint achillesId = achilles.GetObjectID();
                        FocusCameraOnObject(achillesId);
                        HighlightObject(achillesId, true);
                        ActivateObject(achillesId);
                    }
                    break;
                case 324:
                case 325:
                case 326:
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().EnableCommunityEventCounterControl(false);
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().SelectCommunityEventPersonalTab();
                    break;
                case 327:
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().EnableCommunityEventCounterControl(false);
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventContributeTapTutorial();
                    break;
                case 329:
                    List<SCGameObject> schubertsList1 = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCActorIdForBot.SCHUBERTS);
                    if (schubertsList1.Count > 0)
                    {
                        SCGameObject schuberts = schubertsList1[0];
                        uint schubertsId = schuberts.GetObjectID();
                        FocusCameraOnObject(schubertsId);
                    }
                    break;
            }
        }
        #endregion

    }
}
