/*
 * Runs a restaurant customer through its visit as a message-driven state. Messages arriving in
 * OnMessage set mCustomerState and queue move and order tasks. These tasks walk the character to a
 * table chair or a counter seat, and then through ordering, eating and leaving. While any task is
 * queued, messages go only to the front task and, if it declines them, to the base state, never to
 * the stage branches here. Timed steps are chained by sending delayed messages back to the same
 * character: OrderServed leads to DoneEating, then to ExitRestaurant, whose last move calls
 * ExitRestaurantMoveEnded. RestoreState and LoadSaveState rebuild tasks, table visuals and pending
 * messages from a saved stage plus the table and chair IDs held on the character object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Neuron;
using UnityEngine;

namespace StarChef
{
    /// <summary>
    /// Customer behaviour built on SCState, using its task queue mTaskQ, QueueTask and RemoveTasks;
    /// any message not claimed here is handed on to base.OnMessage.
    /// </summary>
    public class SCCustomerState : SCState
    {
    	/// <summary>
    	/// Object ID of the customer character. It is set by the one-argument constructor and by
    	/// the DoneEating branch. It is read by ExitRestaurantMoveEnded, RestoreState,
    	/// LoadSaveState and the counter callbacks, which have no message to take the ID from.
    	/// </summary>
    	protected uint mCustomerID;
        /// <summary>
        /// Current stage of the visit. Most table messages set it, the expression messages only act
        /// on it when it is waiting for food, and RestoreState and LoadSaveState choose their
        /// rebuild path from it. None of the counter branches change it.
        /// </summary>
        protected SCCustomerStateTypes mCustomerState;

        /// <summary>
        /// Starts with no stage set; mCustomerID stays at zero until a DoneEating message stores
        /// the receiver's ID.
        /// </summary>
        public SCCustomerState ()
        {
            mCustomerState = SCCustomerStateTypes.eSCNone;
        }
        
        /// <summary>
        /// Records the customer ID only; mCustomerState keeps its field default instead of being
        /// set to eSCNone explicitly.
        /// </summary>
        public SCCustomerState (uint inCustomerID)
        {
            mCustomerID = inCustomerID;
        }

        public override void Exit ()
        {
        }

        /// <summary>
        /// Returns true when the message was consumed. The tutorial handler is asked first, then
        /// the front queued task, then the stage branches below, and finally base.OnMessage if
        /// nothing has claimed it.
        /// </summary>
        public override bool OnMessage (SCMessage inMsg)
        {
            // A true result from the tutorial callback ends handling at once, so neither a task
            // nor a stage branch sees the message.
            if(SCTutorialManager.Instance().GetTutorialHandler().CustomerOnMessageCallback(inMsg))
            {
                return true;
            }

            bool queueTask = false;
            // While the queue is non-empty only the front task gets the message, so none of the
            // branches below can act until earlier queued tasks are gone.
            if(mTaskQ.Count > 0)
            {
                queueTask = mTaskQ[0].HandleMessage(inMsg);
            }
            else
            {
                // Table seating: the sender is the table and the receiver is the customer. The
                // customer is added to the area first, so the area count includes it and count
                // minus one picks the chair sub-object. For example, a table already holding two
                // customers gives a count of 3 and sub-object index 2.
                if(inMsg.GetId() == SCMessagesID.eSCMessageMoveToChair)
                {
                    mCustomerState = SCCustomerStateTypes.eSCMovingToChair;
                    SCCharacterObject sccharacter = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
                    SCGameObject scgameObject = SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetSenderId());

                    scgameObject.AddCustomerToArea(sccharacter.GetObjectID());
                    // Reports the sender table to the restaurant manager; ExitRestaurantMoveEnded
                    // makes the matching CustomerExitedFromTable call.
                    SCRestaurentManager.Instance.CustomerEnteredToTheTable(inMsg.GetSenderId());

                    SCUtilityItem tableRef = (SCUtilityItem)scgameObject.GetGameEntityRef();
                    int customerCount = scgameObject.GetCustomersInArea().Count;
                    SCGameObject sitObj = SCGameObjectManager.Instance.GetGameObjectFromId(scgameObject.GetSubObjects()[customerCount - 1]);

                    // The chair's sub-item index selects the table's sub-item info. If that
                    // sub-item is rotated, customerDirNormal moves the walk target one tile lower
                    // in y from the chair tile.
                    CSize tableDimension = tableRef.GetDimension();
                    SCSubItemInfo scSubItemInfo = tableRef.GetSubItems()[sitObj.GetIndexOfSubItem()];
                    CPoint customerDirNormal = CGeometry.CPointZero;
                    if(scSubItemInfo.mIsRotated == true)
                    {
                        customerDirNormal.y = -1.0f;
                    }

                    CPoint vEntryPoint;
                    // Chairs at sub-item index 0 or 2 approach from a point one table width left
                    // and one cell gap up; other indices use one width left and one height down.
                    // For a table at (10,5) with width 2, height 3 and cell gap 1, index 0 gives
                    // (8,6) and index 1 gives (8,2).
                    if(sitObj.GetIndexOfSubItem() == 0 || sitObj.GetIndexOfSubItem() == 2)
                    {
                        vEntryPoint = new CPoint(-1.0f*tableDimension.width, tableRef.GetCellGap());
                    }
                    else
                    {
                        vEntryPoint = new CPoint(-1.0f*tableDimension.width, -1.0f*tableDimension.height);
                    }
                    CPoint middlePoint = SCUtilities.AddCPoints(scgameObject.GetTilePosition(), vEntryPoint);
                    vEntryPoint = SCUtilities.AddCPoints(scgameObject.GetTilePosition(), vEntryPoint);
                    SCGameEntity scCharGameRef = sccharacter.GetGameEntityRef();
                    int moveSpeed = scCharGameRef.GetMoveSpeed();
                    // A move speed of zero on the entity is replaced by the default customer walk
                    // speed; the same rule appears on every route in this class.
                    if(moveSpeed == 0)
                    {
                        moveSpeed = SCDefaults.SC_CUSTOMER_WALK_SPEED;
                    }
                    // During tutorial numbers 40 and 171 the customer walks at the higher default
                    // speed instead.
                    uint presentTutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                    if(presentTutorialNumber == 40 || presentTutorialNumber == 171)
                    {
                        moveSpeed = SCDefaults.SC_CUSTOMER_WALK_SPEED_HIGH;
                    }
                    // The table and chair IDs are stored on the character so the exit route,
                    // ExitRestaurantMoveEnded and LoadSaveState can find the seat without the
                    // original message.
                    sccharacter.SetTableID(scgameObject.GetObjectID());
                    sccharacter.SetChairID(sitObj.GetObjectID());
                    CPoint vMoveToPos = SCUtilities.AddCPoints(sitObj.GetTilePosition(), customerDirNormal);
                    // Tasks run in queue order: walk to the approach point, walk onto the chair
                    // target with the walk expression, then the place-order task for this
                    // customer, table and chair.
                    SCMoveTask moveTask = new SCMoveTask(sccharacter, vEntryPoint, moveSpeed, true);
                    QueueTask(moveTask);
                    if(CGeometry.CPointEqualToPoint(vEntryPoint, middlePoint) == false)
                    {
                        SCMoveTask middlemoveTask = new SCMoveTask(sccharacter, middlePoint, moveSpeed, false);
                        QueueTask(middlemoveTask);
                    }
                    SCMoveTask moveToCounterTask = new SCMoveTask(sccharacter, vMoveToPos, moveSpeed, false);
                    moveToCounterTask.SetWalkExpressionName("walk");
                    QueueTask(moveToCounterTask);

                    SCPlaceOrderTask placeTask = new SCPlaceOrderTask(inMsg.GetReceiverId(), inMsg.GetSenderId(), sitObj.GetObjectID());
                    QueueTask(placeTask);
                    
                    queueTask = true;
                }

                // Counter seating: the idx entry of the info dictionary picks the seat, and a
                // missing info dictionary means seat 0. The Dictionary indexer throws if the
                // dictionary exists but has no idx key.
                if(inMsg.GetId() == SCMessagesID.eSCMessageMoveCustomerToCounter)
                {
                    SCCharacterObject sccharacter = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
                    SCGameObject scgameObject = SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetSenderId());

                    scgameObject.AddCustomerToArea(sccharacter.GetObjectID());
                    
                    Dictionary<string, object> infoDict = inMsg.GetInfo();
                    int itemIdx = 0;
                    if(infoDict != null)
                    {
                        itemIdx = Convert.ToInt32(infoDict["idx"]);
                    }
                    // The seat index, not an object ID, is stored as the chair ID.
                    // ReachedCounterSittingPlace and MoveToCounterExitPlace read it back as an
                    // index.
                    sccharacter.SetTableID(scgameObject.GetObjectID());
                    sccharacter.SetChairID((uint)itemIdx);

                    // The approach point is one tile right of the counter and 2, 4, 6 or 8 tiles
                    // down for seats 0 to 3; any other index leaves the y offset at 0. For a
                    // counter at (20,10), seat 2 gives (21,4), and the next move goes one tile
                    // left to (20,4).
                    CPoint vCharPos = new CPoint(1.0f, 0);
                    switch(itemIdx)
                    {
                    case 0:
                        vCharPos.y = -2.0f;
                        break;
                    case 1:
                        vCharPos.y = -4.0f;
                        break;
                    case 2:
                        vCharPos.y = -6.0f;
                        break;
                    case 3:
                        vCharPos.y = -8.0f;
                        break;
                    }
                    CPoint vEntryPoint = SCUtilities.AddCPoints(scgameObject.GetTilePosition(), vCharPos);
                    SCGameEntity scCharGameRef = sccharacter.GetGameEntityRef();
                    int moveSpeed = scCharGameRef.GetMoveSpeed();
                    if(moveSpeed == 0)
                    {
                        moveSpeed = SCDefaults.SC_CUSTOMER_WALK_SPEED;
                    }
                    SCMoveTask moveTask = new SCMoveTask(sccharacter, vEntryPoint, moveSpeed, true);
                    QueueTask(moveTask);

                    CPoint vMoveToPos = SCUtilities.AddCPoints(vEntryPoint, new CPoint(-1.0f, 0));
                    SCMoveTask tableTask = new SCMoveTask(sccharacter, vMoveToPos, moveSpeed, false);
                    // When this last move ends, ReachedCounterSittingPlace seats the character
                    // inside the counter's render element, finding the character through
                    // mCustomerID.
                    tableTask.SetTaskDidEndSelector(new CSelectorWithParam(ReachedCounterSittingPlace));
                    QueueTask(tableTask);
                    
                    queueTask = true;
                }

                // Only the stage changes for this message; nothing is queued.
                if(inMsg.GetId() == SCMessagesID.eSCMessagePlaceOrder)
                {
                    mCustomerState = SCCustomerStateTypes.eSCPlacingOrder;
                    queueTask = true;
                }

                if(inMsg.GetId() == SCMessagesID.eSCMessageOrderReceived)
                {
                    mCustomerState = SCCustomerStateTypes.eSCWaitingForFood;

                    // The receiver is the seated customer, shown sitting while it waits for its
                    // food.
                    SCGameObject sitGameObject = SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
                    SCCharacterObject character = (SCCharacterObject)sitGameObject;
                    character.SetCurrentExpression("sitting");
                    
                    queueTask = true;
                }

				// SitProperly, Laugh and StopLaunging change the expression only while the
				// customer waits for food. All three are consumed in any stage, so none of them
				// reaches base.OnMessage.
				if(inMsg.GetId() == SCMessagesID.eSCMessageSitProperly)
				{
					SCGameObject sitGameObject = SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
					SCCharacterObject character = (SCCharacterObject)sitGameObject;
					
					if(mCustomerState == SCCustomerStateTypes.eSCWaitingForFood)
					{
						character.PlayNextExpression("sitting", true);
					}
					
					queueTask = true;
				}
				
				if(inMsg.GetId() == SCMessagesID.eSCMessageLaugh)
				{
					SCGameObject sitGameObject = SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
					SCCharacterObject character = (SCCharacterObject)sitGameObject;
					
					if(mCustomerState == SCCustomerStateTypes.eSCWaitingForFood)
					{
						character.SetCurrentExpression("laugh");
						// Sends StopLaunging to the same character with a delay of 4. If the stage
						// has moved on by then, that message is consumed without touching the
						// expression.
						SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageStopLaunging, sitGameObject.GetObjectID(), sitGameObject.GetObjectID(), 4, null, false);
					}
					
					queueTask = true;
				}
				
				if(inMsg.GetId() == SCMessagesID.eSCMessageStopLaunging)
				{
					SCGameObject sitGameObject = SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
					SCCharacterObject character = (SCCharacterObject)sitGameObject;
					
					if(mCustomerState == SCCustomerStateTypes.eSCWaitingForFood)
					{
						character.SetCurrentExpression("sitting");
					}
					
					queueTask = true;
				}

                // Serving starts the eating timer: DoneEating goes to the customer after 10, or
                // after 4 while a tutorial is active. Only a customer on chair sub-item 0 adds one
                // to the served count for notes, so other chairs at the same table add nothing.
                if(inMsg.GetId() == SCMessagesID.eSCMessageOrderServed)
                {
                    mCustomerState = SCCustomerStateTypes.eSCEatingFood;

                    SCGameObject customer = SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
                    SCCharacterObject ccharacter = (SCCharacterObject)customer;
                    ccharacter.SetCurrentExpression("eating");
                    ccharacter.SetWaitingForFood(false);

                    SCGameObject sitObj = SCGameObjectManager.Instance.GetGameObjectFromId(ccharacter.GetChairID());
                    uint chairIndex = (uint)sitObj.GetIndexOfSubItem();
                    if(chairIndex == 0)
                    {
                        SCUserDetailsManager.Instance.AddOrderServedForNote(1);
                    }

                    // The delay value is passed as-is to DispatchMessage; the tutorial check
                    // replaces it, it does not scale it.
                    int eatingtime = 10;
                    if(SCTutorialManager.Instance().GetIsTutorialActive() == true) {
                        eatingtime = 4;
                    }
                    SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageDoneEating, customer.GetObjectID(), customer.GetObjectID(), eatingtime, null, false);
                    queueTask = true;
                }

                if(inMsg.GetId() == SCMessagesID.eSCMessageCounterOrderRecieved)
                {
                    SCGameObject customer = SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
                    SCCharacterObject ccharacter = (SCCharacterObject)customer;
                    ccharacter.SetCurrentExpression("drinking");

                    // Drinking lasts 240 plus a whole number from -30 to 29, because the integer
                    // Random.Range excludes its upper bound of 60. DoneEatingAtCounter therefore
                    // arrives after 210 to 269.
                    float eatTime = 240.0f;
                    int rndTime = UnityEngine.Random.Range(0, 60)-30;
                    eatTime += rndTime;
                    SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageDoneEatingAtCounter, customer.GetObjectID(), customer.GetObjectID(), eatTime, null, false);
                    queueTask = true;
                }

                // Storing the receiver in mCustomerID lets ExitRestaurantMoveEnded and
                // RestoreState find the customer later. ExitRestaurant follows after 1.5, and the
                // happy stage lets a restore resume at the leaving step.
                if(inMsg.GetId() == SCMessagesID.eSCMessageDoneEating)
                {
                    SCGameObject customer = SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
                    SCCharacterObject ccharacter = (SCCharacterObject)customer;
                    ccharacter.SetCurrentExpression("happy");
                    mCustomerID = inMsg.GetReceiverId();
                    SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageExitRestaurant, customer.GetObjectID(), customer.GetObjectID(), 1.5, null, false);
                    mCustomerState = SCCustomerStateTypes.eSCHappyAfterEating;
                    queueTask = true;
                }

                // Counter customers leave through MoveToCounterExitPlace. queueTask stays false in
                // this branch, so the message is also passed to base.OnMessage.
                if(inMsg.GetId() == SCMessagesID.eSCMessageDoneEatingAtCounter)
                {
                    MoveToCounterExitPlace();
                }

                // Leaving a table happens in three steps: undo the seating visuals, possibly flag
                // the table for cleaning and a note, then queue the walk out.
                if(inMsg.GetId() == SCMessagesID.eSCMessageExitRestaurant)
                {
                    mCustomerState = SCCustomerStateTypes.eSCExitting;
                    SCCharacterObject ccharacter = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
                    ccharacter.SetFlipped(false);
                    // The table and chair come from the IDs stored on the character at seating
                    // time, so both must still be set when this message arrives.
                    SCGameObject tableGameObject = SCGameObjectManager.Instance.GetGameObjectFromId(ccharacter.GetTableID());
                    SCUtilityItem tableRef = (SCUtilityItem)tableGameObject.GetGameEntityRef();
                    CSize tableDimension = tableRef.GetDimension();
                    SCGameObject sitGameObject = SCGameObjectManager.Instance.GetGameObjectFromId(ccharacter.GetChairID());
                    SCUtilityItem sitObj = (SCUtilityItem)sitGameObject.GetGameEntityRef();

                    // The chair's item element holds placeholder children tagged per animation
                    // place. For each placeholder that carries an item child, the child moves onto
                    // the character's element and the placeholder is cleared and hidden. This
                    // reverses the seating done in LoadSaveState.
                    CRenderElement tableEle = sitGameObject.GetRenderElementRef();
                    CRenderElement charEle = tableEle.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);

                    CRenderElement charElement = ccharacter.GetRenderElementRef();

                    List<SCAnimationPlaceInfo> animPlaceInfos = sitObj.GetAnimationPlaceInfos();
                    for(int plIdx = 0; plIdx < animPlaceInfos.Count; plIdx++)
                    {
                        SCAnimationPlaceInfo animPlaceInfo = animPlaceInfos[plIdx];
                        List<int> placementTags = animPlaceInfo.mTags;
                        for(int tagIdx = 0 ; tagIdx < placementTags.Count; tagIdx++)
                        {
                            CRenderElement tagElement = charEle.ChildWithTag(placementTags[tagIdx]);
                            if(tagElement != null)
                            {
                                CRenderElement tagChildElement = tagElement.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
                                if(tagChildElement != null)
                                {
                                    tagChildElement.RemoveFromParent();
                                    tagChildElement.RemoveAllChilds();
                                    tagChildElement.SetParentElement(charElement);
                                    tagChildElement.SetIsDirty (true);

                                    // The scale is set to 0.99 and then back to the saved value,
                                    // so the final scale is unchanged when UpdateElement runs.
                                    CPoint curScale = tagChildElement.GetScaleValue();
                                    tagChildElement.SetScaleValue(CGeometry.CPointMake(0.99f, 0.99f));
                                    tagChildElement.SetScaleValue(curScale);

                                    CRenderElement.UpdateElement(tagChildElement);

                                    tagElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                    tagElement.ClearGraphics();
                                    tagElement.SetIsVisible(false);
                                    CRenderElement.UpdateElement(tagElement);
                                }
                            }
                        }
                    }
                    // The character's own element is shown again once its pieces are back under
                    // it.
                    charElement.SetIsVisible(true);

                    // Cleaning is set up only if the table has an order and the leaving customer
                    // either sits on chair sub-item 0 or is the only customer in the area.
                    if((sitGameObject.GetIndexOfSubItem() == 0 || tableGameObject.GetCustomersInArea().Count == 1) && tableGameObject.GetTableOrder() != null)
                    {
                        SCWaiterManager.Instance.AddToTablesToClean(tableGameObject.GetObjectID());
                        tableGameObject.SetShowPointsToBeCollected(true);
                        tableGameObject.SetContainsUncleanDishes(true);
                        tableGameObject.ShowFoodOnTable(false);

						bool addNoteIcon = false;
						int currentOrderServeCount = SCUserDetailsManager.Instance.GetOrderServeCountForNote();
						int servingCountInterval = SCCollectiblesConfigManager.Instance().GetServingCountInterval();
						// A note icon appears when the served count for notes has reached the
						// interval and the user level is at least 5, and the count is then reset.
						// With an interval of 5 and 5 served orders, level 6 shows the icon, while
						// level 4 leaves the count to keep growing.
						addNoteIcon = (currentOrderServeCount >= servingCountInterval && SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() >= 5);
						if(addNoteIcon == true)
						{
							tableGameObject.SetShowNoteIcon(true);
							SCUserDetailsManager.Instance.ResetOrderServedForNote();
						}
                    }

                    SCGameEntity scCharGameRef = ccharacter.GetGameEntityRef();
                    int moveSpeed = scCharGameRef.GetMoveSpeed();
                    if(moveSpeed == 0)
                    {
                        moveSpeed = SCDefaults.SC_CUSTOMER_WALK_SPEED;
                    }
                    // The walk out goes back through the same approach point used for seating,
                    // chosen by the same chair-index rule, before heading to the end point.
                    CPoint vEntryPoint;
                    if(sitGameObject.GetIndexOfSubItem() == 0 || sitGameObject.GetIndexOfSubItem() == 2)
                    {
                        vEntryPoint = new CPoint(-1.0f*tableDimension.width, tableRef.GetCellGap());
                    }
                    else
                    {
                        vEntryPoint = new CPoint(-1.0f*tableDimension.width, -1.0f*tableDimension.height);
                    }
                    CPoint middlePoint = SCUtilities.AddCPoints(tableGameObject.GetTilePosition(), vEntryPoint);
                    vEntryPoint = SCUtilities.AddCPoints(tableGameObject.GetTilePosition(), vEntryPoint);
                    if(CGeometry.CPointEqualToPoint(vEntryPoint, middlePoint) == false)
                    {
                        SCMoveTask middlemoveTask = new SCMoveTask(ccharacter, middlePoint, moveSpeed, false);
                        middlemoveTask.SetWalkExpressionName("walk");
                        QueueTask(middlemoveTask);
                    }
                    SCMoveTask exitTask = new SCMoveTask(ccharacter, vEntryPoint, moveSpeed, false);
                    QueueTask(exitTask);
                    
                    CPoint vExitPoint = SCDefaults.SC_CUSTOMER_END_POINT;
                    // A table whose entity sub type is 34 sends the customer to the garden end
                    // point instead of the general customer end point.
                    if(tableRef.GetEntitySubType() == 34)
                    {
                        vExitPoint = SCDefaults.SC_GARDEN_CUSTOMER_END_POINT;
                    }
                    SCMoveTask moveTask = new SCMoveTask(ccharacter, vExitPoint, moveSpeed, true);
                    // Only the final move carries the end callback, so the customer is
                    // unregistered after reaching the end point.
                    moveTask.SetTaskDidEndSelector(new CSelectorWithParam(ExitRestaurantMoveEnded));
                    QueueTask(moveTask);

                    queueTask = true;
                }
            }

            // A message not claimed by a branch, or declined by the front task, goes to the base
            // state, whose result is returned.
            if(queueTask == false)
            {
                queueTask = base.OnMessage(inMsg);
            }
            return queueTask;
        }
        
        /// <summary>
        /// Finishes a departure: reports the exit to the restaurant manager, clears the character's
        /// table and chair IDs, removes the customer from the table if that table still exists, and
        /// unregisters the character. It works from mCustomerID and does not read its parameter,
        /// which RestoreState and LoadSaveState pass as null.
        /// </summary>
        public void ExitRestaurantMoveEnded(object inObj)
        {
            SCCharacterObject character = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mCustomerID);
            SCGameObject tableGameObject = SCGameObjectManager.Instance.GetGameObjectFromId(character.GetTableID());
            
            // The table ID is passed to the manager and the table object is fetched before the IDs
            // are cleared below; after clearing, the table could no longer be found.
            SCRestaurentManager.Instance.CustomerExitedFromTable(character.GetTableID());
            
            //Clear Customer from Table
            character.SetTableID(0);
            character.SetChairID(0);
            if(tableGameObject != null)
            {
                tableGameObject.RemoveCustomer(character.GetObjectID());
            }
            SCGameObjectManager.Instance.UnregisterGameObject(SCGameObjectManager.Instance.GetGameObjectFromId(mCustomerID));
        }
        
        /// <summary>
        /// Returns the same value as GetCustomerStateType; this one is virtual, so a subclass can
        /// override what it reports.
        /// </summary>
        public virtual SCCustomerStateTypes GetCustomerPresentState()
		{
		    return mCustomerState;
		}

        public override void SaveState()
        {
            base.SaveState();
        }

        //Restoring the Customer State
        public override void RestoreState()
        {
            //Restore State
            if(mCustomerState == SCCustomerStateTypes.eSCMovingToChair)
            {
                // RestoreState acts on only three stages. A customer still walking to its chair
                // drops its remaining moves and goes straight to ordering from its stored table
                // and chair.
                RemoveTasks();
                SCCharacterObject character = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mCustomerID);
                SCPlaceOrderTask placeTask = new SCPlaceOrderTask(character.GetObjectID(), character.GetTableID(), character.GetChairID());
                QueueTask(placeTask);
                
                mCustomerState = SCCustomerStateTypes.eSCPlacingOrder;
            }

            else if(mCustomerState == SCCustomerStateTypes.eSCHappyAfterEating)
            {
                // A happy customer re-sends ExitRestaurant and is marked as exiting, so a second
                // restore finishes the exit at once instead of sending the message again.
                SCCharacterObject character = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mCustomerID);
                character.SetCurrentExpression("happy");
                SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageExitRestaurant, mCustomerID, mCustomerID, 1.5, null, false);
                mCustomerState = SCCustomerStateTypes.eSCExitting;
            }

            else if(mCustomerState == SCCustomerStateTypes.eSCExitting)
            {
                // An exiting customer skips the walk and is removed immediately. All other stages
                // are left as they are by RestoreState.
                RemoveTasks();
                ExitRestaurantMoveEnded(null);
            }
        }

        public SCCustomerStateTypes GetCustomerStateType()
        {
            return mCustomerState;
        }

        /// <summary>
        /// The cast accepts any uint, including values that name no member of the enum.
        /// </summary>
        public void SetCustomerStateType(uint inStateType)
        {
            mCustomerState = (SCCustomerStateTypes)inStateType;
        }

        /// <summary>
        /// Rebuilds a loaded customer from mCustomerState, so mCustomerID and the character's table
        /// and chair IDs must be set before the call. Each table branch checks the chair's sub-item
        /// index against the table's sub-item count and does nothing if it is out of range.
        /// </summary>
        public void LoadSaveState()
        {
            if(mCustomerState == SCCustomerStateTypes.eSCMovingToChair)
            {
                // Unlike the live seating path, the chair comes from the saved chair ID rather
                // than the area count, and no tutorial speed change is applied.
                SCCharacterObject sccharacter = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mCustomerID);
                SCGameObject scgameObject = SCGameObjectManager.Instance.GetGameObjectFromId(sccharacter.GetTableID());
                SCGameObject sitGameObject = SCGameObjectManager.Instance.GetGameObjectFromId(sccharacter.GetChairID());
                
                SCUtilityItem tableRef = (SCUtilityItem)scgameObject.GetGameEntityRef();
                CSize tableDimension = tableRef.GetDimension();
                uint iTableAccessIdx = (uint)sitGameObject.GetIndexOfSubItem();
                if(iTableAccessIdx < tableRef.GetSubItems().Count)
                {
                    SCSubItemInfo scSubItemInfo = tableRef.GetSubItems()[(int)iTableAccessIdx];
                    CPoint customerDirNormal = CGeometry.CPointZero;
                    if(scSubItemInfo.mIsRotated == true)
                    {
                        customerDirNormal.y = -1.0f;
                    }
                    CPoint vEntryPoint;
                    if(sitGameObject.GetIndexOfSubItem() == 0 || sitGameObject.GetIndexOfSubItem() == 2)
                    {
                        vEntryPoint = new CPoint(-1.0f*tableDimension.width, tableRef.GetCellGap());
                    }
                    else
                    {
                        vEntryPoint = new CPoint(-1.0f*tableDimension.width, -1.0f*tableDimension.height);
                    }
                    CPoint middlePoint = SCUtilities.AddCPoints(scgameObject.GetTilePosition(), vEntryPoint);
                    vEntryPoint = SCUtilities.AddCPoints(scgameObject.GetTilePosition(), vEntryPoint);
                    SCGameEntity scCharGameRef = sccharacter.GetGameEntityRef();
                    int moveSpeed = scCharGameRef.GetMoveSpeed();
                    if(moveSpeed == 0)
                    {
                        moveSpeed = SCDefaults.SC_CUSTOMER_WALK_SPEED;
                    }
                    sccharacter.SetTableID(scgameObject.GetObjectID());
                    sccharacter.SetChairID(sitGameObject.GetObjectID());
                    CPoint vMoveToPos = SCUtilities.AddCPoints(sitGameObject.GetTilePosition(), customerDirNormal);
                    
                    SCMoveTask moveTask = new SCMoveTask(sccharacter, vEntryPoint, moveSpeed, true);
                    QueueTask(moveTask);
                    if(CGeometry.CPointEqualToPoint(vEntryPoint, middlePoint) == false)
                    {
                        SCMoveTask middlemoveTask = new SCMoveTask(sccharacter, middlePoint, moveSpeed, false);
                        QueueTask(middlemoveTask);
                    }
                    SCMoveTask moveToCounterTask = new SCMoveTask(sccharacter, vMoveToPos, moveSpeed, false);
                    moveToCounterTask.SetWalkExpressionName("walk");
                    QueueTask(moveToCounterTask);
                    SCPlaceOrderTask placeTask = new SCPlaceOrderTask(mCustomerID, sccharacter.GetTableID(), sccharacter.GetChairID());
                    QueueTask(placeTask);
                }
            }
            else if(mCustomerState == SCCustomerStateTypes.eSCPlacingOrder)
            {
                // A customer that was ordering only needs its facing restored from the chair's
                // rotation flag and a fresh place-order task.
                SCCharacterObject sccharacter = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mCustomerID);
                SCGameObject scgameObject = SCGameObjectManager.Instance.GetGameObjectFromId(sccharacter.GetTableID());
                SCGameObject sitGameObject = SCGameObjectManager.Instance.GetGameObjectFromId(sccharacter.GetChairID());
                
                SCUtilityItem tableRef = (SCUtilityItem)scgameObject.GetGameEntityRef();
                uint iTableAccessIdx = (uint)sitGameObject.GetIndexOfSubItem();
                if(iTableAccessIdx < tableRef.GetSubItems().Count)
                {
                    SCSubItemInfo scSubItemInfo = tableRef.GetSubItems()[(int)iTableAccessIdx];
                    sccharacter.SetFlipped(scSubItemInfo.mIsRotated);
                    SCPlaceOrderTask placeTask = new SCPlaceOrderTask(mCustomerID, sccharacter.GetTableID(), sccharacter.GetChairID());
                    QueueTask(placeTask);
                }
            }
            else if(mCustomerState == SCCustomerStateTypes.eSCWaitingForFood || mCustomerState == SCCustomerStateTypes.eSCEatingFood || mCustomerState == SCCustomerStateTypes.eSCHappyAfterEating)
            {
                // Seated stages show the plate at this chair's index and hide the menus, then
                // choose food, tray and expression by stage. Eating restarts the full DoneEating
                // delay of 10 whether or not a tutorial is active, and the happy stage re-sends
                // ExitRestaurant.
                SCCharacterObject sccharacter = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mCustomerID);
                SCGameObject scgameObject = SCGameObjectManager.Instance.GetGameObjectFromId(sccharacter.GetTableID());
                SCGameObject sitGameObject = SCGameObjectManager.Instance.GetGameObjectFromId(sccharacter.GetChairID());
                
                SCUtilityItem tableRef = (SCUtilityItem)scgameObject.GetGameEntityRef();
                SCUtilityItem outGameItem = (SCUtilityItem)sitGameObject.GetGameEntityRef();
                CRenderElement custEle = sccharacter.GetRenderElementRef();
                
                uint iTableAccessIdx = (uint)sitGameObject.GetIndexOfSubItem();
                if(iTableAccessIdx < tableRef.GetSubItems().Count)
                {
                    SCSubItemInfo scSubItemInfo = tableRef.GetSubItems()[(int)iTableAccessIdx];
                    sccharacter.SetFlipped(scSubItemInfo.mIsRotated);
                    scgameObject.ShowMenusOnTable(false);
                    scgameObject.ShowPlateAtIndex(iTableAccessIdx, true);
                    if(mCustomerState == SCCustomerStateTypes.eSCEatingFood)
                    {
                        scgameObject.ShowFoodOnTable(true);
                        scgameObject.ShowTrayOnTable(true);
                        sccharacter.SetCurrentExpression("eating");
                        SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageDoneEating, mCustomerID, mCustomerID, 10, null, false);
                    }
                    else if(mCustomerState == SCCustomerStateTypes.eSCHappyAfterEating)
                    {
                        scgameObject.ShowFoodOnTable(false);
                        scgameObject.ShowTrayOnTable(true);
                        sccharacter.SetCurrentExpression("happy");
                        SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageExitRestaurant, mCustomerID, mCustomerID, 1.5, null, false);
                    }
                    else
                    {
                        sccharacter.SetCurrentExpression("sitting");
                    }

                    // Seats the character visually: each tagged placeholder under the chair's item
                    // element is emptied and given the character's item element as a child. The
                    // character element itself is then hidden, and the ExitRestaurant branch
                    // reverses this.
                    CRenderElement sitEle = sitGameObject.GetRenderElementRef();
                    CRenderElement charEle = sitEle.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);

                    List<SCAnimationPlaceInfo> animPlaceInfos = outGameItem.GetAnimationPlaceInfos();
                    for(int plIdx = 0; plIdx < animPlaceInfos.Count; plIdx++)
                    {
                        SCAnimationPlaceInfo animPlaceInfo = animPlaceInfos[plIdx];
                        List<int> placementTags = animPlaceInfo.mTags;
                        for(int tagIdx = 0 ; tagIdx < placementTags.Count; tagIdx++)
                        {
                            CRenderElement tagElement = charEle.ChildWithTag(placementTags[tagIdx]);
                            if(tagElement != null)
                            {
                                tagElement.RemoveAllChilds();
                                tagElement.SetIsVisible(true);
                                tagElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                tagElement.ClearGraphics();
                                CRenderElement tagChildElement = custEle.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
                                tagElement.AddChild(tagChildElement, false);
                                
                                CPoint curScale = tagChildElement.GetScaleValue();
                                tagChildElement.SetScaleValue(CGeometry.CPointMake(0.99f, 0.99f));
                                tagChildElement.SetScaleValue(curScale);
                                CRenderElement.UpdateElement(tagChildElement);
                            }
                        }
                    }
                    custEle.SetIsVisible(false);
                }
            }
            else if(mCustomerState == SCCustomerStateTypes.eSCExitting)
            {
                // The table is reset to plates and tray with no food or menus, then the departure
                // finishes without a walk.
                SCCharacterObject sccharacter = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mCustomerID);
                SCGameObject scgameObject = SCGameObjectManager.Instance.GetGameObjectFromId(sccharacter.GetTableID());
                scgameObject.ShowMenusOnTable(false);
                scgameObject.ShowPlatesOnTable(true);
                scgameObject.ShowFoodOnTable(false);
                scgameObject.ShowTrayOnTable(true);
                ExitRestaurantMoveEnded(null);
            }
        }
		//-------------------------------------------------------------------------------------------------------------------------//
		public void ReachedCounterSittingPlace(System.Object inObj)
		{
			// Runs when the counter approach ends. It moves the character's render element into
			// the counter's element, mirrors it, places it on the seat placeholder named by the
			// chair ID, and starts the counter order timer.
			SCCharacterObject sccharacter = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mCustomerID);
			CRenderElement charElement = sccharacter.GetRenderElementRef();
			SCGameObject scgameObject = SCGameObjectManager.Instance.GetGameObjectFromId(sccharacter.GetTableID());
			SCUtilityItem tableRef = (SCUtilityItem)scgameObject.GetGameEntityRef();
			SCSpecialObject sitGameObject = (SCSpecialObject)scgameObject;
			CRenderElement tableEle = sitGameObject.GetRenderElementRef();
			// Retain is taken before the element is detached. MoveToCounterExitPlace calls Release
			// after moving the element back to the Objects layer, so the two pair up over one
			// counter visit.
			charElement.Retain();
			charElement.RemoveFromParent();
			charElement.SetParentElement(null);
			charElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			tableEle.AddChild(charElement , false);
			sccharacter.SetFlipped(true);
			// Mirroring is done by negating the x scale; MoveToCounterExitPlace negates it again
			// on the way out.
			CPoint cP = charElement.GetScaleValue();
			cP.x *= -1;
			charElement.SetScaleValue(cP);
			
			// Here the chair ID is the counter seat index and picks an entry from the cust_pos tag
			// list. The z order is the counter's plus the list length minus the index plus one:
			// with 4 seats, seat 1 and counter z 10 give 14, so lower seat indices draw above
			// higher ones. Without cust_pos entries or the tagged element, the position stays zero
			// inside the counter element.
			int itemIdx = (int)sccharacter.GetChairID();
			Dictionary<string, List<int> > outPoints = tableRef.GetOutputPlaces();
			CPoint vPos = CGeometry.CPointZero;
			if(outPoints.ContainsKey("cust_pos") && outPoints["cust_pos"].Count > 0)
			{
				List<int> info = outPoints["cust_pos"];
				CRenderElement itemElement = tableEle.ChildWithTag(info[itemIdx]);
				if(itemElement != null)
				{
					itemElement.SetIsVisible(false);
					itemElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					itemElement.ClearGraphics();
					vPos = itemElement.GetFrame().origin;
					charElement.SetZOrder(tableEle.GetZorder()+ (outPoints["cust_pos"].Count - itemIdx) + 1);
				}
			}
			// The parent re-sorts its children after the z-order change, and the frame origin is
			// then moved onto the placeholder's origin.
			charElement.GetParentElement().Sort();
			CRect cRect = charElement.GetFrame();
			cRect.origin = vPos;
			charElement.SetFrame(cRect, false);

			sccharacter.SetCurrentExpression("sitting");
			// The counter order arrives after 10 plus Random.Range(0,10) minus 5, that is 5 to 14,
			// since the integer Range excludes 10.
			float eatTime = 10.0f;
			int rndTime = UnityEngine.Random.Range(0, 10)-5;
			eatTime += rndTime;
			SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageCounterOrderRecieved, mCustomerID, mCustomerID, eatTime, null, false);
		}
		//-------------------------------------------------------------------------------------------------------------------------//
		public void MoveToCounterExitPlace()
		{
			// Reverses ReachedCounterSittingPlace: puts the character back on the map's Objects
			// layer, recomputes its tile, frees the counter seat, and queues a walk one tile right
			// and then to the customer end point. Nothing happens if mCustomerID is zero or does
			// not name a character object.
			SCTileMapScene tilemapScene = SCGameObjectManager.Instance.GetTileMapScene();
			CTileMap tileMap = tilemapScene.GetTileMapInfo();
			CRenderElement pLayer = tileMap.GetTileMapLayerRenderElement("Objects");
			
			if(mCustomerID > 0)
			{
				SCCharacterObject cCharacter = SCGameObjectManager.Instance.GetGameObjectFromId(mCustomerID) as SCCharacterObject;
				if(cCharacter != null)
				{
					SCGameEntity custGameRef = cCharacter.GetGameEntityRef();
					CRenderElement customerRef = cCharacter.GetRenderElementRef();
					
					if(custGameRef != null && customerRef != null)
					{
						// The frame is converted from the counter's local space to the layer's by
						// adding the parent's origin. For example, a frame origin of (10,20) under
						// a parent at (100,50) becomes (110,70).
						CPoint spriteOffset = custGameRef.GetDrawOffset(0);
						CRenderElement orginalPar = customerRef.GetParentElement();
						CRect parRect = orginalPar.GetFrame();
						CRect frame = customerRef.GetFrame();
						frame.origin.x += parRect.origin.x;
						frame.origin.y += parRect.origin.y;
						customerRef.SetFrame(frame, false);					
						// The element is detached only if it is not already on the Objects layer,
						// and is re-added below under the same condition.
						if(pLayer != customerRef.GetParentElement())
						{
							customerRef.RemoveFromParent();
						}
						
						// Negating the x scale again undoes the mirroring applied when the
						// customer sat down.
						CPoint curScale = customerRef.GetScaleValue();
						curScale.x *= -1;
						customerRef.SetScaleValue(curScale);
						
						if(pLayer != null && customerRef != null && pLayer != customerRef.GetParentElement())
						{
							pLayer.AddChild(customerRef, false);
						}
						
						// The new tile comes from the frame origin plus the entity's draw offset
						// at index 0, so the walk starts from where the sprite is currently drawn.
						CPoint empPos = customerRef.GetFrame().origin;
						empPos.x += spriteOffset.x;
						empPos.y += spriteOffset.y;
						customerRef.Release();
						cCharacter.SetTilePosition(tileMap.TileCoordForPosition(empPos));
						cCharacter.SetFlipped(false);
					}
					
					SCSpecialObject sitGameObject = SCGameObjectManager.Instance.GetGameObjectFromId(cCharacter.GetTableID()) as SCSpecialObject;
					
					if(sitGameObject != null)
					{
						// Frees the seat on the counter object using the stored seat index.
						sitGameObject.LeaveCustomerFromPosition((int)cCharacter.GetChairID());
					}

					// The first step is one tile right of the current tile, then the shared
					// customer end point. The route does not check for the garden end point.
					CPoint vEntryPoint = cCharacter.GetTilePosition();
					vEntryPoint.x += 1;
					vEntryPoint.y += 0;
					
					int moveSpeed = (custGameRef.GetMoveSpeed() > 0) ? custGameRef.GetMoveSpeed() : SCDefaults.SC_CUSTOMER_WALK_SPEED;
					SCMoveTask middlemoveTask = new SCMoveTask(cCharacter, vEntryPoint, moveSpeed, false);
					QueueTask(middlemoveTask);
					
					CPoint vExitPoint = SCDefaults.SC_CUSTOMER_END_POINT;
					SCMoveTask moveTask = new SCMoveTask(cCharacter, vExitPoint, moveSpeed, true);
					// As on the table route, the end callback on the last move unregisters the
					// customer once it reaches the end point.
					moveTask.SetTaskDidEndSelector(new CSelectorWithParam(ExitRestaurantMoveEnded));
					QueueTask(moveTask);	
				}
			}
		}
    }
}
