/*
 * Keeps the game's pending customer orders in three lists (regular tables, orders held by waiters,
 * garden tables), builds new orders for seated tables, and turns the lists into save data.
 * GenerateOrderForTable first takes back a pending or tutorial order for the table. Otherwise it
 * composes a new order: it may promote a new recipe or one that needs an unbuilt station, fills
 * the other slots through the rank-based GetRecipeToOrder, and sets XP, coin and cook-time values.
 * Garden tables go through GenerateOrderForGardenTable and GetRecipeToOrderForGraden, which treat
 * the associated items of entity 1021 differently. Removing a table's order adds its recipes to a
 * per-level history that later ranking reads through AlreadyOrderedCount. Every change sets
 * mIsDataUpdated; SaveOrdersInfoToJSONWriter writes the data, and UpdatedToServer clears the
 * pending-send flag when the matching token comes back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using StarChef;

namespace StarChef
{
    /// <summary>
    /// A single shared instance created eagerly; every caller reaches the same state through
    /// Instance.
    /// </summary>
    public class SCOrderManager
    {
        /// <summary>
        /// Created once when the class is first used. DeleteInstance clears this object's state
        /// rather than replacing it, so references obtained earlier still point at the live
        /// manager.
        /// </summary>
        private static readonly SCOrderManager instance = new SCOrderManager();

        /// <summary>
        /// Orders for regular tables. AddOrderToPendingList caps this list through
        /// mMaxPendingOrders. IsOrderReady, GetPendingOrders and the food-truck request read it by
        /// position.
        /// </summary>
        List<SCOrder> mPendingOrders;
        /// <summary>
        /// Orders added through AddOrderToPendingWithWaiterList, with no cap. They count toward
        /// duplicate, frequency and class checks and are saved with the others, but
        /// RemoveOrderOfTable, ResetAllOrders and UpdateOrdersWithNew leave them alone.
        /// </summary>
        List<SCOrder> mPendingWaiterOrders;
        /// <summary>
        /// Cap used by AddOrderToPendingList for regular orders; reset to 10 by the constructor and
        /// DeleteInstance.
        /// </summary>
        uint mMaxPendingOrders;
        
        /// <summary>
        /// Orders for garden tables, filled by AddOrderToPendingList when the table's utility
        /// subtype is the garden table type.
        /// </summary>
        List<SCOrder> mPendingGardenOrders;
        /// <summary>
        /// Cap for garden orders, 5 by default.
        /// </summary>
        uint mMaxPendingGardenOrders;

        /// <summary>
        /// Sum of the total cook times of orders removed during this level. The value -1 marks a
        /// load without 'tot_cook_time'; it stops both the accumulation and the cook-time based
        /// rewards above level 5 until ResetOrderListForLevel sets 0.
        /// </summary>
        float mTotalTimeInCurLevel;
        /// <summary>
        /// Per-level history mapping a recipe ID to the number of times it appeared in removed
        /// orders. AlreadyOrderedCount adds it unless asked for pending orders only.
        /// </summary>
        Dictionary<uint, int> mAlreadyOderedRecipes;

        /// <summary>
        /// Dirty flag set by every change to the lists or their orders; cleared after a save writes
        /// data and at the end of a load.
        /// </summary>
        bool mIsDataUpdated;
        /// <summary>
        /// True from a save that wrote data until UpdatedToServer receives the same token. While it
        /// is set, later saves keep writing even when inOnlyUpdated is requested.
        /// </summary>
        bool mIsSentToServer;
        /// <summary>
        /// Token handed to the last save that wrote data, compared in UpdatedToServer.
        /// </summary>
        double mUpdateToken;

        /// <summary>
        /// Defaults: up to 10 regular and 5 garden orders and an empty history. DeleteInstance
        /// restores the same values.
        /// </summary>
        private SCOrderManager()
        {
            mPendingOrders = new List<SCOrder>();
            mPendingWaiterOrders = new List<SCOrder>();
            mMaxPendingOrders = 10;

            mPendingGardenOrders = new List<SCOrder>();
            mMaxPendingGardenOrders = 5;

            mIsDataUpdated = false;
            mIsSentToServer = false;

            mTotalTimeInCurLevel = 0f;
            mAlreadyOderedRecipes = new Dictionary<uint, int>();
        }

        /// <summary>
        /// Restores the constructor defaults on the existing singleton. mUpdateToken keeps its
        /// value, but with mIsSentToServer false UpdatedToServer ignores it.
        /// </summary>
        public void DeleteInstance()
        {
            mPendingOrders.Clear();
            mPendingWaiterOrders.Clear();
            mMaxPendingOrders = 10;

            mPendingGardenOrders.Clear();
            mMaxPendingGardenOrders = 5;

            mIsDataUpdated = false;
            mIsSentToServer = false;

            mTotalTimeInCurLevel = 0f;
            mAlreadyOderedRecipes.Clear();
        }

        public static SCOrderManager Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Routes an order by the table it belongs to. The area ID is expected to resolve to a game
        /// object whose entity is an SCUtilityItem, because the explicit cast throws for any other
        /// entity type.
        /// </summary>
        public void AddOrderToPendingList(SCOrder inOrder)
        {
            SCGameObject tableObj = SCGameObjectManager.Instance.GetGameObjectFromId(inOrder.GetAreaID());
            SCUtilityItem tableItem = (SCUtilityItem)tableObj.GetGameEntityRef();

            // Garden tables are recognised by their utility subtype; every other table goes to the
            // regular list.
            if (tableItem.GetEntitySubType() == (uint)SCGardenRestaurantAreaTypes.eSCGardenRestaurantTable)
            {
                // The check runs on the count before the add. The order is dropped only when the
                // list already holds more than mMaxPendingGardenOrders entries, and mIsDataUpdated
                // is set in either case.
                if (mPendingGardenOrders.Count <= mMaxPendingGardenOrders)
                {
                    mPendingGardenOrders.Add(inOrder);
                }
            }
            else
            {
                // Same rule for regular orders against mMaxPendingOrders; a dropped order is not
                // reported to the caller.
                if (mPendingOrders.Count <= mMaxPendingOrders)
                {
                    mPendingOrders.Add(inOrder);
                }
            }
            mIsDataUpdated = true;
        }

        /// <summary>
        /// No cap and no table check. GenerateOrderForTable searches this list again when the table
        /// asks for its order.
        /// </summary>
        public void AddOrderToPendingWithWaiterList(SCOrder inOrder)
        {
            mPendingWaiterOrders.Add(inOrder);
            mIsDataUpdated = true;
        }

        /// <summary>
        /// Returns a new list, so callers can append to it without changing the manager's own
        /// lists; GenerateOrderForTable relies on this when it adds the waiter and garden orders.
        /// Any wheel type other than the regular order wheel gets the garden list.
        /// </summary>
        public List<SCOrder> GetPendingOrders(SCApplianceSubTypes inOrderWheelType = SCApplianceSubTypes.eSCApplianceOrderWheel)
        {
            if (inOrderWheelType == SCApplianceSubTypes.eSCApplianceOrderWheel)
            {
                return mPendingOrders.ToList();
            }
            else
            {
                return mPendingGardenOrders.ToList();
            }
        }

        /// <summary>
        /// Searches regular orders first and garden orders only when none matched; waiter orders
        /// are not searched. The first match is recorded in the history through
        /// UpdateRecipeOrderListForCurrentLevel before it is removed. The loop then breaks, so the
        /// enumeration does not continue over the changed list.
        /// </summary>
        public bool RemoveOrderOfTable(uint inTableID)
        {
            bool isFound = false;

            foreach (SCOrder order in mPendingOrders)
            {
                if (order.GetAreaID() == inTableID)
                {
                    UpdateRecipeOrderListForCurrentLevel(order);
                    mPendingOrders.Remove(order);
                    isFound = true;
                    mIsDataUpdated = true;
                    break;
                }
            }

            if (!isFound)
            {
                foreach (SCOrder order in mPendingGardenOrders)
                {
                    if (order.GetAreaID() == inTableID)
                    {
                        UpdateRecipeOrderListForCurrentLevel(order);
                        mPendingGardenOrders.Remove(order);
                        isFound = true;
                        mIsDataUpdated = true;
                        break;
                    }
                }
            }

            return isFound;
        }

        /// <summary>
        /// Moves at most one order per list, the first found with the old area ID. All three lists
        /// are checked on their own, so a table with orders in several lists has each of them
        /// moved.
        /// </summary>
        public void TransferOrderOfTableToTable(uint inOldTableId, uint inNewTableId)
        {
            foreach (SCOrder order in mPendingOrders)
            {
                if (order.GetAreaID() == inOldTableId)
                {
                    order.ChangeAreaTo(inNewTableId);
                    mIsDataUpdated = true;
                    break;
                }
            }

            foreach (SCOrder order in mPendingGardenOrders)
            {
                if (order.GetAreaID() == inOldTableId)
                {
                    order.ChangeAreaTo(inNewTableId);
                    mIsDataUpdated = true;
                    break;
                }
            }

            foreach (SCOrder order in mPendingWaiterOrders)
            {
                if (order.GetAreaID() == inOldTableId)
                {
                    order.ChangeAreaTo(inNewTableId);
                    mIsDataUpdated = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the order a newly seated table should show, or null only when the table object
        /// is missing. Precedence, from lowest to highest: a matching pending order from the
        /// waiter, regular or garden list; a tutorial order; for an entity subtype of 34, a freshly
        /// built garden order; and, when nothing else applies, a newly composed order.
        /// </summary>
        public SCOrder GenerateOrderForTable(uint inTableID)
        {
            SCOrder newOrder = null;

            SCGameObject tableObj = SCGameObjectManager.Instance.GetGameObjectFromId(inTableID);


            if (tableObj != null)
            {
                uint tableSeatID = tableObj.GetObjectID();

                // Each list is searched in turn and its first match is removed from that list. A
                // match in a later list replaces an earlier one as the result, and the earlier
                // order is not put back into any list.
                for (int i = 0; i < mPendingWaiterOrders.Count; i++)
                {
                    if (tableSeatID == mPendingWaiterOrders[i].GetAreaID())
                    {
                        newOrder = mPendingWaiterOrders[i];

                        // Remove the order from pending
                        mPendingWaiterOrders.RemoveAt(i);
                        break;
                    }
                }

                for (int i = 0; i < mPendingOrders.Count; i++)
                {
                    if (tableSeatID == mPendingOrders[i].GetAreaID())
                    {
                        newOrder = mPendingOrders[i];

                        // Remove the order from pending
                        mPendingOrders.RemoveAt(i);
                        break;
                    }
                }

                for (int i = 0; i < mPendingGardenOrders.Count; i++)
                {
                    if (tableSeatID == mPendingGardenOrders[i].GetAreaID())
                    {
                        newOrder = mPendingGardenOrders[i];

                        // Remove the order from pending
                        mPendingGardenOrders.RemoveAt(i);
                        break;
                    }
                }

                // The tutorial handler is asked on every call. A non-null tutorial order wins over
                // any order taken back above, which has already been removed from its list by
                // then.
                SCOrder TutorialOrder = SCTutorialManager.Instance().GetTutorialHandler().GenerateOrderCallback(tableSeatID);

                if (TutorialOrder != null && newOrder != null)
                {
                    newOrder = null;
                }

                if (newOrder == null && TutorialOrder != null)
                {
                    newOrder = TutorialOrder;
                }


                // Entity subtype 34 sends the table to GenerateOrderForGardenTable. That method
                // always builds a new order, so anything chosen above is discarded.
                if (tableObj.GetGameEntityRef().GetEntitySubType() == 34)
                {
                    newOrder = GenerateOrderForGardenTable(inTableID);
                }

                // Composition path, reached only when no order was taken back, no tutorial order
                // came in and the table is not subtype 34.
                if (newOrder == null)
                {
                    newOrder = new SCOrder(tableSeatID);
                    
                    // Get the new Recipes
                    int inRequiredRecipeCount = tableObj.GetCustomersInArea().Count;

                    // newRecipes is the candidate pool for promotion and shrinks below.
                    // allCookedRecipes decides whether a recipe counts as never cooked.
                    List<int> newRecipes = SCGameStateManager.Instance.GetNewRecipes();
                    Dictionary<uint, uint> allCookedRecipes = SCGameStateManager.Instance.GetCookedRecipes();
                
                    bool isToOrderNewRecipe = false;

                    List<int> newRecipeToOrder = new List<int>();
                    List<int> newApplianceToOrder = new List<int>();
                    int curLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                    SCGameLevel curGameLevelObj = SCGameLevelConfigManager.Instance().GetDetailsOfLevel((uint)curLevel);

                    // Number of registered regular tables. It caps how many pending orders may
                    // carry a promoted recipe and sets the per-class order quota.
                    int maxTableCount = SCRestaurentManager.Instance.GetRegisteredRestaurantTables();

                    // Number of tables kept free of promoted recipes. When the configured minimum
                    // exceeds the table count it falls back to 1; for example 3 free orders with 2
                    // tables gives 1, which leaves 2 - 1 = 1 table for promotions.
                    int freeOrderCount = SCGameVariablesConfigManager.Instance().GetMinimuFreeOrder();

                    if (freeOrderCount > maxTableCount)
                    {
                        freeOrderCount = 1;
                    }

                    // Every recipe listed as associated with entity 1021 is taken out of the
                    // promotion pool here; GenerateOrderForGardenTable does the reverse and keeps
                    // only those. GetGameEntity(1021) must return an entity, because its
                    // associated items are read directly.
                    SCGameEntity flameBuilderGameEntity = SCGameEntityManager.Instance.GetGameEntity(1021);
                    List<SCAssociatedItemInfo> flameBuilderAssociatedGameItems = flameBuilderGameEntity.GetAssociatedItems();
                    foreach (SCAssociatedItemInfo associatedItem in flameBuilderAssociatedGameItems)
                    {
                        if (newRecipes.Contains(associatedItem.mItemID))
                        {
                            newRecipes.Remove(associatedItem.mItemID);
                        }
                    }


                    // The configured class values are read as build-time boundaries by
                    // GetRecipesInClass and GetOrderCountInClass. Class k starts above value k-1
                    // (or above 0 for class 0) and, for order counting, ends below value k. The
                    // index starts one past the last value because the loop decrements before its
                    // first use.
                    List<int> orderClassIndexValues = SCGameVariablesConfigManager.Instance().GetOrderSelectionClass();
                    int selectedClassIndex = orderClassIndexValues.Count + 1;
                    float classTimeLimit = 0f;

                    if (orderClassIndexValues.Count > 0)
                    {

                        // pick th recipe class
                        // get list of recipes in that class
                        // if that list count is 0 then go to the low  order class
                        // also if that class is out of time limit then also go to low class
                        // also if this class is already over health% orders , then go to low class

                        List<int> recipies;
                        int count;
                        bool isSelectionCriteriaFailed = false;
                        bool canFoundTimeLimitClass = false;

                        // Walks down from the class above the last boundary. It stops at the first
                        // class that has at least one cooked-once recipe, at class 0, or once the
                        // pending orders in that class reach the quota. Example with boundaries
                        // [30, 60, 120]: index 3 keeps recipes longer than 120; if there are none
                        // and the quota is not met, index 2 keeps recipes longer than 60.
                        do
                        {
                            selectedClassIndex--;
                            recipies = GetRecipesInClass(selectedClassIndex);

                            // classTimeLimit is set once, for the first class below the top that
                            // has recipes. It is that class's own boundary plus the boundary two
                            // below it, or one below at index 1. With [30, 60, 120]: index 2 gives
                            // 120 + 30 = 150, index 1 gives 60 + 30 = 90, index 0 gives 30. A
                            // result of 0 lets a later pass set it again.
                            if (!canFoundTimeLimitClass && recipies.Count > 0 && selectedClassIndex < orderClassIndexValues.Count)
                            {
                                classTimeLimit = orderClassIndexValues[selectedClassIndex];

                                if (selectedClassIndex > 1)
                                {
                                    classTimeLimit = classTimeLimit + orderClassIndexValues[selectedClassIndex - 2];
                                }
                                else if (selectedClassIndex > 0)
                                {
                                    classTimeLimit = classTimeLimit + orderClassIndexValues[selectedClassIndex - 1];
                                }

                                if (classTimeLimit > 0)
                                {
                                    canFoundTimeLimitClass = true;
                                }
                            }

                            // GetOrderCountInClass returns 0 for the top index, so the quota test
                            // always fails on the first pass.
                            count = GetOrderCountInClass(selectedClassIndex);

                          
                            // The quota is a quarter of the tables, rounded up; 6 tables need
                            // ceil(1.5) = 2 pending orders in the class. Fewer orders, or none,
                            // count as failed and let the walk continue.
                            isSelectionCriteriaFailed = (count == 0 || count < Mathf.CeilToInt(maxTableCount / 4f));


                        } while (recipies.Count == 0 && selectedClassIndex > 0 && isSelectionCriteriaFailed);
                    }
                    else
                    {
                        // -1 means no class. GetRecipeToOrder then skips the class bonus and uses
                        // its re-pick loop that requires inSelectedClass < 0.
                        selectedClassIndex = -1;
                    }

                    if (newRecipes.Count > 0) // i have new recipes to order ?
                    {
                        // Look for all the pending orders to get the count of orders with this new recipe being promoted
                        Dictionary<int, int> newRecipesFreq = new Dictionary<int, int>();
                        int placedOrderCount = 0;

                        // Joins a copy of the regular list with the waiter and garden orders, so
                        // this scan cannot change the manager's lists.
                        List<SCOrder> allTablesOrders = SCOrderManager.Instance.GetPendingOrders();
                        allTablesOrders.InsertRange(allTablesOrders.Count, mPendingWaiterOrders);
                        allTablesOrders.InsertRange(allTablesOrders.Count, mPendingGardenOrders);

                        // newRecipesFreq counts items per candidate recipe across all pending
                        // orders. placedOrderCount counts orders that hold at least one candidate;
                        // for example, one order with two candidate items adds 2 to the
                        // frequencies but only 1 to placedOrderCount.
                        for (int i = 0; i < allTablesOrders.Count; i++)
                        {
                            SCOrder anOrder = allTablesOrders[i];
                            bool hasOrder = false;

                            List<SCDeliverableItem> recipeList = anOrder.GetOrderDetails();

                            for (int k = 0; k < recipeList.Count; k++)
                            {
                                int newRecipeId = (int)recipeList[k].mRecipeID;
                                for (int j = 0; j < newRecipes.Count; j++)
                                {
                                    if (newRecipeId == newRecipes[j])
                                    {
                                        if (!newRecipesFreq.ContainsKey(newRecipeId))
                                        {
                                            newRecipesFreq.Add(newRecipeId, 0);
                                        }

                                        newRecipesFreq[newRecipeId]++;
                                        hasOrder = true;
                                    }
                                }
                            }

                            if (hasOrder)
                            {
                                placedOrderCount++;
                            }
                        }

                        // Counts candidates accepted through the station route below;
                        // SendSurpriseMeOrderEvent reports the total.
                        int upgradesToOrder = 0;
                        for (int j = 0; j < newRecipes.Count; j++)
                        {
                            // Both flags start true. A recipe with no entity or no stations skips
                            // the station checks and keeps both flags set.
                            bool isRecipeOk = true;
                            bool isConnectedToplaycard = true;
                            SCGameEntity curNewRecipe = SCGameEntityManager.Instance.GetGameEntity((uint)newRecipes[j]);

                            if (curNewRecipe != null && curNewRecipe.GetStations().Count > 0)
                            {
                                // Recipes above the player's level are skipped entirely, including
                                // the station route.
                                if (curNewRecipe.GetUnlockLevel() > curLevel)
                                {
                                    continue;
                                }

                                // Only the first listed station is checked. If no game object of
                                // that entity exists, the recipe cannot be cooked yet and moves to
                                // the station route.
                                int curNewRecipeApplianceEntityID = curNewRecipe.GetStations()[0];
                                List<SCGameObject> gameObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)curNewRecipeApplianceEntityID);

                                if (gameObjs.Count == 0)
                                {
                                    isRecipeOk = false;
                                }
                                else
                                {
                                    // When the main station exists, the first station of each
                                    // associated recipe must exist as well. Any missing one marks
                                    // the recipe as not connected, which also sends it to the
                                    // station route.
                                    List<SCAssociatedItemInfo> associatedGameItems = curNewRecipe.GetAssociatedItems();

                                    foreach (SCAssociatedItemInfo associatedItem in associatedGameItems)
                                    {
                                        SCGameEntityTypes type = SCGameEntity.GetGameEntityType((uint)associatedItem.mItemID);

                                        if (type == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                                        {
                                            SCGameEntity relatedRecipe = SCGameEntityManager.Instance.GetGameEntity((uint)associatedItem.mItemID);

                                            if (relatedRecipe != null && relatedRecipe.GetStations().Count > 0)
                                            {
                                                int curRecipeApplianceID = relatedRecipe.GetStations()[0];
                                                List<SCGameObject> relatedAppliances = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)curRecipeApplianceID);

                                                if (relatedAppliances.Count == 0)
                                                {
                                                    isConnectedToplaycard = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Tables open for promotion; for example, 8 tables with 2 free orders
                            // allow 6.
                            int maxOrderCountAllowed = maxTableCount - freeOrderCount;


                            if (isRecipeOk && isConnectedToplaycard)
                            {
                                // Promotion requires the recipe in fewer than maxOrderCountAllowed
                                // pending items. At or above that count, control falls through to
                                // the additional-recipes check further down.
                                if (!newRecipesFreq.ContainsKey(newRecipes[j]) || newRecipesFreq[newRecipes[j]] < maxOrderCountAllowed)
                                {
                                    int curUnlockLevel = curNewRecipe.GetUnlockLevel();
                                    int curUnlockThresLevel = curNewRecipe.GetUnlockThresholdLevel();
                                    // Length of the level window over which the recipe is phased
                                    // in, counting both ends: unlock level 10 and threshold level
                                    // 14 give 5 levels.
                                    int curThresholRange = curUnlockThresLevel - curUnlockLevel + 1;

                                    // If recipe is newly introduced 
                                    List<int> newlyIntroRecipes = SCGameStateManager.Instance.GetNewlyIntroducedRecipes();
                                    // For a newly introduced recipe, the window moves to start at
                                    // GetNewIntroRecipeUnlockLevel and keeps its length; for
                                    // example, a range of 5 starting at level 22 ends at 26.
                                    if (newlyIntroRecipes.Contains((int)curNewRecipe.GetEntityID()))
                                    {
                                        curUnlockLevel = SCUserDetailsManager.Instance.GetNewIntroRecipeUnlockLevel();
                                        curUnlockThresLevel = curUnlockLevel + curThresholRange - 1;
                                    }

                                    int curLevelInRange = curLevel - curUnlockLevel + 1;
                                    // Progress through the window as a percentage, compared with
                                    // how much of the open capacity the recipe already fills in
                                    // pending orders. Example: unlock 10, threshold 14, level 12
                                    // gives 3/5 = 60%; one pending item with 4 open tables gives
                                    // 25%, so the recipe is accepted. At or past the threshold
                                    // level it is always accepted.
                                    int curNewRecipeThreshold = (int)(((float)curLevelInRange / curThresholRange) * 100);
                                    int curNewRecipeCount = AlreadyOrderedCount(curNewRecipe.GetEntityID(), true);
                                    int curNewRecipePlacedThreshold = (int)(((float)curNewRecipeCount / maxOrderCountAllowed) * 100);

                                    if (curLevel >= curUnlockThresLevel || curNewRecipePlacedThreshold < curNewRecipeThreshold)
                                    {
                                        newRecipeToOrder.Add(newRecipes[j]);
                                    }
                                    // A recipe that passed the frequency test is finished here,
                                    // whether it was accepted or not.
                                    continue;
                                }
                            }

                            // Station route. The station to promote is either the recipe's own
                            // missing first station or, when that one exists, the first missing
                            // station among its associated recipes.
                            if (!isRecipeOk || !isConnectedToplaycard)
                            {
                                SCGameEntity stationToOrder = null;

                                if (!isRecipeOk && curNewRecipe != null && curNewRecipe.GetStations().Count > 0)
                                {
                                    int stationEntityId = curNewRecipe.GetStations()[0];
                                    stationToOrder = SCGameEntityManager.Instance.GetGameEntity((uint)stationEntityId);
                                }
                                else if (!isConnectedToplaycard)
                                {
                                    // curNewRecipe is non-null and has a station here, since
                                    // isConnectedToplaycard can only be cleared inside that branch
                                    // above.
                                    List<SCAssociatedItemInfo> associatedGameItems = curNewRecipe.GetAssociatedItems();

                                    foreach (SCAssociatedItemInfo associatedItem in associatedGameItems)
                                    {
                                        SCGameEntityTypes type = SCGameEntity.GetGameEntityType((uint)associatedItem.mItemID);

                                        if (type == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                                        {
                                            SCGameEntity relatedRecipe = SCGameEntityManager.Instance.GetGameEntity((uint)associatedItem.mItemID);

                                            if (relatedRecipe != null && relatedRecipe.GetStations().Count > 0)
                                            {
                                                int curRecipeApplianceID = relatedRecipe.GetStations()[0];
                                                List<SCGameObject> relatedAppliances = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)curRecipeApplianceID);

                                                if (relatedAppliances.Count == 0)
                                                {
                                                    stationToOrder = SCGameEntityManager.Instance.GetGameEntity((uint)curRecipeApplianceID);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                if (stationToOrder != null)
                                {
                                    int curUnlockLevel = stationToOrder.GetUnlockLevel();
                                    int curUnlockThresLevel = stationToOrder.GetUnlockThresholdLevel();
                                    int curThresholRange = curUnlockThresLevel - curUnlockLevel + 1;

                                    // Same phase-in test as for recipes. The window shifts for a
                                    // newly introduced appliance, and the fill percentage counts
                                    // pending orders that use the station, taken from
                                    // AlreadyOrderedCountForAppliance.
                                    if (SCGameStateManager.Instance.IsApplianceNewlyIntroduced(stationToOrder.GetEntityID()))
                                    {
                                        curUnlockLevel = SCGameStateManager.Instance.GetNewlyIntroducedApplianceLevelNumberForAppliance(stationToOrder.GetEntityID());
                                        curUnlockThresLevel = curUnlockLevel + curThresholRange - 1;
                                    }

                                    int curLevelInRange = curLevel - curUnlockLevel + 1;
                                    int curNewRecipeThreshold = (int)(((float)curLevelInRange / curThresholRange) * 100);
                                    int curNewRecipeCount = AlreadyOrderedCountForAppliance(stationToOrder.GetEntityID());
                                    int curNewRecipePlacedThreshold = (int)(((float)curNewRecipeCount / maxOrderCountAllowed) * 100);

                                    if (curLevel >= curUnlockThresLevel || curNewRecipePlacedThreshold < curNewRecipeThreshold)
                                    {
                                        // Stores the recipe ID, not the station ID, so the ordered
                                        // item is the recipe that needs the station.
                                        newApplianceToOrder.Add(newRecipes[j]);
                                        upgradesToOrder++;
                                    }
                                }
                                continue;
                            }


                            // Reached only for a cookable, connected recipe that already fills
                            // maxOrderCountAllowed or more pending items. It is added again only
                            // if the game state has no cooked count for it.
                            if (newRecipesFreq.ContainsKey(newRecipes[j])) // additonal recipes
                            {
                                bool isNewRecipe = !allCookedRecipes.ContainsKey((uint)newRecipes[j]);

                                if (isNewRecipe && newRecipesFreq[newRecipes[j]] >= 0)
                                {
                                    newRecipeToOrder.Add(newRecipes[j]);
                                }
                            }
                        }

                        // Sent whenever the filtered pool is not empty, even when the count is 0.
                        SCEventManager.Instance.SendSurpriseMeOrderEvent(upgradesToOrder);

                        // A single pass that leaves the entry with the lowest unlock level at
                        // index 0, which is the only entry used when building the order; for
                        // example, levels [12, 9, 15] end with the level-9 entry first. Pairs
                        // where either entity cannot be found are not compared.
                        for (int j = 1; j < newApplianceToOrder.Count; j++)
                        {
                            SCGameEntity curAppliance = SCGameEntityManager.Instance.GetGameEntity((uint)newApplianceToOrder[0]);
                            SCGameEntity newAppliance = SCGameEntityManager.Instance.GetGameEntity((uint)newApplianceToOrder[j]);

                            if (curAppliance != null && newAppliance != null)
                            {
                                int curUnlockLevel = curAppliance.GetUnlockLevel();
                                int curUnlockThresLevel = newAppliance.GetUnlockLevel();

                                if (curUnlockLevel > curUnlockThresLevel)
                                {
                                    newApplianceToOrder = SCUtilities.SwapListItems<int>(newApplianceToOrder, 0, j);
                                }
                            }
                        }

                         // Promotion is enabled only while fewer orders than maxTableCount -
                         // freeOrderCount already hold a candidate; with 6 allowed, 3 placed
                         // passes and 6 does not.
                         if (newRecipeToOrder.Count > 0 || newApplianceToOrder.Count > 0)
                        {
                            if (placedOrderCount < maxTableCount - freeOrderCount)
                            {
                                isToOrderNewRecipe = true;
                            }
                        } 
                    }

                    // Generate the order based the recipes and number of customers seated
                    int levelExpCount = SCUserDetailsManager.Instance.GetXpCount();

                    // Per-order share of the level XP goal, rounded up: a goal of 1000 over 8
                    // minimum orders gives 125. With a per-order minimum of 50, the extra span is
                    // 75 and the reward lies between 50 and 124, because the integer Random.Range
                    // excludes its upper bound. When the minimum is not below the share, the floor
                    // drops to half the share.
                    int orderGoalXP = Mathf.CeilToInt((float)curGameLevelObj.GetGoalXP() / curGameLevelObj.GetMinOrders());

                        int currentMinGoalXP = curGameLevelObj.GetMinXPPerOrder();

                        if (orderGoalXP <= currentMinGoalXP)
                        {
                            currentMinGoalXP = orderGoalXP / 2;
                        }

                        int extraXP = orderGoalXP - currentMinGoalXP;

                        // Coins follow the same scheme from GetMaxCoins. A span of zero or less
                        // leaves the reward at 0 unless the level rules below set it.
                        int orderCoinsGoal = Mathf.CeilToInt(curGameLevelObj.GetMaxCoins() / (float)curGameLevelObj.GetMinOrders());
                        int currentMinGoalCoins = curGameLevelObj.GetMinCoinsPerOrder();

                        if (orderCoinsGoal <= currentMinGoalCoins)
                        {
                            currentMinGoalCoins = orderCoinsGoal / 2;
                        }

                        int extraCoins = orderCoinsGoal - currentMinGoalCoins;

                        int remainingExpCountToBeAchieved = 0;
                        int remainingCoinsCountToBeAchieved = 0;
                        if (extraXP > 0)
                        {
                            remainingExpCountToBeAchieved = currentMinGoalXP + UnityEngine.Random.Range(0, extraXP);
                        }

                        if (extraCoins > 0)
                        {
                            remainingCoinsCountToBeAchieved = currentMinGoalCoins + UnityEngine.Random.Range(0, extraCoins);
                        }

                    // Collects the IDs already placed in this order; GetRecipeToOrder uses them to
                    // avoid duplicates and to sum the committed build time.
                    List<int> recentRecipes = new List<int>();
                    recentRecipes.Clear();

                    // this is to add extra orders to get more coins
                    int itemsInNewOrder = (int)(Mathf.CeilToInt((float)inRequiredRecipeCount / 2) + (UnityEngine.Random.Range(0f, inRequiredRecipeCount) + 1));
                    // The item count is ceil(customers/2) plus a float in [0, customers] plus 1,
                    // truncated. Three customers give 2 plus 1 to 4, so 3 to 6 items; an empty
                    // table gives 1.
                    if (itemsInNewOrder > 6) // max items in a order 
                    {
                        itemsInNewOrder = 6;
                    }

                    // Applied only above level 5, where it can lower the count, and never beyond
                    // 6.
                    int maxItemsInOrderForCurrentLevel = SCGameVariablesConfigManager.Instance().GetMaxItemsInOrderForCurrentLevel();

                    if (curLevel == 3) // if the current level is 3 , then check the pending orders
                    {
                        // Level-3 orders hold a single item. With no regular orders pending, XP is
                        // the remaining gap to the goal plus 10%; for example, a goal of 200 with
                        // 120 earned gives 80 + 8 = 88. Otherwise the drawn XP is quartered when
                        // the first pending order's XP plus this reward would pass the goal.
                        itemsInNewOrder = 1;
                        if (mPendingOrders.Count == 0)
                        {
                            remainingExpCountToBeAchieved = (int)curGameLevelObj.GetGoalXP() - levelExpCount;
                            remainingExpCountToBeAchieved = remainingExpCountToBeAchieved + (int)(remainingExpCountToBeAchieved * 0.1f);
                        }
                        else
                        {
                            int newGoal = mPendingOrders[0].GetXpPoints() + remainingExpCountToBeAchieved;
                            if (newGoal > curGameLevelObj.GetGoalXP())
                            {
                                remainingExpCountToBeAchieved = remainingExpCountToBeAchieved / 4;
                            }
                        }
                    }
                    else if (curLevel <= 5)
                    {
                        // Levels up to 5, other than 3, are capped at 2 items.
                        if (itemsInNewOrder > 2)
                        {
                            itemsInNewOrder = 2;
                        }
                    }
                    else
                    {
                        if (itemsInNewOrder > maxItemsInOrderForCurrentLevel)
                        {
                            // Above level 5 the configured per-level maximum applies, itself
                            // limited to 6.
                            itemsInNewOrder = maxItemsInOrderForCurrentLevel <= 6 ? maxItemsInOrderForCurrentLevel : 6;
                        }                       
                    }


                    int maxTimeForOrder = 0;
                    int totCookTime = 0;
                    // The first item always comes from ranking. The promoted item, if any, takes
                    // the second slot, so a one-item order never carries it.
                    for (int i = 0; i < itemsInNewOrder; i++)
                    {
                        SCDeliverableItem deliverableRecipe = new SCDeliverableItem();

                        if (isToOrderNewRecipe && i != 0) // new recipe
                        {
                            // A station-route recipe takes precedence over a random promoted
                            // recipe.
                            if (newApplianceToOrder.Count > 0)
                            {
                                deliverableRecipe.mRecipeID = (uint)newApplianceToOrder[0];
                            }
                            else
                            {
                                deliverableRecipe.mRecipeID = (uint)(newRecipeToOrder[UnityEngine.Random.Range(0, newRecipeToOrder.Count)]);
                            }
                            // mCount 0 makes IsOrderReady report the whole order as not ready
                            // while this item is in it.
                            deliverableRecipe.mCount = 0;

                            SCGameEntity newOrderRecipe = SCGameEntityManager.Instance.GetGameEntity(deliverableRecipe.mRecipeID);
                            if (newOrderRecipe != null)
                            {
                                SCEventManager.Instance.SendWhatsNewRecipeOrderEvent(newOrderRecipe.GetEntityName(), true);
                            }

                            isToOrderNewRecipe = false;
                            selectedClassIndex = -1; // reset to normal selection for next order
                        }
                        else
                        {
                            // The chosen recipe goes back through recentRecipes, so the next call
                            // can avoid it and subtract its build time from the budget.
                            int recipeID = GetRecipeToOrder(itemsInNewOrder, recentRecipes, selectedClassIndex, classTimeLimit);
                            deliverableRecipe.mRecipeID = 0;
                            if (recipeID > 0)
                            {
                                deliverableRecipe.mRecipeID = (uint)recipeID;
                                deliverableRecipe.mCount = 1;

                                recentRecipes.Add((int)deliverableRecipe.mRecipeID);
                            }
                        }
                            
                        
                        // An ID of 0 means nothing could be chosen, and the slot is dropped, so an
                        // order can end up with fewer items than itemsInNewOrder. Build times are
                        // summed and the longest one kept for the class checks and rewards.
                        if (deliverableRecipe.mRecipeID > 0)
                        {
                            SCGameEntity order = SCGameEntityManager.Instance.GetGameEntity(deliverableRecipe.mRecipeID);
                            if (order != null)
                            {
                                if (maxTimeForOrder < order.GetBuildTime())
                                {
                                    maxTimeForOrder = order.GetBuildTime();
                                }

                                totCookTime = totCookTime + order.GetBuildTime();
                            }
                            newOrder.AddToOrderList(deliverableRecipe);
                        }
                    }

                    // Above level 5 the rewards are replaced by the config's conversions of the
                    // order's total cook time, and each is raised by 10 when below 10; for
                    // example, 7 XP becomes 17. A value of -1 in mTotalTimeInCurLevel keeps the
                    // earlier values.
                    if (curLevel > 5)
                    {
                        if (mTotalTimeInCurLevel >= 0)
                        {
                            remainingExpCountToBeAchieved = (int)SCGameVariablesConfigManager.Instance().GetEquivalentXPForTime((uint)totCookTime);
                            remainingCoinsCountToBeAchieved = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCoinsForTime((uint)totCookTime);

                            if (remainingExpCountToBeAchieved < 10)
                            {
                                remainingExpCountToBeAchieved = remainingExpCountToBeAchieved+10;
                            }

                            if (remainingCoinsCountToBeAchieved < 10)
                            {
                                remainingCoinsCountToBeAchieved = remainingCoinsCountToBeAchieved+10;
                            }
                        }
                    }
                    // An active booster pack multiplies the final XP or coin value; both types are
                    // checked independently.
                    SCUserBoosterPackInfo inBoosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
                    if (inBoosterPackInfo.IsOfType((int)SCCollectableBoosterIDs.eSCCollectableBoosterPackXP))
                    {
                        remainingExpCountToBeAchieved = inBoosterPackInfo.GetMultipliedValue(remainingExpCountToBeAchieved);
                    }
                    if (inBoosterPackInfo.IsOfType((int)SCCollectableBoosterIDs.eSCCollectableBoosterPackCoins))
                    {
                        remainingCoinsCountToBeAchieved = inBoosterPackInfo.GetMultipliedValue(remainingCoinsCountToBeAchieved);
                    }

                    

                    newOrder.SetXpPoints(remainingExpCountToBeAchieved);
                    newOrder.SetCoinPoints(remainingCoinsCountToBeAchieved);
                    newOrder.SetMaxCookTime(maxTimeForOrder);
                    newOrder.SetTotalCookTime(totCookTime);
                }

                // Set on every call with an existing table, even when an order was only taken
                // back.
                mIsDataUpdated = true;
            }

            return newOrder;
        }

        /// <summary>
        /// Always builds a new order for a garden table and does not look at pending or tutorial
        /// orders. It returns null only when the table object is missing, and sets mIsDataUpdated
        /// even then.
        /// </summary>
        public SCOrder GenerateOrderForGardenTable(uint inTableID)
        {
            SCOrder newOrder = null;

            SCGameObject tableObj = SCGameObjectManager.Instance.GetGameObjectFromId(inTableID);


            if (tableObj != null)
            {
                uint tableId = tableObj.GetObjectID();

                int inRequiredRecipeCount = tableObj.GetCustomersInArea().Count;

                List<int> newRecipes = SCGameStateManager.Instance.GetNewRecipes();
                int curLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                int maxTableCount = SCRestaurentManager.Instance.GetRegisteredGardenRestaurantTables();
                // Garden tables reserve no free orders, so every registered garden table may carry
                // a promoted recipe.
                int freeOrderCount =  0;

                // Unlike the regular path, the promotion pool keeps only new recipes associated
                // with entity 1021.
                List<int> tmpNewRecipes = new List<int>();
                SCGameEntity flameBuilderGameEntity = SCGameEntityManager.Instance.GetGameEntity(1021);
                List<SCAssociatedItemInfo> flameBuilderAssociatedGameItems = flameBuilderGameEntity.GetAssociatedItems();
                foreach (SCAssociatedItemInfo associatedItem in flameBuilderAssociatedGameItems)
                {
                    if (newRecipes.Contains(associatedItem.mItemID))
                    {
                        tmpNewRecipes.Add(associatedItem.mItemID);
                    }
                }
                newRecipes = tmpNewRecipes;

                // Generate the order based the recipes and number of customers seated
                newOrder = new SCOrder(tableId);

                // this is to add extra orders to get more coins
                int itemsInNewOrder = (int)(Mathf.CeilToInt((float)inRequiredRecipeCount / 2) + (UnityEngine.Random.Range(0f, inRequiredRecipeCount) + 1));
                if (itemsInNewOrder > 6) // max items in a order 
                {
                    itemsInNewOrder = 6;
                }

                Dictionary<int, int> newRecipesFreq = new Dictionary<int, int>();
                int placedOrderCount = 0;

                // Frequencies cover all three lists, while the ceiling counts garden tables only.
                List<SCOrder> allTablesOrders = SCOrderManager.Instance.GetPendingOrders();
                allTablesOrders.InsertRange(allTablesOrders.Count, mPendingWaiterOrders);
                allTablesOrders.InsertRange(allTablesOrders.Count, mPendingGardenOrders);

                for (int i = 0; i < allTablesOrders.Count; i++)
                {
                    SCOrder anOrder = allTablesOrders[i];
                    bool hasOrder = false;

                    List<SCDeliverableItem> recipeList = anOrder.GetOrderDetails();

                    for (int k = 0; k < recipeList.Count; k++)
                    {
                        int newRecipeId = (int)recipeList[k].mRecipeID;
                        for (int j = 0; j < newRecipes.Count; j++)
                        {
                            if (newRecipeId == newRecipes[j])
                            {
                                if (!newRecipesFreq.ContainsKey(newRecipeId))
                                {
                                    newRecipesFreq.Add(newRecipeId, 0);
                                }

                                newRecipesFreq[newRecipeId]++;
                                hasOrder = true;
                            }
                        }
                    }

                    if (hasOrder)
                    {
                        placedOrderCount++;
                    }
                }

                List<int> newRecipeToOrder = new List<int>();
                bool isToOrderNewRecipe = false;

                // Class selection repeats the regular path; the quota below uses the garden table
                // count.
                List<int> orderClassIndexValues = SCGameVariablesConfigManager.Instance().GetOrderSelectionClass();
                int selectedClassIndex = orderClassIndexValues.Count + 1;
                float classTimeLimit = 0f;

                if (orderClassIndexValues.Count > 0)
                {
                    // pick th recipe class
                    // get list of recipes in that class
                    // if that list count is 0 then go to the low  order class
                    // also if that class is out of time limit then also go to low class
                    // also if this class is already over health% orders , then go to low class

                    List<int> recipies;
                    int count;
                    bool isSelectionCriteriaFailed = false;
                    bool canFoundTimeLimitClass = false;

                    do
                    {
                        selectedClassIndex--;
                        recipies = GetRecipesInClass(selectedClassIndex);

                        if (!canFoundTimeLimitClass && recipies.Count > 0 && selectedClassIndex < orderClassIndexValues.Count)
                        {
                            classTimeLimit = orderClassIndexValues[selectedClassIndex];

                            if (selectedClassIndex > 1)
                            {
                                classTimeLimit = classTimeLimit + orderClassIndexValues[selectedClassIndex - 2];
                            }
                            else if (selectedClassIndex > 0)
                            {
                                classTimeLimit = classTimeLimit + orderClassIndexValues[selectedClassIndex - 1];
                            }

                            if (classTimeLimit > 0)
                            {
                                canFoundTimeLimitClass = true;
                            }
                        }

                        count = GetOrderCountInClass(selectedClassIndex);

                        isSelectionCriteriaFailed = (count == 0 || count < Mathf.CeilToInt(maxTableCount / 4f));

                    } while (recipies.Count == 0 && selectedClassIndex > 0 && isSelectionCriteriaFailed);
                }
                else
                {
                    selectedClassIndex = -1;
                }


                // Same phase-in test as the regular path, without station checks and without the
                // newly-introduced shift. A recipe at or above the allowed frequency is skipped.
                for (int i = 0; i < newRecipes.Count; i++)
                {
                    SCGameEntity curNewRecipe = SCGameEntityManager.Instance.GetGameEntity((uint)newRecipes[i]);

                    int maxOrderCountAllowed = maxTableCount - freeOrderCount;

                    if (!newRecipesFreq.ContainsKey(newRecipes[i]) || (newRecipesFreq.ContainsKey(newRecipes[i]) && newRecipesFreq[newRecipes[i]] < maxOrderCountAllowed))
                    {
                        int curUnlockLevel = curNewRecipe.GetUnlockLevel();
                        int curUnlockThresLevel = curNewRecipe.GetUnlockThresholdLevel();
                        int curLevelInRange = curLevel - curUnlockLevel + 1;
                        int curThresholRange = curUnlockThresLevel - curUnlockLevel + 1;
                        int curNewRecipeThreshold = (int)(((float)curLevelInRange / curThresholRange) * 100);
                        int curNewRecipeCount = AlreadyOrderedCount(curNewRecipe.GetEntityID(), true);
                        int curNewRecipePlacedThreshold = (int)(((float)curNewRecipeCount / maxOrderCountAllowed) * 100);

                        if (curLevel >= curUnlockThresLevel || curNewRecipePlacedThreshold < curNewRecipeThreshold)
                        {
                            newRecipeToOrder.Add(newRecipes[i]);
                        }
                    }
                }

                // Promotion is allowed while fewer pending orders, across all lists, hold a
                // candidate than there are garden tables.
                if (newRecipeToOrder.Count > 0)
                {
                    if (placedOrderCount < maxTableCount - freeOrderCount)
                    {
                        isToOrderNewRecipe = true;
                    }
                }


                int maxTimeForOrder = 0;
                int totCookTime = 0;

                // Feeds the duplicate checks and the time budget in GetRecipeToOrderForGraden, and
                // counts entity 1021 items for its turbo rule.
                List<int> recentRecipes = new List<int>();
                recentRecipes.Clear();

                for (int i = 0; i < itemsInNewOrder; i++)
                {
                    SCDeliverableItem deliverableRecipe = new SCDeliverableItem();
                    // The second slot gets a random promoted recipe with mCount 0; every other
                    // slot comes from GetRecipeToOrderForGraden.
                    if (isToOrderNewRecipe && i != 0) // new recipe
                    {
                        deliverableRecipe.mRecipeID = (uint)(newRecipeToOrder[UnityEngine.Random.Range(0, newRecipeToOrder.Count)]);
                        deliverableRecipe.mCount = 0;

                        isToOrderNewRecipe = false;
                    }
                    else
                    {
                        int recipeID = GetRecipeToOrderForGraden(itemsInNewOrder, recentRecipes, selectedClassIndex, classTimeLimit);

                        deliverableRecipe.mRecipeID = 0;
                        if (recipeID > 0)
                        {
                            deliverableRecipe.mRecipeID = (uint)recipeID;
                            deliverableRecipe.mCount = 1;

                            recentRecipes.Add((int)deliverableRecipe.mRecipeID);
                        }
                    }

                    if (deliverableRecipe.mRecipeID > 0)
                    {
                        SCGameEntity order = SCGameEntityManager.Instance.GetGameEntity(deliverableRecipe.mRecipeID);
                        if (order != null)
                        {
                            if (maxTimeForOrder < order.GetBuildTime())
                            {
                                maxTimeForOrder = order.GetBuildTime();
                            }

                            totCookTime = totCookTime + order.GetBuildTime();
                        }

                        newOrder.AddToOrderList(deliverableRecipe);
                    }
                }

                // Rewards start at 0 here. Only levels above 5 with a valid cook-time total
                // produce base values, so lower-level garden orders carry 0 XP and coins before
                // boosters are applied.
                int remainingExpCountToBeAchieved = 0;
                int remainingCoinsCountToBeAchieved = 0;

                if (curLevel > 5)
                {
                    if (mTotalTimeInCurLevel >= 0)
                    {
                        remainingExpCountToBeAchieved = (int)SCGameVariablesConfigManager.Instance().GetEquivalentXPForTime((uint)totCookTime);
                        remainingCoinsCountToBeAchieved = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCoinsForTime((uint)totCookTime);

                        if (remainingExpCountToBeAchieved < 10)
                        {
                            remainingExpCountToBeAchieved = remainingExpCountToBeAchieved + 10;
                        }

                        if (remainingCoinsCountToBeAchieved < 10)
                        {
                            remainingCoinsCountToBeAchieved = remainingCoinsCountToBeAchieved + 10;
                        }
                    }
                }

                SCUserBoosterPackInfo inBoosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
                if (inBoosterPackInfo.IsOfType((int)SCCollectableBoosterIDs.eSCCollectableBoosterPackXP))
                {
                    remainingExpCountToBeAchieved = inBoosterPackInfo.GetMultipliedValue(remainingExpCountToBeAchieved);
                }
                if (inBoosterPackInfo.IsOfType((int)SCCollectableBoosterIDs.eSCCollectableBoosterPackCoins))
                {
                    remainingCoinsCountToBeAchieved = inBoosterPackInfo.GetMultipliedValue(remainingCoinsCountToBeAchieved);
                }

                newOrder.SetXpPoints(remainingExpCountToBeAchieved);
                newOrder.SetCoinPoints(remainingCoinsCountToBeAchieved);
                newOrder.SetMaxCookTime(maxTimeForOrder);
                newOrder.SetTotalCookTime(totCookTime);
                }

            mIsDataUpdated = true;

            return newOrder;
        }

        /// <summary>
        /// Ranks every cooked-once recipe and returns the chosen ID, or 0 when nothing qualifies
        /// and the order already has items. Unlocked recipes start at 100 and locked or missing
        /// ones at 0. Ranks are then adjusted for ingredients, history, level weighting, class fit
        /// and time fit, and zeroed for time overflow, entity 1021 items and unavailable harvest
        /// state; GetRankedRecipe then takes the highest.
        /// </summary>
        public int GetRecipeToOrder(int inRequiredRecipeCount, List<int> inRecentRecipes, int inSelectedClass, float inMaxOrderTime)
        {
            int orderedDeliverableItem = 0;

            // get the cooked once recipes
            List<int> recipes = SCGameStateManager.Instance.GetCookedOnceRecipes();

            int[] ranks = new int[recipes.Count];
            int curLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            int recentRecipeSelectionPer = SCGameVariablesConfigManager.Instance().GetRecentlyCookedRecipeLevelSelectionPercent();
            // Recipes unlocked at or above this level count as recent: level 20 with 10% gives 20
            // - 2 = 18. The cast truncates, so level 15 gives 13.
            int minRecipeUnlockLevel = (int)(curLevel - (curLevel * (recentRecipeSelectionPer / 100f)));

            // Items associated with this entity are zeroed near the end of ranking.
            SCGameEntity flameBuilderGameEntity = SCGameEntityManager.Instance.GetGameEntity(1021);
            List<SCAssociatedItemInfo> flameBuilderAssociatedGameItems = flameBuilderGameEntity.GetAssociatedItems();


            int recentRecipeCount = 0;
            int recentRecipeLoadTime = 0;
            // recentRecipeLoadTime sums the build time already committed by the items in this
            // order; every ID in inRecentRecipes must resolve to an entity.
            for (int j = 0; j < inRecentRecipes.Count; j++)
            {
                SCGameEntity recentRecipe = SCGameEntityManager.Instance.GetGameEntity((uint)inRecentRecipes[j]);

                if (recentRecipe.GetUnlockLevel() >= minRecipeUnlockLevel)
                {
                    recentRecipeCount++;
                }

                recentRecipeLoadTime = recentRecipeLoadTime + recentRecipe.GetBuildTime();
            }

            int maxTime = 0;
            int classTimeLimit = 0;
            // In class mode, maxTime is the time left after the order's current items, floored at
            // 0; a value of 0 lets every recipe pass the budget test below. The local
            // classTimeLimit stays 0.
            if (inSelectedClass >= 0)
            {
                maxTime = (int)(inMaxOrderTime - recentRecipeLoadTime);
                classTimeLimit = 0;

                if (maxTime < 0)
                {
                    maxTime = 0;
                }
            }


            // Base for the rare-crop share: regular plus waiter orders, without garden orders.
            int totalPendingCount = mPendingOrders.Count + mPendingWaiterOrders.Count;

            bool isEnableChristmasRecipes = SCGameVariablesConfigManager.Instance().IsChristmasRecipeEnabled();

            for (int i = 0; i < recipes.Count; i++)
            {
                SCGameEntity cookedRecipe = SCGameEntityManager.Instance.GetGameEntity((uint)recipes[i]);

                if (cookedRecipe != null)
                {
                    if (cookedRecipe.GetUnlockLevel() > curLevel)
                    {
                        ranks[i] = 0;                        
                        continue;
                    }

                    // Unlocked recipes start at 100, well above the small per-item adjustments
                    // that follow.
                    ranks[i] = 100;

                    List<SCAssociatedItemInfo> associatedGameItems = cookedRecipe.GetAssociatedItems();
                    for (int j = 0; j < associatedGameItems.Count; j++)
                    {
                        SCGameEntity associatedGameItem = SCGameEntityManager.Instance.GetGameEntity((uint)associatedGameItems[j].mItemID);

                        // Each plain ingredient adds 1 and each farm item 2, plus 1 more when its
                        // stock is 0. For example, two stocked ingredients and one stocked crop
                        // give 100 + 2 + 2 = 104.
                        int curStock = SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient((uint)associatedGameItems[j].mItemID);

                        if (associatedGameItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients)
                        {
                            if (curStock == 0)
                                ranks[i] = ranks[i] + 1;

                            ranks[i] = ranks[i] + 1;
                        }
                        else if (associatedGameItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
                        {
                            if (curStock == 0)
                                ranks[i] = ranks[i] + 1;

                            ranks[i] = ranks[i] + 2;

                            // A rare or premium crop zeroes the rank when it already appears in
                            // pending items at least ceil(30% of pending orders) times, or appears
                            // in the order being built; 7 pending orders give a limit of 3. With
                            // nothing pending the limit is 0, so any such recipe is zeroed here.
                            // Later steps still add to the rank.
                            if (associatedGameItem.GetEntitySubType() == SCFarmItemTypes.eSCRareCrop || associatedGameItem.GetEntitySubType() == SCFarmItemTypes.eSCPremiumCrop)
                            {
                                int otherOrTotalCount = 0;
                                int curRecipeCount = 0;
                                AlreadyOrderedCountForIngredient((uint)associatedGameItems[j].mItemID, inRecentRecipes, ref otherOrTotalCount, ref curRecipeCount);
                                int maxCountAllowed = Mathf.CeilToInt(totalPendingCount * 0.30f);
                                if (otherOrTotalCount >= maxCountAllowed || curRecipeCount >= 1)
                                {
                                    ranks[i] = 0;
                                }
                            }
                        }
                    }

                    // Cook count from the game state; it is 0 when the recipe has never been
                    // cooked.
                    Dictionary<uint, uint> allCookedRecipes = SCGameStateManager.Instance.GetCookedRecipes();
                    int curRecipeCookCount = 0;
                    if (allCookedRecipes.ContainsKey(cookedRecipe.GetEntityID()))
                    {
                        curRecipeCookCount = (int)allCookedRecipes[cookedRecipe.GetEntityID()];
                    }

                    bool isCriteriaFound = false;

                    // Includes this level's history, so recipes from removed orders also count.
                    int curRecipeAlreadyOrdered = AlreadyOrderedCount(cookedRecipe.GetEntityID());

                    // 1. Recipe should be atleast introduced n-times
                    // 2. Recipe should have unlocked atleast once
                    // 3. Recipe level is <= 10% level of current level Ex ( if u are at level 20, recipe unlock level should be <= 18)
                    int levelThresholdToBeChecked = minRecipeUnlockLevel;
                    float recipeUnlockLevel = cookedRecipe.GetUnlockLevel();
                    // Level weighting. The threshold starts at minRecipeUnlockLevel and is cut by
                    // recentRecipeSelectionPer percent each pass until it reaches 0 or the recipe
                    // qualifies. A recipe qualifies when it is neither pending nor in history, and
                    // it is either never cooked or unlocked at or above the threshold. Example at
                    // level 20 with 10%: thresholds run 18, 16, 14; a cooked recipe unlocked at 15
                    // qualifies at 14 and gains about 14.
                    do
                    {
                        if (curRecipeCookCount == 0 || (curRecipeCookCount > 0 && recipeUnlockLevel >= levelThresholdToBeChecked))
                        {
                            if (curRecipeAlreadyOrdered == 0)
                            {
                                // random weightage of recipe with unlock level
                                float multiplier = recipeUnlockLevel >= levelThresholdToBeChecked ? (levelThresholdToBeChecked / recipeUnlockLevel) : 1;
                                
                                ranks[i] = ranks[i] + (int)(recipeUnlockLevel * multiplier);
                                isCriteriaFound = true;
                            }
                        }
                        levelThresholdToBeChecked = (int)(levelThresholdToBeChecked - (levelThresholdToBeChecked * (recentRecipeSelectionPer / 100f)));
                    } while (!isCriteriaFound && levelThresholdToBeChecked > 0);


                    if (!isCriteriaFound && curRecipeCookCount == 0 && curRecipeAlreadyOrdered == 0)
                    {
                        ranks[i] = ranks[i] + cookedRecipe.GetUnlockLevel();
                    }
                    else if (!isCriteriaFound)
                    {
                        // A recipe that never qualified loses one point per pending or history
                        // occurrence.
                        ranks[i] = ranks[i] - curRecipeAlreadyOrdered;
                    }

                    // A point for recipes not yet in this order, which favours variety within it.
                    if (!inRecentRecipes.Contains((int)cookedRecipe.GetEntityID()))
                    {
                        ranks[i] = ranks[i] + 1;
                    }

                    // Class mode doubles the rank of recipes not yet ordered that fit the
                    // remaining budget, or any recipe when the budget is 0. With the local
                    // classTimeLimit at 0, any positive build time passes that part of the test.
                    if (inSelectedClass >= 0)
                    {
                        if (maxTime == 0 || maxTime >= cookedRecipe.GetBuildTime())
                        {
                            if (classTimeLimit < cookedRecipe.GetBuildTime() && curRecipeAlreadyOrdered == 0)
                            {
                                ranks[i] = ranks[i] * 2;
                            }
                        }
                    }

                    // With a time limit, a recipe that fits together with the order's current
                    // items gains 10 and one that does not is zeroed. For example, with a limit of
                    // 150 and 90 already committed, a 50-second recipe gains 10 and a 70-second
                    // one gets 0.
                    if (inMaxOrderTime > 0)
                    {
                        if (inMaxOrderTime >= (recentRecipeLoadTime + cookedRecipe.GetBuildTime()))
                        {
                            ranks[i] = ranks[i] + 10;
                        }
                        else
                        {
                            ranks[i] = 0;
                        }
                    }

                    // Items associated with entity 1021 are never ranked for regular tables.
                    foreach (SCAssociatedItemInfo associatedItem in flameBuilderAssociatedGameItems)
                    {
                        if (associatedItem.mItemID == cookedRecipe.GetEntityID())
                        {
                            ranks[i] = 0;
                            break;
                        }
                    }

                    // Recipes whose harvest state is eSCNotAvailable are left out unless the
                    // Christmas-recipe switch is on.
                    if (cookedRecipe.GetHarvestState() == (int)SCCookableState.eSCNotAvailable && isEnableChristmasRecipes == false)
                    {
                        ranks[i] = 0;
                    }
                }
            }

            int recipeIndex = 0;

            // recipeIndex comes back as -1 when no rank is positive.
            GetRankedRecipe(recipes, ranks, out orderedDeliverableItem, out recipeIndex);

            // When the order is still empty and ranking found nothing, a random cooked-once recipe
            // is used regardless of rank. The first item is therefore filled whenever any
            // cooked-once recipe exists.
            if (recipes.Count > 0 && recipeIndex >= 0 && recipeIndex < ranks.Length && ranks[recipeIndex] == 0 && inRecentRecipes.Count == 0)
            {
                orderedDeliverableItem = recipes[UnityEngine.Random.Range(0, recipes.Count)];
            }
            else
            {
                if (orderedDeliverableItem == 0 && inRecentRecipes.Count == 0 && recipes.Count > 0)
                {
                    orderedDeliverableItem = recipes[UnityEngine.Random.Range(0, recipes.Count)];
                }
            }

            // Without a class, up to 6 re-picks replace a choice that is already in this order or,
            // once the order has items, already pending anywhere. Each re-pick zeroes the rejected
            // rank and ranks again; if ranking had found nothing, a random recipe is tried
            // instead.
            int selectionCount1 = 0;
            while ((inRecentRecipes.Contains(orderedDeliverableItem) || (AlreadyOrderedCount((uint)orderedDeliverableItem, true) > 0 && inRecentRecipes.Count > 0)) && selectionCount1 < 6 && inSelectedClass < 0)
            {
                selectionCount1++;

                if (recipeIndex >= 0 && recipeIndex < ranks.Length)
                {
                    ranks[recipeIndex] = 0;
                    GetRankedRecipe(recipes, ranks, out orderedDeliverableItem, out recipeIndex);
                }
                else if (recipes.Count > 0)
                {
                    orderedDeliverableItem = recipes[UnityEngine.Random.Range(0, recipes.Count)];
                }
            }

            selectionCount1 = 0;
            // In class mode only duplicates within the order are re-picked, up to 6 times. At
            // level 7 or higher, a roll of 2 from Random.Range(0, curLevel) keeps the duplicate, a
            // 1-in-curLevel chance per pass, for example 1 in 10 at level 10.
            while (recipeIndex >= 0 && (inRecentRecipes.Contains(orderedDeliverableItem) && inSelectedClass >= 0 && selectionCount1 < 6))
            {
                selectionCount1++;

                int randomRepIndex = UnityEngine.Random.Range(0, curLevel) - 2;
                if (randomRepIndex == 0 && curLevel >= 7)
                {
                    break;
                }

                ranks[recipeIndex] = 0;
                GetRankedRecipe(recipes, ranks, out orderedDeliverableItem, out recipeIndex);
            }

            return orderedDeliverableItem;
        }

        /// <summary>
        /// Garden counterpart of GetRecipeToOrder with the same base ranking. Entity 1021 items are
        /// ranked up here instead of being excluded. Their unlock level is raised by the garden
        /// level for weighting, the rare-crop share uses garden orders only, and a turbo rule
        /// limits how many such items one order gets.
        /// </summary>
        public int GetRecipeToOrderForGraden(int inRequiredRecipeCount, List<int> inRecentRecipes, int inSelectedClass, float inMaxOrderTime)
        {
            int orderedDeliverableItem = 0;

            // get the cooked once recipes
            List<int> recipes = SCGameStateManager.Instance.GetCookedOnceRecipes();

            int[] ranks = new int[recipes.Count];
            int curLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            int recentRecipeSelectionPer = SCGameVariablesConfigManager.Instance().GetRecentlyCookedRecipeLevelSelectionPercent();
            int minRecipeUnlockLevel = (int)(curLevel - (curLevel * (recentRecipeSelectionPer / 100f)));
            // Constructed level minus 1, added to the unlock level of entity 1021's associated
            // recipes during level weighting; a constructed level of 3 shifts them by 2.
            int gardenrestaurantlevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;

            SCGameEntity flameBuilderGameEntity = SCGameEntityManager.Instance.GetGameEntity(1021);
            List<SCAssociatedItemInfo> flameBuilderAssociatedGameItems = flameBuilderGameEntity.GetAssociatedItems();

            int recentRecipeCount = 0;
            int recentRecipeLoadTime = 0;
            // Counts the items of this order that are associated with entity 1021.
            int totalRecentFlambuilders = 0;
            for (int j = 0; j < inRecentRecipes.Count; j++)
            {
                SCGameEntity recentRecipe = SCGameEntityManager.Instance.GetGameEntity((uint)inRecentRecipes[j]);
                int recentRecipeLevel = recentRecipe.GetUnlockLevel();
                for (int k = 0; k < flameBuilderAssociatedGameItems.Count; k++)
                {
                    if (flameBuilderAssociatedGameItems[k].mItemID == inRecentRecipes[j])
                    {
                        recentRecipeLevel += gardenrestaurantlevel;
                        totalRecentFlambuilders++;
                        break;
                    }
                }

                if (recentRecipeLevel >= minRecipeUnlockLevel)
                {
                    recentRecipeCount++;
                }

                recentRecipeLoadTime = recentRecipeLoadTime + recentRecipe.GetBuildTime();
            }

            int maxTime = 0;
            int classTimeLimit = 0;
            if (inSelectedClass >= 0)
            {
                maxTime = (int)(inMaxOrderTime - recentRecipeLoadTime);
                classTimeLimit = 0;

                if (maxTime < 0)
                {
                    maxTime = 0;
                }
            }


            // The rare-crop share here is measured against garden orders only, while the crop
            // occurrences still span all three lists.
            int totalPendingCount = mPendingGardenOrders.Count;

            int maxRank = 0;

            // Decides whether an entity 1021 item may be lifted above the best rank. With none in
            // the order it is allowed. With exactly one it is a coin flip, and it is refused for
            // orders of 2 items or fewer. With two or more, the boost below does not run at all.
            bool canOrderTurbo = true;

            if (totalRecentFlambuilders == 1)
            {
                canOrderTurbo = UnityEngine.Random.Range(0, 2) == 1 ? true : false;

                if (inRequiredRecipeCount <= 2)
                {
                    canOrderTurbo = false;
                }
            }

            bool isEnableChristmasRecipes = SCGameVariablesConfigManager.Instance().IsChristmasRecipeEnabled();

            for (int i = 0; i < recipes.Count; i++)
            {
                SCGameEntity cookedRecipe = SCGameEntityManager.Instance.GetGameEntity((uint)recipes[i]);

                // The raised level feeds only the level weighting and its fallback bonus; the lock
                // test below still uses the entity's own unlock level.
                float recipeUnlockLevel = cookedRecipe.GetUnlockLevel();
                for (int k = 0; k < flameBuilderAssociatedGameItems.Count; k++)
                {
                    if (flameBuilderAssociatedGameItems[k].mItemID == recipes[i])
                    {
                        recipeUnlockLevel = recipeUnlockLevel + gardenrestaurantlevel;
                        break;
                    }
                }

                if (cookedRecipe != null)
                {
                    if (cookedRecipe.GetUnlockLevel() > curLevel)
                    {
                        ranks[i] = 0;
                        continue;
                    }

                    ranks[i] = 100;

                    List<SCAssociatedItemInfo> associatedGameItems = cookedRecipe.GetAssociatedItems();
                    for (int j = 0; j < associatedGameItems.Count; j++)
                    {
                        SCGameEntity associatedGameItem = SCGameEntityManager.Instance.GetGameEntity((uint)associatedGameItems[j].mItemID);

                        int curStock = SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient((uint)associatedGameItems[j].mItemID);

                        if (associatedGameItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients)
                        {
                            if (curStock == 0)
                                ranks[i] = ranks[i] + 1;

                            ranks[i] = ranks[i] + 1;
                        }
                        else if (associatedGameItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
                        {
                            if (curStock == 0)
                                ranks[i] = ranks[i] + 1;

                            ranks[i] = ranks[i] + 2;

                            if (associatedGameItem.GetEntitySubType() == SCFarmItemTypes.eSCRareCrop || associatedGameItem.GetEntitySubType() == SCFarmItemTypes.eSCPremiumCrop)
                            {
                                int otherOrTotalCount = 0;
                                int curRecipeCount = 0;
                                AlreadyOrderedCountForIngredient((uint)associatedGameItems[j].mItemID, inRecentRecipes, ref otherOrTotalCount, ref curRecipeCount);
                                int maxCountAllowed = Mathf.CeilToInt(totalPendingCount * 0.30f);
                                if (otherOrTotalCount >= maxCountAllowed || curRecipeCount >= 1)
                                {
                                    ranks[i] = 0;
                                }
                            }
                        }
                    }

                    Dictionary<uint, uint> allCookedRecipes = SCGameStateManager.Instance.GetCookedRecipes();
                    int curRecipeCookCount = 0;
                    if (allCookedRecipes.ContainsKey(cookedRecipe.GetEntityID()))
                    {
                        curRecipeCookCount = (int)allCookedRecipes[cookedRecipe.GetEntityID()];
                    }

                    bool isCriteriaFound = false;

                    int curRecipeAlreadyOrdered = AlreadyOrderedCount(cookedRecipe.GetEntityID());

                    // 1. Recipe should be atleast introduced n-times
                    // 2. Recipe should have unlocked atleast once
                    // 3. Recipe level is <= 10% level of current level Ex ( if u are at level 20, recipe unlock level should be <= 18)
                    int levelThresholdToBeChecked = minRecipeUnlockLevel;
                    do
                    {
                        if (curRecipeCookCount == 0 || (curRecipeCookCount > 0 && recipeUnlockLevel >= levelThresholdToBeChecked))
                        {
                            if (curRecipeAlreadyOrdered == 0)
                            {
                                // random weightage of recipe with unlock level
                                float multiplier = recipeUnlockLevel >= levelThresholdToBeChecked ? (levelThresholdToBeChecked / recipeUnlockLevel) : 1;
                                
                                ranks[i] = ranks[i] + (int)(recipeUnlockLevel * multiplier);
                                isCriteriaFound = true;
                            }
                        }
                        levelThresholdToBeChecked = (int)(levelThresholdToBeChecked - (levelThresholdToBeChecked * (recentRecipeSelectionPer / 100f)));
                    } while (!isCriteriaFound && levelThresholdToBeChecked > 0);


                    if (!isCriteriaFound && curRecipeCookCount == 0 && curRecipeAlreadyOrdered == 0)
                    {
                        ranks[i] = ranks[i] + (int)recipeUnlockLevel;
                    }
                    else if (!isCriteriaFound)
                    {
                        ranks[i] = ranks[i] - curRecipeAlreadyOrdered;
                    }

                    if (!inRecentRecipes.Contains((int)cookedRecipe.GetEntityID()))
                    {
                        ranks[i] = ranks[i] + 1;
                    }

                    if (inSelectedClass >= 0)
                    {
                        if (maxTime == 0 || maxTime >= cookedRecipe.GetBuildTime())
                        {
                            if (classTimeLimit < cookedRecipe.GetBuildTime() && curRecipeAlreadyOrdered == 0)
                            {
                                ranks[i] = ranks[i] * 2;
                            }
                        }
                    }

                    if (inMaxOrderTime > 0)
                    {
                        if (inMaxOrderTime >= (recentRecipeLoadTime + cookedRecipe.GetBuildTime()))
                        {
                            ranks[i] = ranks[i] + 10;
                        }
                        else
                        {
                            ranks[i] = 0;
                        }
                    }

                    bool isFlameBuilder = false;
                    foreach (SCAssociatedItemInfo associatedItem in flameBuilderAssociatedGameItems)
                    {
                        if (associatedItem.mItemID == cookedRecipe.GetEntityID())
                        {
                            isFlameBuilder = true;
                            break;
                        }
                    }
                    // Boost for entity 1021 items while the order has fewer than 2 of them. A rank
                    // of 0 or less is reset to curLevel, then curLevel minus the already-ordered
                    // count is added. If the rank is still below the best seen so far and turbo is
                    // allowed, it becomes that best minus the count plus 10. It then loses 3 per
                    // pending occurrence; for example, at level 20 with a best of 130 and no
                    // orders, a rank of 100 becomes 120 and then 140.
                    if (isFlameBuilder && totalRecentFlambuilders < 2)
                    {
                        if (ranks[i] <= 0)
                        {
                            ranks[i] = curLevel;
                        }

                        ranks[i] = ranks[i] + (curLevel - (curRecipeAlreadyOrdered));

                        if (ranks[i] < maxRank && canOrderTurbo)
                        {
                            ranks[i] = maxRank - curRecipeAlreadyOrdered + 10;
                        }

                        int curRecipeTotalOrdered = AlreadyOrderedCount(cookedRecipe.GetEntityID(), true);
                        ranks[i] = ranks[i] - (curRecipeTotalOrdered * 3);
                    }

                    // maxRank follows list order, so only recipes earlier in the list can lift a
                    // later one. It is taken before the harvest-state zeroing.
                    if (maxRank < ranks[i])
                    {
                        maxRank = ranks[i];
                    }
                    if (cookedRecipe.GetHarvestState() == (int)SCCookableState.eSCNotAvailable && isEnableChristmasRecipes == false)
                    {
                        ranks[i] = 0;
                    }
                }
            }

            int recipeIndex = 0;

            GetRankedRecipe(recipes, ranks, out orderedDeliverableItem, out recipeIndex);

            // Same empty-order fallback as GetRecipeToOrder.
            if (recipeIndex >= 0 && recipeIndex < ranks.Length && ranks[recipeIndex] == 0 && inRecentRecipes.Count == 0)
            {
                orderedDeliverableItem = recipes[UnityEngine.Random.Range(0, recipes.Count)];
            }
            else
            {
                if (orderedDeliverableItem == 0 && inRecentRecipes.Count == 0 && recipes.Count > 0)
                {
                    orderedDeliverableItem = recipes[UnityEngine.Random.Range(0, recipes.Count)];
                }
            }

            int selectionCount = 0;
            // Same no-class re-pick loop as GetRecipeToOrder, up to 6 passes.
            while ((inRecentRecipes.Contains(orderedDeliverableItem) || (AlreadyOrderedCount((uint)orderedDeliverableItem, true) > 0 && inRecentRecipes.Count > 0)) && selectionCount < 6 && inSelectedClass < 0)
            {
                selectionCount++;

                if (recipeIndex >= 0 && recipeIndex < ranks.Length)
                {
                    ranks[recipeIndex] = 0;
                    GetRankedRecipe(recipes, ranks, out orderedDeliverableItem, out recipeIndex);
                }
                else
                {
                    orderedDeliverableItem = recipes[UnityEngine.Random.Range(0, recipes.Count)];
                }
            }

            selectionCount = 0;
            // Same class-mode duplicate loop, with the same 1-in-curLevel chance of keeping a
            // duplicate from level 7 up.
            while (recipeIndex >= 0 && (inRecentRecipes.Contains(orderedDeliverableItem) && inSelectedClass >= 0 && selectionCount < 6))
            {
                selectionCount++;

                int randomRepIndex = UnityEngine.Random.Range(0, curLevel) - 2;
                if (randomRepIndex == 0 && curLevel >= 7)
                {
                    break;
                }

                ranks[recipeIndex] = 0;
                GetRankedRecipe(recipes, ranks, out orderedDeliverableItem, out recipeIndex);
            }
            return orderedDeliverableItem;
        }

        /// <summary>
        /// Picks the index with the highest rank, and each tie with the current best replaces it on
        /// a coin flip. Among three equal ranks, the last wins half the time and the first two a
        /// quarter each. A best rank of 0 or less, or an empty list, yields recipe 0 and index -1.
        /// inRecipeList must be at least as long as inRankList.
        /// </summary>
        void GetRankedRecipe(List<int> inRecipeList, int[] inRankList, out int outRecipeId, out int outRankIndex)
        {
            int maxIndex = 0;
            for (int i = 1; i < inRankList.Length; i++)
            {
                if (inRankList[maxIndex] < inRankList[i])
                {
                    maxIndex = i;
                }
                else if ((inRankList[maxIndex] == inRankList[i]) && (UnityEngine.Random.Range(0, 2)) == 1)
                {
                    maxIndex = i;
                }
            }

            //if choose highest rank index from the recipe list if it is non-zero
            if (maxIndex >= 0 && maxIndex < inRankList.Length &&  inRankList[maxIndex] > 0)
            {
                outRecipeId = inRecipeList[maxIndex];
                outRankIndex = maxIndex;
            }
            else
            {
                outRecipeId = 0;
                outRankIndex = -1;
            }
        }



        /// <summary>
        /// Counts items, not orders, across the regular, waiter and garden lists, so an order
        /// holding the recipe twice counts 2. Unless considerOnlyPendingOrders is true, this
        /// level's history count is added.
        /// </summary>
        public int AlreadyOrderedCount(uint inEntityId, bool considerOnlyPendingOrders = false)
        {
            int count = 0;

            List<SCOrder> allOrders = mPendingOrders.ToList<SCOrder>();
            allOrders.InsertRange(allOrders.Count, mPendingWaiterOrders);
            allOrders.InsertRange(allOrders.Count, mPendingGardenOrders);

            for (int i = 0; i < allOrders.Count; i++)
            {
                SCOrder anOrder = allOrders[i];
                List<SCDeliverableItem> recipeList = anOrder.GetOrderDetails();

                for (int k = 0; k < recipeList.Count; k++)
                {
                    if (inEntityId == recipeList[k].mRecipeID)
                    {
                        count++;
                    }
                }
            }

            if (!considerOnlyPendingOrders)
            {
                count += mAlreadyOderedRecipes.ContainsKey(inEntityId) ? mAlreadyOderedRecipes[inEntityId] : 0;
            }

            return count;
        }

        /// <summary>
        /// Counts orders, not items, that use the appliance as the first station of an ordered
        /// recipe or of one of its associated recipes. Each order counts at most once.
        /// </summary>
        public int AlreadyOrderedCountForAppliance(uint inApplianceEntityId)
        {
            int count = 0;

            List<SCOrder> allOrders = mPendingOrders.ToList<SCOrder>();
            allOrders.InsertRange(allOrders.Count, mPendingWaiterOrders);
            allOrders.InsertRange(allOrders.Count, mPendingGardenOrders);

            for (int i = 0; i < allOrders.Count; i++)
            {
                SCOrder anOrder = allOrders[i];
                List<SCDeliverableItem> recipeList = anOrder.GetOrderDetails();

                bool hasAppliance = false;

                for (int k = 0; k < recipeList.Count; k++)
                {
                    SCGameEntity recipe = SCGameEntityManager.Instance.GetGameEntity(recipeList[k].mRecipeID);

                    if (recipe != null && recipe.GetStations().Count > 0)
                    {
                        int curRecipeApplianceEntityID = recipe.GetStations()[0];
                        if (curRecipeApplianceEntityID == inApplianceEntityId)
                        {
                            hasAppliance = true;
                        }
                        else
                        {
                            List<SCAssociatedItemInfo> associatedGameItems = recipe.GetAssociatedItems();

                            foreach (SCAssociatedItemInfo associatedItem in associatedGameItems)
                            {
                                SCGameEntityTypes type = SCGameEntity.GetGameEntityType((uint)associatedItem.mItemID);

                                if (type == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                                {
                                    SCGameEntity relatedRecipe = SCGameEntityManager.Instance.GetGameEntity((uint)associatedItem.mItemID);

                                    if (relatedRecipe != null && relatedRecipe.GetStations().Count > 0)
                                    {
                                        int curRecipeApplianceID = relatedRecipe.GetStations()[0];
                                        if (curRecipeApplianceID == inApplianceEntityId)
                                        {
                                            hasAppliance = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                if (hasAppliance)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Adds to the ref counters instead of resetting them, so callers pass zeros.
        /// outOtherOrderCount counts associated-item entries naming the crop across all pending
        /// items, and outRecipeCountInCurrentOrder does the same over inRecentRecipes. Every recipe
        /// ID must resolve to an entity.
        /// </summary>
        public void AlreadyOrderedCountForIngredient(uint inCropId, List<int> inRecentRecipes, ref int outOtherOrderCount, ref int outRecipeCountInCurrentOrder)
        {
            List<SCOrder> allOrders = mPendingOrders.ToList<SCOrder>();
            allOrders.InsertRange(allOrders.Count, mPendingWaiterOrders);
            allOrders.InsertRange(allOrders.Count, mPendingGardenOrders);

            for (int i = 0; i < allOrders.Count; i++)
            {
                SCOrder anOrder = allOrders[i];

                List<SCDeliverableItem> recipeList = anOrder.GetOrderDetails();

                for (int k = 0; k < recipeList.Count; k++)
                {
                    SCGameEntity recipe = SCGameEntityManager.Instance.GetGameEntity(recipeList[k].mRecipeID);

                    List<SCAssociatedItemInfo> associatedGameItems = recipe.GetAssociatedItems();
                    for (int m = 0; m < associatedGameItems.Count; m++)
                    {
                        if (inCropId == associatedGameItems[m].mItemID)
                        {
                            outOtherOrderCount = outOtherOrderCount + 1;
                        }
                    }
                }
            }


            for (int i = 0; i < inRecentRecipes.Count; i++)
            {
                SCGameEntity recipe = SCGameEntityManager.Instance.GetGameEntity((uint)inRecentRecipes[i]);

                List<SCAssociatedItemInfo> associatedGameItems = recipe.GetAssociatedItems();
                for (int m = 0; m < associatedGameItems.Count; m++)
                {
                    if (inCropId == associatedGameItems[m].mItemID)
                    {
                        outRecipeCountInCurrentOrder = outRecipeCountInCurrentOrder + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Called when an order is removed. Each item adds 1 to its recipe's history count,
        /// including promoted items with mCount 0. The order's total cook time is added to the
        /// level total unless that total is the -1 marker.
        /// </summary>
        private void UpdateRecipeOrderListForCurrentLevel(SCOrder inOrder)
        {
            if (inOrder != null)
            {
                List<SCDeliverableItem> recipeList = inOrder.GetOrderDetails();

                for (int k = 0; k < recipeList.Count; k++)
                {
                    uint recipeId = recipeList[k].mRecipeID;

                    if (mAlreadyOderedRecipes.ContainsKey(recipeId))
                    {
                        mAlreadyOderedRecipes[recipeId]++;
                    }
                    else
                    {
                        mAlreadyOderedRecipes.Add(recipeId, 1);
                    }
                }

                if (mTotalTimeInCurLevel >= 0)
                {
                    mTotalTimeInCurLevel = mTotalTimeInCurLevel + inOrder.GetTotalCookTime();
                }
            }
        }

        /// <summary>
        /// Returns cooked-once recipes whose build time exceeds the boundary below the class: the
        /// value at index-1, or 0 for class 0. lessThenLowerLimit stays 0, so there is no upper
        /// bound. With boundaries [30, 60, 120], class 2 keeps recipes longer than 60; indexes
        /// above the value count return an empty list.
        /// </summary>
        private List<int> GetRecipesInClass(int inClassIndex)
        {
            List<int> recipes = SCGameStateManager.Instance.GetCookedOnceRecipes();
            List<int> orderClassVaules = SCGameVariablesConfigManager.Instance().GetOrderSelectionClass();

            List<int> output = new List<int>();
            int totClassCount = orderClassVaules.Count;
            if (inClassIndex <= totClassCount)
            {
                int lessThenLowerLimit = 0;

                int greaterThenUpperLimit = 0;
                if (inClassIndex > 0)
                {
                    greaterThenUpperLimit = orderClassVaules[inClassIndex - 1];
                }

                for (int i = 0; i < recipes.Count; i++)
                {
                    SCGameEntity recipe = SCGameEntityManager.Instance.GetGameEntity((uint)recipes[i]);

                    if (recipe != null)
                    {
                        if (lessThenLowerLimit == 0 || lessThenLowerLimit > recipe.GetBuildTime())
                        {
                            if (greaterThenUpperLimit < recipe.GetBuildTime())
                            {
                                output.Add(recipes[i]);
                            }
                        }
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// Counts pending orders in all three lists whose longest item time lies strictly between
        /// the class's lower boundary (index-1, or 0) and its own value. With [30, 60, 120], class
        /// 1 counts orders whose max cook time is above 30 and below 60. An index at or beyond the
        /// value count returns 0.
        /// </summary>
        private int GetOrderCountInClass(int inClassIndex)
        {
            int count = 0;

            List<int> orderClassVaules = SCGameVariablesConfigManager.Instance().GetOrderSelectionClass();

            if (inClassIndex < orderClassVaules.Count)
            {
                int lessThenLowerLimit = orderClassVaules[inClassIndex];

                int greaterThenUpperLimit = 0;
                if (inClassIndex > 0)
                {
                    greaterThenUpperLimit = orderClassVaules[inClassIndex - 1];
                }

                List<SCOrder> allOrders = mPendingOrders.ToList<SCOrder>();
                allOrders.InsertRange(allOrders.Count, mPendingWaiterOrders);
                allOrders.InsertRange(allOrders.Count, mPendingGardenOrders);

                for (int i = 0; i < allOrders.Count; i++)
                {
                    SCOrder anOrder = allOrders[i];
                    if (lessThenLowerLimit > anOrder.GetMaxCookTime())
                    {
                        if (greaterThenUpperLimit < anOrder.GetMaxCookTime())
                        {
                            count++;
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Starts a fresh history and time total for a new level; pending orders stay.
        /// </summary>
        public void ResetOrderListForLevel()
        {
            mAlreadyOderedRecipes.Clear();
            mTotalTimeInCurLevel = 0;
        }

        /// <summary>
        /// Clears regular and garden orders and the level history; waiter orders are kept.
        /// </summary>
        public void ResetAllOrders()
        {
            mPendingOrders.Clear();
            mPendingGardenOrders.Clear();

            ResetOrderListForLevel();
        }

        /// <summary>
        /// Checks the order at a position in the regular list, or in the garden list for the garden
        /// wheel. Every item needs a non-zero count no higher than the game state's cooked count
        /// for its recipe; an item needing 2 with 1 cooked fails. An order with no items counts as
        /// ready, and an index out of range returns false.
        /// </summary>
        public bool IsOrderReady(uint inOrderIndex, SCApplianceSubTypes inOrderWheelType = SCApplianceSubTypes.eSCApplianceOrderWheel)
        {
            List<SCOrder> orderList = mPendingOrders.ToList<SCOrder>();
            if (inOrderWheelType == SCApplianceSubTypes.eSCApplianceGardenOrderWheel)
            {
                orderList = mPendingGardenOrders.ToList<SCOrder>();
            }
            if (inOrderIndex < orderList.Count)
            {
                SCOrder inSCOrder = orderList[(int)inOrderIndex];

                List<SCDeliverableItem> inOrder = inSCOrder.GetOrderDetails();
                bool isOrderReady = true;

                Dictionary<uint, uint> allCookedRecipes = SCGameStateManager.Instance.GetCookedRecipes();

                for (int i = 0; i < inOrder.Count; i++)
                {
                    int requiredCount = (int)inOrder[i].mCount;
                    if (requiredCount == 0)
                    {
                        isOrderReady = false;
                        break;
                    }

                    int cookedCount = 0;
                    if (allCookedRecipes.ContainsKey(inOrder[i].mRecipeID))
                    {
                        cookedCount = (int)allCookedRecipes[inOrder[i].mRecipeID];
                    }

                    if (requiredCount > cookedCount)
                    {
                        isOrderReady = false;
                        break;
                    }
                }
                return isOrderReady;
            }
            return false;
        }

        /// <summary>
        /// Passes the recipe to every regular and garden order, but not to waiter orders.
        /// mIsDataUpdated is set whenever any order exists, whether or not an order changed.
        /// </summary>
        public void UpdateOrdersWithNew(int inRecipeId)
        {
            if (mPendingOrders.Count > 0)
            {
                for (int i = 0; i < mPendingOrders.Count; i++)
                {
                    mPendingOrders[i].UpdateOrderWithNewRecipe((uint)inRecipeId);
                    mIsDataUpdated = true;
                }
            }

            if (mPendingGardenOrders.Count > 0)
            {
                for (int i = 0; i < mPendingGardenOrders.Count; i++)
                {
                    mPendingGardenOrders[i].UpdateOrderWithNewRecipe((uint)inRecipeId);
                    mIsDataUpdated = true;
                }
            }
        }

        /// <summary>
        /// Writes 'orders', 'orders_history' and, unless the time total is the -1 marker,
        /// 'tot_cook_time' into inWriter; these keys must not exist yet, because Dictionary.Add
        /// throws on duplicates. SavePendingOrdersWithAllTheWaiters runs first on every call,
        /// before the dirty check. Data is written when something changed, an earlier save is still
        /// unconfirmed, or inOnlyUpdated is false.
        /// </summary>
        public void SaveOrdersInfoToJSONWriter(Dictionary<string, object> inWriter, bool inOnlyUpdated, double inToken)
        {
            SCWaiterManager.Instance.SavePendingOrdersWithAllTheWaiters();

            if (mIsDataUpdated || mIsSentToServer || !inOnlyUpdated)
            {
                // Regular, waiter and garden orders are written as one array with no list marker,
                // so loading sorts them by table type again.
                List<SCOrder> allOrders = mPendingOrders.ToList<SCOrder>();
                allOrders.InsertRange(allOrders.Count, mPendingWaiterOrders);
                allOrders.InsertRange(allOrders.Count, mPendingGardenOrders);

                List<object> orderList = new List<object>();
                for (int i = 0; i < allOrders.Count; i++)
                {
                    Dictionary<string, object> newSubWriter = new Dictionary<string, object>();

                    SCOrder aOrder = allOrders[i];

                    newSubWriter.Add("or_area_id", aOrder.GetAreaID());
                    newSubWriter.Add("or_coins", aOrder.GetCoinPoints());
                    newSubWriter.Add("or_xp", aOrder.GetXpPoints());
                    // Booleans are stored as 0 or 1.
                    newSubWriter.Add("or_tut", Convert.ToUInt32(aOrder.GetIsMarked()));
                    newSubWriter.Add("is_new", Convert.ToUInt32(aOrder.IsNew()));

                    List<SCDeliverableItem> recipeIdList = aOrder.GetOrderDetails();
                    List<object> newOrderDetailsList = new List<object>();
                    for (int k = 0; k < recipeIdList.Count; k++)
                    {
                        Dictionary<string, object> recipeListSubWriter = new Dictionary<string, object>();

                        SCDeliverableItem recipe = recipeIdList[k];

                        recipeListSubWriter.Add("rec_id", recipe.mRecipeID);
                        recipeListSubWriter.Add("rec_count", recipe.mCount);

                        newOrderDetailsList.Add(recipeListSubWriter);
                    }
                    newSubWriter.Add("or_items", newOrderDetailsList.ToArray());
                    orderList.Add(newSubWriter);
                }
                inWriter.Add("orders", orderList.ToArray());

                List<object> orderHistory = new List<object>();

                foreach (KeyValuePair<uint, int> item in mAlreadyOderedRecipes)
                {
                    Dictionary<string, object> newSubWriter = new Dictionary<string, object>();

                    newSubWriter.Add("rec_id", item.Key);
                    newSubWriter.Add("rec_count", item.Value);

                    orderHistory.Add(newSubWriter);
                }
                inWriter.Add("orders_history", orderHistory.ToArray());


                if (mTotalTimeInCurLevel >= 0)
                {
                    inWriter.Add("tot_cook_time", mTotalTimeInCurLevel);
                }

                // After writing, the data counts as sent but unconfirmed until UpdatedToServer
                // gets this token.
                mIsDataUpdated = false;
                mIsSentToServer = true;
                mUpdateToken = inToken;
            }
        }

        /// <summary>
        /// Clears the sent flag only when the token matches the last save. Both values are
        /// truncated to int before the comparison, so 1234.7 and 1234.2 match. Until then
        /// IsDataUpdated keeps reporting true.
        /// </summary>
        public void UpdatedToServer(double inToken)
        {
            if (mIsSentToServer && (int)inToken == (int)mUpdateToken)
            {
                mIsSentToServer = false;
            }
        }

        /// <summary>
        /// Restores orders from saved data. Entries whose area ID does not resolve to a game object
        /// are skipped. The rest go through AddOrderToPendingList, so they are split by table type
        /// and capped, and former waiter orders land in those lists too. Max and total cook times
        /// are recomputed from current entity build times rather than read back.
        /// </summary>
        public void LoadSavedOrdersInfo(Dictionary<string, object> inJsonObject)
        {
            if (inJsonObject != null)
            {
                if (inJsonObject.ContainsKey("orders"))
                {
                    List<object> orderList = inJsonObject["orders"] as List<object>;

                    for (int i = 0; i < orderList.Count; i++)
                    {
                        Dictionary<string, object> order = orderList[i] as Dictionary<string, object>;

                        // A missing area ID stays 0, and the object lookup decides whether the
                        // entry is kept.
                        uint curAreaID = 0;
                        if (order.ContainsKey("or_area_id"))
                        {
                            curAreaID = Convert.ToUInt32(order["or_area_id"]);
                        }

                        SCGameObject gameObj = SCGameObjectManager.Instance.GetGameObjectFromId(curAreaID);
                        if (gameObj != null)
                        {
                            SCOrder aOrder = new SCOrder(curAreaID);

                            if (order.ContainsKey("or_xp"))
                            {
                                aOrder.SetXpPoints(Convert.ToInt32(order["or_xp"]));
                            }

                            if (order.ContainsKey("or_coins"))
                            {
                                aOrder.SetCoinPoints(Convert.ToInt32(order["or_coins"]));
                            }

                            if (order.ContainsKey("or_tut"))
                            {
                                aOrder.MarkedForTutorail(Convert.ToBoolean(order["or_tut"]));
                            }

                            if (order.ContainsKey("is_new"))
                            {
                                aOrder.SetAsNew(Convert.ToBoolean(order["is_new"]));
                            }

                            int maxTimeForOrder = 0;
                            int totalCookTime = 0;

                            if (order.ContainsKey("or_items"))
                            {
                                // Items are read as a list of dictionaries. A missing 'rec_id' or
                                // 'rec_count' leaves 0, and an item whose recipe entity is unknown
                                // is still added but adds no cook time.
                                List<object> deliverableList = order["or_items"] as List<object>;

                                for (int k = 0; k < deliverableList.Count; k++)
                                {
                                    Dictionary<string, object> deliverableJson = deliverableList[k] as Dictionary<string, object>;

                                    SCDeliverableItem orderedRecipe = new SCDeliverableItem();

                                    if (deliverableJson.ContainsKey("rec_id"))
                                    {
                                        orderedRecipe.mRecipeID = Convert.ToUInt32(deliverableJson["rec_id"]);
                                    }

                                    if (deliverableJson.ContainsKey("rec_count"))
                                    {
                                        orderedRecipe.mCount = Convert.ToUInt32(deliverableJson["rec_count"]);
                                    }

                                    SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(orderedRecipe.mRecipeID);
                                    if (recipeEntity != null)
                                    {
                                        if (maxTimeForOrder < recipeEntity.GetBuildTime())
                                        {
                                            maxTimeForOrder = recipeEntity.GetBuildTime();
                                        }

                                        totalCookTime += recipeEntity.GetBuildTime();
                                    }

                                    aOrder.AddToOrderList(orderedRecipe);
                                }
                            }

                            aOrder.SetMaxCookTime(maxTimeForOrder);
                            aOrder.SetTotalCookTime(totalCookTime);

                            AddOrderToPendingList(aOrder);
                        }
                    }
                }

                if (inJsonObject.ContainsKey("orders_history"))
                {
                    List<object> orderHistoryList = inJsonObject["orders_history"] as List<object>;

                    for (int i = 0; i < orderHistoryList.Count; i++)
                    {
                        Dictionary<string, object> order = orderHistoryList[i] as Dictionary<string, object>;

                        // History entries need both keys. A recipe already present keeps its
                        // count, so the first entry wins and loading twice does not add the counts
                        // together.
                        if (order.ContainsKey("rec_id") && order.ContainsKey("rec_count"))
                        {
                            uint curRecipeID = Convert.ToUInt32(order["rec_id"]);
                            int cunRecipeCount = Convert.ToInt32(order["rec_count"]);

                            if (mAlreadyOderedRecipes.ContainsKey(curRecipeID) == false)
                            {
                                mAlreadyOderedRecipes.Add(curRecipeID, cunRecipeCount);
                            }
                        }
                    }
                }

                // Without a saved total, -1 marks it unknown. That stops the cook-time
                // accumulation and the reward formula above level 5 until ResetOrderListForLevel
                // sets 0.
                if (inJsonObject.ContainsKey("tot_cook_time"))
                {
                    mTotalTimeInCurLevel = (float)Convert.ToDouble(inJsonObject["tot_cook_time"]);
                }
                else
                {
                    mTotalTimeInCurLevel = -1;
                }

                // Cleared last, because AddOrderToPendingList sets it for every loaded order;
                // freshly loaded state does not count as changed.
                mIsDataUpdated = false;
            }
        }

        /// <summary>
        /// Builds up to 10 IDs to request for the food truck from regular orders only. Ordered
        /// recipes and their associated recipes go into recipeList, associated farm items into
        /// cropList, each without duplicates. Each pick is random and is removed from its list, so
        /// nothing is picked twice.
        /// </summary>
        public List<int> GetRequiredItemListToRequestForFoodTruck()
        {
            List<SCOrder> allOrders = mPendingOrders.ToList<SCOrder>();

            List<int> requiredIngredientList = new List<int>();

            List<int> recipeList = new List<int>();
            List<int> cropList = new List<int>();

            for (int i = 0; i < allOrders.Count; i++)
            {
                SCOrder anOrder = allOrders[i];
                List<SCDeliverableItem> orderList = anOrder.GetOrderDetails();
                for (int k = 0; k < orderList.Count; k++)
                {
                    int recipeID = (int)orderList[k].mRecipeID;
                    if (recipeList.Contains(recipeID) == false)
                    {
                        recipeList.Add(recipeID);
                    }

                    SCGameEntity recipeGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeID);
                    if (recipeGameEntity != null)
                    {
                        List<SCAssociatedItemInfo> cropOrRecipeAssociatedItems = recipeGameEntity.GetAssociatedItems();

                        for (int j = 0; j < cropOrRecipeAssociatedItems.Count; j++)
                        {
                            SCGameEntityTypes type = SCGameEntity.GetGameEntityType((uint)cropOrRecipeAssociatedItems[j].mItemID);
                            if (type == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
                            {
                                if (cropList.Contains(cropOrRecipeAssociatedItems[j].mItemID) == false)
                                {
                                    cropList.Add(cropOrRecipeAssociatedItems[j].mItemID);
                                }
                            }
                            else if (type == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                            {
                                if (recipeList.Contains(cropOrRecipeAssociatedItems[j].mItemID) == false)
                                {
                                    recipeList.Add(cropOrRecipeAssociatedItems[j].mItemID);
                                }
                            }
                        }
                    }
                }
            }

            // As the names stand, curCropCount holds the number of recipes and curRecipeCount the
            // number of crops.
            int curCropCount = recipeList.Count;
            int curRecipeCount = cropList.Count;

            // When recipes outnumber crops, up to 5 crops are taken first and recipes fill the
            // rest of the 10 slots: 3 crops and 8 recipes give 3 + 7 = 10. Otherwise up to 5
            // recipes go first and crops fill in: 2 recipes and 6 crops give 2 + 6 = 8.
            if (curCropCount > curRecipeCount)
            {
                int itemCountFromCrop = 0;

                if (curRecipeCount >= 5)
                {
                    itemCountFromCrop = 5;
                }
                else
                {
                    itemCountFromCrop = curRecipeCount;
                }

                for (int i = 0; i < itemCountFromCrop; i++)
                {
                    // The count is refreshed after each removal, so the random index stays inside
                    // the shrinking list.
                    int randIndex = UnityEngine.Random.Range(0, curRecipeCount);
                    int cropToBeAdded = cropList[randIndex];

                    requiredIngredientList.Add(cropToBeAdded);

                    cropList.RemoveAt(randIndex);

                    curRecipeCount = cropList.Count;
                }

                int foodTruckingAppLimit = 10; // this is predefined size of the fridge hopper (the hoper in the food truck, where ingredients will be put)
                int itemCountFromRecipe = 0;

                // The hopper holds 10. Slots the first group did not fill go to the second group,
                // capped by how many items of that kind exist.
                int itemsLeftInHopper = foodTruckingAppLimit - itemCountFromCrop;

                if (curCropCount >= itemsLeftInHopper)
                {
                    itemCountFromRecipe = itemsLeftInHopper;
                }
                else
                {
                    itemCountFromRecipe = curCropCount;
                }

                for (int i = 0; i < itemCountFromRecipe; i++)
                {
                    int randIndex = UnityEngine.Random.Range(0, curCropCount);
                    int recipeToBeAdded = recipeList[randIndex];

                    requiredIngredientList.Add(recipeToBeAdded);

                    recipeList.RemoveAt(randIndex);

                    curCropCount = recipeList.Count;
                }
            }
            else
            {
                int itemCountFromRecipe = 0;
                if (curCropCount >= 5)
                {
                    itemCountFromRecipe = 5;
                }
                else
                {
                    itemCountFromRecipe = curCropCount;
                }

                // Mirror of the branch above with recipes taken first; the same shrinking-list
                // rule keeps each random index in range.
                for (int i = 0; i < itemCountFromRecipe; i++)
                {
                    int randIndex = UnityEngine.Random.Range(0, curCropCount);
                    int recipeToBeAdded = recipeList[randIndex];

                    requiredIngredientList.Add(recipeToBeAdded);

                    recipeList.RemoveAt(randIndex);

                    curCropCount = recipeList.Count;
                }

                int foodTruckingAppLimit = 10; // this is predefined size of the fridge hopper (the hoper in the food truck, where ingredients will be put)
                int itemCountFromCrop = 0;

                int itemsLeftInHopper = foodTruckingAppLimit - itemCountFromRecipe;

                if (curRecipeCount >= itemsLeftInHopper)
                {
                    itemCountFromCrop = itemsLeftInHopper;
                }
                else
                {
                    itemCountFromCrop = curRecipeCount;
                }

                for (int i = 0; i < itemCountFromCrop; i++)
                {
                    int randIndex = UnityEngine.Random.Range(0, curRecipeCount);
                    int cropToBeAdded = cropList[randIndex];

                    requiredIngredientList.Add(cropToBeAdded);

                    cropList.RemoveAt(randIndex);

                    curRecipeCount = cropList.Count;
                }
            }

            return requiredIngredientList;
        }


        /// <summary>
        /// Uses garden orders only. Ordered recipes, associated farm items and associated recipes
        /// share one list without duplicates, and up to 5 of them are chosen at random with no
        /// repeats.
        /// </summary>
        public List<int> GetRequiredGardenItemListToRequestForFoodTruck()
        {
            List<SCOrder> allOrders = mPendingGardenOrders.ToList<SCOrder>();

            List<int> requiredIngredientList = new List<int>();

            List<int> itemList = new List<int>();

            for (int i = 0; i < allOrders.Count; i++)
            {
                SCOrder anOrder = allOrders[i];
                List<SCDeliverableItem> orderList = anOrder.GetOrderDetails();
                for (int k = 0; k < orderList.Count; k++)
                {
                    int recipeID = (int)orderList[k].mRecipeID;
                    if (itemList.Contains(recipeID) == false)
                    {
                        itemList.Add(recipeID);
                    }

                    SCGameEntity recipeGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeID);
                    if (recipeGameEntity != null)
                    {
                        List<SCAssociatedItemInfo> cropOrRecipeAssociatedItems = recipeGameEntity.GetAssociatedItems();

                        for (int j = 0; j < cropOrRecipeAssociatedItems.Count; j++)
                        {
                            SCGameEntityTypes type = SCGameEntity.GetGameEntityType((uint)cropOrRecipeAssociatedItems[j].mItemID);
                            if (type == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
                            {
                                if (itemList.Contains(cropOrRecipeAssociatedItems[j].mItemID) == false)
                                {
                                    itemList.Add(cropOrRecipeAssociatedItems[j].mItemID);
                                }
                            }
                            else if (type == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                            {
                                if (itemList.Contains(cropOrRecipeAssociatedItems[j].mItemID) == false)
                                {
                                    itemList.Add(cropOrRecipeAssociatedItems[j].mItemID);
                                }
                            }
                        }
                    }
                }
            }
            int curItemCount = itemList.Count;

            int itemCount = 0;

            if (curItemCount > 5)
            {
                itemCount = 5;
            }
            else
            {
                itemCount = curItemCount;
            }

            for (int i = 0; i < itemCount; i++)
            {
                int randIndex = UnityEngine.Random.Range(0, curItemCount);
                int cropToBeAdded = itemList[randIndex];

                requiredIngredientList.Add(cropToBeAdded);

                itemList.RemoveAt(randIndex);

                curItemCount = itemList.Count;
            }

            return requiredIngredientList;
        }

        /// <summary>
        /// True while there are unsaved changes or a save is still waiting for its UpdatedToServer
        /// confirmation.
        /// </summary>
        public bool IsDataUpdated()
        {
            return mIsDataUpdated || mIsSentToServer;
        }
    };
} // namespace StarChef
