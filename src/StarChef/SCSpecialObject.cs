/*
 * Runs one placed special utility object, and its behaviour depends on the entity subtype. Objects
 * of the SC_WINE_COUNTER_ID subtype keep one process record per configured slot: they pick an
 * ingredient and count for each slot, watch the slot timers and spawn customers. Other subtypes
 * with a positive build time and XP gain accrue a collectable value over time. UnlockObject must
 * run first: it sets the object state that Update requires, and it prepares the slots. Update then
 * moves a shared working state from Idle through Started and HalfDone to Complete, and
 * CollectValues pays out and returns that state to Idle. UpdateTheTerrainUI and
 * ShowCollectionCallout map the item's named output places to child render elements, and one actor
 * character is created once and reused for animations.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    /// <summary>
    /// A game object whose timing, payout and visuals come from the SCUtilityItem entity it wraps;
    /// every method casts GetGameEntityRef() to that type without checking.
    /// </summary>
    public class SCSpecialObject : SCGameObject
    {
		/// <summary>
		/// Used twice: as the cap on ingredient retries in GenerateIngredientForSlot, and as the
		/// base spacing, in the same time units as the game clock, between wine counter customer
		/// spawns.
		/// </summary>
		public const int SC_WINECTR_CUST_SPOWN_DURATION	= 10;
		
        /// <summary>
        /// One record per slot of the utility item, filled only for the SC_WINE_COUNTER_ID subtype
        /// and empty for every other subtype; index i matches GetSlotInfos()[i].
        /// </summary>
        protected List<SCSlotProcessInfo> mSlotProcessInfos;
        /// <summary>
        /// Object IDs of the actor characters created for this object. Only entry 0 is ever read,
        /// and UpdateTheTerrainUI adds an actor only while the list is empty.
        /// </summary>
        protected List<uint> mActors;
        /// <summary>
        /// Upgrade level, used as a 1-based index into the slot infos when reading max limits and
        /// cook time reductions. Zero means no upgrade, so base values apply.
        /// </summary>
        protected int mCurrentSlotLevel;
        /// <summary>
        /// Progress inside the current slot level; UpgradeStage moves it to the next slot level
        /// once it reaches that slot's mInitialCapacity.
        /// </summary>
        protected int mCurrentStageLevel;
        /// <summary>
        /// Game time at which the current accrual cycle started; it is zero when no cycle is
        /// running.
        /// </summary>
        protected double mCollectionStartTime;
        /// <summary>
        /// Game time up to which accrued value has been credited. It can lag the current time so
        /// that leftover fractional time carries into the next unit.
        /// </summary>
        protected double mLastCollectedTime;
		/// <summary>
		/// Earliest game time for the next wine counter customer spawn; zero means a customer may
		/// spawn at once.
		/// </summary>
		protected double mNextCustomerTime;
        /// <summary>
        /// Guards one-shot visual transitions (running state, callout) so that Update, which runs
        /// every frame, triggers them only once per state.
        /// </summary>
        protected bool mIsStateUpdated;
        /// <summary>
        /// When false, UpdateTheTerrainUI skips the "level_N" place visibility pass.
        /// </summary>
        protected bool mCheckForLevelBasedUnlock;
        /// <summary>
        /// Value accrued in the current cycle, capped at GetMaxCollectedValueCount for the current
        /// slot level.
        /// </summary>
        protected int mCollectedValueCount;
        /// <summary>
        /// One plus the number of slots whose timers have run past zero, as last seen by Update; a
        /// change forces a callout refresh.
        /// </summary>
        protected int mWineCounterFlag;
        /// <summary>
        /// Shared working state: Update advances it, CollectValues resets it, and the terrain UI
        /// and notifications read it.
        /// </summary>
        protected SCSpecialObjectStates mCurrentWorkingState;

        public SCSpecialObject(SCGameEntityTypes inEntityType, uint inEntityID, CRenderElement inRenderPartRef): base(inEntityType, inEntityID, inRenderPartRef)
        {
            // Fields must be set here, after the base constructor, because Initialize reads the
            // game entity that the base stores.
            Initialize();
        }
        /// <summary>
        /// Resets all per-object state. For the SC_WINE_COUNTER_ID subtype it builds one locked,
        /// empty slot record per slot info. Fresh lists replace the old ones, so actor IDs recorded
        /// before are no longer tracked.
        /// </summary>
        private void Initialize()
        {
            mCurrentSlotLevel = 0;
            mCurrentStageLevel = 0;
            mCollectionStartTime = 0;
            mLastCollectedTime = 0;
			mNextCustomerTime	= 0;
            mCurrentWorkingState = SCSpecialObjectStates.eSCSpecialObjectStateIdle;
            mCollectedValueCount = 0;
            mActors = new List<uint>();
            mWineCounterFlag = 0;
            mIsStateUpdated = false;
            mCheckForLevelBasedUnlock = true;

            // The slot list is recreated before the subtype check so that non-wine objects still
            // have an empty, non-null list for the loops elsewhere.
            mSlotProcessInfos = new List<SCSlotProcessInfo>();
            SCUtilityItem lUtilityItemRef = (SCUtilityItem)GetGameEntityRef();
            if (lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_WINE_COUNTER_ID)
            {
                if (mSlotProcessInfos.Count == 0)
                {
                    for (int i = 0; i < lUtilityItemRef.GetSlotInfos().Count; i++)
                    {
                        SCSlotProcessInfo lSlotProcessInfo = new SCSlotProcessInfo();
                        lSlotProcessInfo.mIsUnlocked = false;
                        lSlotProcessInfo.mSelectedIngreID = 0;
                        lSlotProcessInfo.mSelectedNextIngreID = 0;
                        lSlotProcessInfo.mProcessStartTime = 0;
                        lSlotProcessInfo.mCurrentCapacity = 0;
                        lSlotProcessInfo.mSelectedCountToProcess = 0;
                        lSlotProcessInfo.mTotalProcessTime = 0;
                        lSlotProcessInfo.mTotalGainCount = 0;
                        lSlotProcessInfo.mRemainingTime = 0;
						lSlotProcessInfo.mIsCustomerPresent	= false;
                        mSlotProcessInfos.Add(lSlotProcessInfo);
                    }
                }
            }
        }
        /// <summary>
        /// Base state is reset first, then this class's fields are rebuilt from the entity.
        /// </summary>
        public override void ReInitialize()
        {
            base.ReInitialize();
            Initialize();
        }
        public override void Dispose()
        {
            // Only the slot records are cleared here; actors are left as they are.
            mSlotProcessInfos.Clear();
            base.Dispose();
        }
        /// <summary>
        /// Switches the object into eSCGameObjectStateOne, which is the only state in which Update
        /// does any work, and then refreshes the visuals.
        /// </summary>
        public virtual void UnlockObject()
        {
            mObjectState = SCGameObjectStates.eSCGameObjectStateOne;
            SCUtilityItem lUtilityItemRef = (SCUtilityItem)GetGameEntityRef();
            // Detail-schema items restart their schema animation, and mIsStateUpdated is cleared
            // so the next Update can apply its running state again.
            if (lUtilityItemRef.UsesDetailSchema())
            {
                mIsStateUpdated = false;
                GotoInitialState();
            }
            if (lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_WINE_COUNTER_ID)
            {
                // For each slot still locked, the slot unlocks when its unlock level is at or
                // below the user's level. For example, unlock level 5 and user level 7 unlocks it,
                // while user level 4 leaves it locked until a later call.
                int lCurrentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                for (int i = 0; i < mSlotProcessInfos.Count; i++)
                {
                    SCSlotInfo lSlotInfo = lUtilityItemRef.GetSlotInfos()[i];
                    SCSlotProcessInfo lSlotProcessInfo = mSlotProcessInfos[i];
                    if (!lSlotProcessInfo.mIsUnlocked)
                    {
                        lSlotProcessInfo.mIsUnlocked = lSlotInfo.mUnlockLevel <= lCurrentLevel;
                        // The upgrade event and a new ingredient are issued for every still-locked
                        // slot on each call, whether or not the level check just unlocked it.
                        SCEventManager.Instance.SendNewWineCounterUpgradeEvent(lSlotInfo.mEntryRegion);

                        GenerateIngredientForSlot(i);
                    }
                    // Any slot left without a next ingredient, including one for which the call
                    // above picked nothing, gets another attempt here.
                    if (lSlotProcessInfo.mSelectedNextIngreID == 0)
                    {
                        GenerateIngredientForSlot(i);
                    }
                }
            }
            // No fade animation is used because the visuals are applied immediately on unlock.
            UpdateTheTerrainUI(false);
        }
        /// <summary>
        /// Picks a random next ingredient for a slot and how many of it to process, then stores
        /// both in the slot record. An out-of-range slot index, or a missing fill info for the
        /// user's level, leaves the record unchanged.
        /// </summary>
        public void GenerateIngredientForSlot(int inSlotId)
        {
            SCUtilityItem lUtilityItemRef = (SCUtilityItem)GetGameEntityRef();
            uint lSelectedIngredientId = 0;
            if (inSlotId < mSlotProcessInfos.Count)
            {
                int lCurrentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                SCSlotInfo lSlotInfo = lUtilityItemRef.GetSlotInfos()[inSlotId];
                SCWineCtrFillInfo lWineCounterFillInfo = SCWineCounterFillInfoManager.Instance.GetWineCouterFillInfo(lCurrentLevel);
                SCSlotProcessInfo lSlotProcessInfo = mSlotProcessInfos[inSlotId];
                if (lWineCounterFillInfo != null)
                {
                    int lCount = 0;
                    // The capacity is the slot's initial capacity raised by the level's percentage
                    // rate for its region. For example, capacity 60 with a fruit rate of 50 gives
                    // 60 + 30 = 90.
                    float lBuildTimeCapacity = lSlotInfo.mInitialCapacity;
                    if (lSlotInfo.mEntryRegion == (int)SCDefaults.SCPrefetchType.fruit)
                    {
                        lBuildTimeCapacity += lSlotInfo.mInitialCapacity * lWineCounterFillInfo.mFruitCountIncRete / 100.0f;
                    }
                    else
                    {
                        lBuildTimeCapacity += lSlotInfo.mInitialCapacity * lWineCounterFillInfo.mRecipeCountIncRete / 100.0f;
                    }
                    
					// Random picks are retried until one yields a positive count, up to
					// SC_WINECTR_CUST_SPOWN_DURATION tries; after the last try the final pick is
					// stored even if its count is 0.
					int lIterationCtr		= 0;
                    do
                    {
                        // If neither region matches or the matching list is empty, the ID from the
                        // previous iteration (0 on the first) is kept, and an unknown ID leaves
                        // the count at 0.
                        if(lSlotInfo.mEntryRegion == (int)SCDefaults.SCPrefetchType.fruit && lWineCounterFillInfo.mFruitList.Count > 0)
                        {
                            // Random.value lies in [0,1], so the index normally falls in
                            // 0..Count-1.
                            int lRandomIndex = (int)(Random.value*lWineCounterFillInfo.mFruitList.Count);
                            lSelectedIngredientId = (uint)lWineCounterFillInfo.mFruitList[lRandomIndex];
                        }
                        else if (lSlotInfo.mEntryRegion == (int)SCDefaults.SCPrefetchType.recipe && lWineCounterFillInfo.mRecipeList.Count > 0)
                        {
                            int lRandomIndex = (int)(Random.value*lWineCounterFillInfo.mRecipeList.Count);
                            lSelectedIngredientId = (uint)lWineCounterFillInfo.mRecipeList[lRandomIndex];
                        }
                        
                        SCGameEntity lGameEntity = SCGameEntityManager.Instance.GetGameEntity(lSelectedIngredientId);
                        if (lGameEntity != null)
                        {
                            int lBuildTime = lGameEntity.GetBuildTime();
                            // For farm items of these two subtypes, harvest time is used as the
                            // time cost instead of build time.
                            if (lGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems &&
                                (lGameEntity.GetEntitySubType() == 4u ||
                                 lGameEntity.GetEntitySubType() == 5u))
                            {
                                lBuildTime = lGameEntity.GetHarvestTime();
                            }
                            else if (lGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                            {
                                // A recipe's cost also includes the build time of each associated
                                // item that is itself a recipe, one level deep; associated items
                                // of other types add nothing.
                                int lAssociatedItemsBuildTime = 0;
                                List<SCAssociatedItemInfo> lAssociatedItems = lGameEntity.GetAssociatedItems();
                                for (int i = 0; i < lAssociatedItems.Count; i++)
                                {
                                    SCGameEntity lAssociatedItem = SCGameEntityManager.Instance.GetGameEntity((uint)lAssociatedItems[i].mItemID);
                                    if (lAssociatedItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                                    {
                                        lAssociatedItemsBuildTime += lAssociatedItem.GetBuildTime();
                                    }
                                }
                                lBuildTime += lAssociatedItemsBuildTime;
                            }

                            // A non-positive capacity yields a count of 1.
                            if(lBuildTimeCapacity <= 0)
                            {
                                lCount = 1;
                            }
                            
                            // Only an ingredient that fits the capacity gets a count, rounded to
                            // the nearest whole number. For example, capacity 90 and build time 40
                            // give floor(2.25 + 0.5) = 2; build time 90 or more gives no count, so
                            // the loop picks again.
                            if(lBuildTime < lBuildTimeCapacity)
                            {
                                lCount = Mathf.FloorToInt((lBuildTimeCapacity/lBuildTime) + 0.5f);
                            }
                        }
						lIterationCtr++;
					}while(lCount <= 0 && lIterationCtr < SC_WINECTR_CUST_SPOWN_DURATION);
                    
                    // The pick is stored as the next ingredient, not the current one;
                    // mSelectedIngreID is not touched here.
                    lSlotProcessInfo.mSelectedNextIngreID = lSelectedIngredientId;
                    lSlotProcessInfo.mSelectedCountToProcess = (uint)lCount;
                }
            }
        }
        /// <summary>
        /// Syncs child render elements with the object's state. Detail-schema items toggle the
        /// elements tagged for each named output place and create the actor; other items get a
        /// single image chosen by the object state. inCanAnimate picks a fade with a ribbon burst
        /// over an instant alpha change for level-based places.
        /// </summary>
        public virtual void UpdateTheTerrainUI(bool inCanAnimate)
        {
            SCUtilityItem lUtilityItemRef = (SCUtilityItem)GetGameEntityRef();
            CRenderElement lRenderElementRef = GetRenderElementRef();
            if (lUtilityItemRef.UsesDetailSchema())
            {
                Dictionary<string, List<int>> lPlaces = lUtilityItemRef.GetOutputPlaces();

                // Places named "locked" are always hidden and places named "unlocked" are always
                // shown, because this method treats the object as already unlocked.
                if (lPlaces.ContainsKey("locked"))
                {
                    List<int> lTags = lPlaces["locked"];
                    for (int i = 0; i < lTags.Count; i++)
                    {
                        CRenderElement lRenderElement = lRenderElementRef.ChildWithTag(lTags[i]);
                        if (null != lRenderElement)
                        {
                            lRenderElement.SetIsVisible(false);
                        }
                    }
                }
                if (lPlaces.ContainsKey("unlocked"))
                {
                    List<int> lTags = lPlaces["unlocked"];
                    for (int i = 0; i < lTags.Count; i++)
                    {
                        CRenderElement lRenderElement = lRenderElementRef.ChildWithTag(lTags[i]);
                        if (null != lRenderElement)
                        {
                            lRenderElement.SetIsVisible(true);
                        }
                    }
                }
                if (lPlaces.ContainsKey("actor"))
                {
                    List<int> lTags = lPlaces["actor"];
                    for (int i = 0; i < lTags.Count; i++)
                    {
                        CRenderElement lRenderElement = lRenderElementRef.ChildWithTag(lTags[i]);
                        if (null != lRenderElement)
                        {
                            // Each actor place is hidden and cleared first, then shown again below
                            // only if an actor group exists for this subtype; other subtypes leave
                            // it hidden.
                            lRenderElement.SetIsVisible(false);
                            lRenderElement.ClearGraphics();
                            lRenderElement.SortingLayer = lRenderElementRef.SortingLayer;

                            Dictionary<uint, SCGameEntity> lActorInfos = null;
                            // The actor group queried depends on the subtype; any other subtype
                            // gets no actors.
                            if (lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_SINGER_ID)
                            {
                                lActorInfos = SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeActor, 8);
                            }
                            else if (lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_WINE_COUNTER_ID)
                            {
                                lActorInfos = SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeActor, 9);
                            }

                            if (lActorInfos != null)
                            {
                                // The actor is created only once per object lifetime (until
                                // Initialize recreates the list), so later calls keep the same
                                // randomly chosen character.
                                if (mActors.Count == 0)
                                {
                                    // A random key is chosen by copying the dictionary keys into
                                    // an array. With 3 actors and Random.value 0.5, the index is
                                    // (int)1.5 = 1.
                                    int lRandomIndex = (int)(Random.value * lActorInfos.Count);
                                    System.Collections.ICollection lKeyCollection = lActorInfos.Keys;
                                    uint[] lIdArray = new uint[lKeyCollection.Count];
                                    lKeyCollection.CopyTo(lIdArray, 0);
                                    SCCharacterEntity lActorChar = (SCCharacterEntity)lActorInfos[lIdArray[lRandomIndex]];

                                    CRenderElement lActorRenderElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
                                    CSize lCharSize = lActorChar.GetImageSize((int)SCCustomerManager.LayerIndex.eActorLayerTypeBody);
                                    lActorRenderElement.SetFrame(CGeometry.CRectMake(0.0f, 0.0f, lCharSize.width, lCharSize.height));
                                    lActorRenderElement.SetZOrder(lRenderElement.GetZorder());
                                    // The negative x scale mirrors the actor horizontally at
                                    // tile-map scale.
                                    lActorRenderElement.SetScaleValue(CGeometry.CPointMake(-1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
                                    lActorRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                    lRenderElement.AddChild(lActorRenderElement);
                                    lActorRenderElement.SortingLayer = lRenderElement.SortingLayer;

                                    // The character is registered with the object manager so that
                                    // Update and PlayActorAnimation can find it again by its ID
                                    // from mActors.
                                    SCCharacterObject lActorObject = new SCCharacterObject(lActorChar.GetEntityType(), lActorChar.GetEntityID(), lActorRenderElement);
                                    SCGameObjectManager.Instance.RegisterGameObject(lActorObject);

                                    CRenderElement lActorLayerRenderElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
                                    lActorLayerRenderElement.SetFrame(CGeometry.CRectMake(0.0f, 0.0f, lCharSize.width, lCharSize.height));
                                    // A second child tagged with the arm layer index is added as a
                                    // separate layer over the body.
                                    lActorLayerRenderElement.SetTag((int)SCCustomerManager.LayerIndex.eActorLayerTypeArm);
                                    lActorRenderElement.AddChild(lActorLayerRenderElement);
                                    // The local reference is released once the element has been
                                    // attached to its parent.
                                    lActorLayerRenderElement.Release();

                                    List<SCOutfitSetInfo> lOutfitSets = lActorChar.GetOutfitSets();
                                    int lSelectedOutfitIndex = 0;
                                    if (lOutfitSets.Count > 0)
                                    {
                                        // The outfit index is random in 0..Count-1; when there are
                                        // no outfit sets, SetOutfitSetID is not called.
                                        lSelectedOutfitIndex = (int)(Random.value * lOutfitSets.Count);
                                        lActorObject.SetOutfitSetID(lSelectedOutfitIndex);
                                    }
                                    lActorObject.SetTilePosition(new CPoint(0.0f, 0.0f));
                                    lActorObject.InitializeCharacterWithExpression("idle");

                                    SCCharacterLoader.Instance.StartAnimationForCharacter((int)lActorObject.GetObjectID());

                                    mActors.Add(lActorObject.GetObjectID());
                                    lActorObject.Release();
                                }

                                lRenderElement.SetIsVisible(true);
                                lRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                            }
                        }
                    }
                }
                
                // Keys shaped "level_N" show their tags only once the current slot level reaches
                // N. For example, "level_3" is visible at slot level 3 or higher. int.Parse throws
                // if the suffix is not an integer.
                if(CheckForLevelBasedUnlock())
                {
                    string lLevelLabel = "level_";
                    foreach (KeyValuePair<string, List<int>> lEntry in lPlaces)
                    {
                        if (lEntry.Key.IndexOf(lLevelLabel) == 0)
                        {
                            int lLevel = int.Parse(lEntry.Key.Substring(lLevelLabel.Length, lEntry.Key.Length - lLevelLabel.Length));
                            List<int> lTags = lEntry.Value;
                            for (int i = 0; i < lTags.Count; i++)
                            {
                                CRenderElement lRenderElement = lRenderElementRef.ChildWithTag(lTags[i]);
                                if (null != lRenderElement)
                                {
                                    bool lVisible = lLevel <= GetCurrentSlotLevel();
                                    lRenderElement.SetIsVisible(lVisible);
                                    if (lVisible)
                                    {
                                        // When the cycle is complete, any visible element that is
                                        // also tagged as an animation place is hidden again;
                                        // otherwise its animations resume.
                                        if (mCurrentWorkingState == SCSpecialObjectStates.eSCSpecialObjectStateComplete)
                                        {
                                            List<SCAnimationPlaceInfo> In_AnimationPlaceInfos = lUtilityItemRef.GetAnimationPlaceInfos();
                                            for (int j = 0; j < In_AnimationPlaceInfos.Count; j++)
                                            {
                                                List<int> lAnimTags = In_AnimationPlaceInfos[j].mTags;
                                                if (lAnimTags.Contains(lTags[i]))
                                                {
                                                    lRenderElement.SetIsVisible(false);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            lRenderElement.ResumeAnimations();
                                        }
                                    }
                                    else
                                    {
                                        lRenderElement.PauseAnimations();
                                    }
                                    // Convert.ToInt32 maps visible to alpha 1 and hidden to alpha
                                    // 0. The fade runs only when the element's truncated alpha
                                    // differs, so repeated calls do not replay it.
                                    int lAlpha = System.Convert.ToInt32(lVisible);
                                    if (lAlpha != (int)lRenderElement.GetAlpha())
                                    {
                                        if (inCanAnimate)
                                        {
                                            // The tile map scene is looked up through the current
                                            // main scene because the burst animation must be
                                            // loaded into its render scene.
                                            SCTileMapScene lTileMapScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();

                                            CFadeAnimation lAnimation = new CFadeAnimation();
                                            lAnimation.Init(0.5f, lAlpha);
                                            lRenderElement.AddAnimation(lAnimation);

                                            CRenderElement lCurElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
                                            lCurElement.SetFrame(CGeometry.CRectMake(0.0f, 0.0f, 82.0f, 90.0f));
                                            lCurElement.SetZOrder(1);
                                            CRect lNewFrame = lCurElement.GetFrame();
                                            CRect lExtFrame = lRenderElement.GetFrame();
                                            // The 82-wide burst element is centered horizontally.
                                            // For a parent 200 wide, x = (200 - 82) / 2 = 59.
                                            lNewFrame.origin.x = (lExtFrame.size.width - lNewFrame.size.width) / 2;
                                            lCurElement.SetFrame(lNewFrame);
                                            lRenderElement.AddChild(lCurElement);
                                            lCurElement.Release();

                                            lCurElement.SetIsVisible(true);
                                            lCurElement.SetAlpha(1.0f);

                                            // RibbonBlastAnimDidEnd is passed as the end callback.
                                            CAnimatorHelper lHelper = SCSchemaManager.Instance.LoadAnimationForElement(lCurElement, lTileMapScene.renderScene, "terrain/ribbon_blast_anim", string.Empty, string.Empty, false, 0, RibbonBlastAnimDidEnd);
                                            lHelper.AlwaysPlay = true;
                                            lCurElement.SetScaleValue(CGeometry.CPointMake(0.25f, 0.25f));
                                        }
                                        else
                                        {
                                            lRenderElement.SetAlpha(lAlpha);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (null != lRenderElementRef)
            {
                // Non-schema items show one image whose file name depends on the current object
                // state, under the folder for the entity type and subtype.
                lRenderElementRef.SetColor(SCDefaults.SC_WHITE_COLOR);
                lRenderElementRef.SetIsVisible(true);
                string lFolderPath = SCGameEntityManager.Instance.GetImagePath(lUtilityItemRef.GetEntityType(), (int)lUtilityItemRef.GetEntitySubType());
                string lUtilityPath = lUtilityItemRef.GetImageName((int)mObjectState);
                lUtilityPath = lFolderPath + "/" + lUtilityPath;
                lRenderElementRef.SetGraphics(SCUtilities.GetStringArray(lUtilityPath));
            }
        }
        /// <summary>
        /// Adds one stage inside the current slot level. When the stage count reaches that slot's
        /// mInitialCapacity, the slot level advances and the stage resets. For example, capacity 3
        /// goes through stages 1, 2, 3, then the level goes up by one and the stage returns to 0.
        /// Nothing happens once the slot level equals the slot count.
        /// </summary>
        public virtual void UpgradeStage()
        {
            SCUtilityItem lUtilityItemRef = (SCUtilityItem)GetGameEntityRef();
            List<SCSlotInfo> lSlotList = lUtilityItemRef.GetSlotInfos();
            if(mCurrentSlotLevel < lSlotList.Count)
            {
                SCSlotInfo lSlotInfoRef = lSlotList[mCurrentSlotLevel];
                mCurrentStageLevel++;
                if(mCurrentStageLevel >= lSlotInfoRef.mInitialCapacity)
                {
                    mCurrentSlotLevel++;
                    mCurrentStageLevel = 0;
                }
            }
        }
        /// <summary>
        /// Returns the accrual cap for a 1-based slot level. Levels 1..n use slot n's mMaxLimit,
        /// levels above n reuse the last slot's limit, and level 0 or below falls back to the
        /// item's XP gain; a missing utility item gives 0.
        /// </summary>
        public int GetMaxCollectedValueCount(int inSlotLevel)
        {
            SCUtilityItem lUtilityItemRef = (SCUtilityItem)GetGameEntityRef();
            int lMaxCollectedValueCount = 0;
            if (lUtilityItemRef != null)
            {
                if (inSlotLevel > 0 && inSlotLevel <= lUtilityItemRef.GetSlotInfos().Count)
                {
                    SCSlotInfo lSlotInfoRef = lUtilityItemRef.GetSlotInfos()[inSlotLevel - 1];
                    lMaxCollectedValueCount = (int)lSlotInfoRef.mMaxLimit;
                }
                else if (lUtilityItemRef.GetSlotInfos() != null && inSlotLevel > lUtilityItemRef.GetSlotInfos().Count)
                {
                    lMaxCollectedValueCount = (int)(lUtilityItemRef.GetSlotInfos()[lUtilityItemRef.GetSlotInfos().Count - 1].mMaxLimit);
                }
                else
                {
                    lMaxCollectedValueCount = lUtilityItemRef.GetXPGain();
                }
            }
            return lMaxCollectedValueCount;
        }
        /// <summary>
        /// Pays out the accrued value for this object's subtype, posts achievement progress and
        /// collect events, then ends the cycle so that the next Update starts a new one from Idle.
        /// inIndex selects the slot and is used only by the SC_WINE_COUNTER_ID subtype.
        /// </summary>
        public void CollectValues(CRect inFrame, int inIndex = 0)
        {
            SCUtilityItem lUtilityItemRef = (SCUtilityItem)GetGameEntityRef();
            SCUserInterfaceScene lUserInterfaceRef = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            // The product count grows by mCollectedValueCount for every subtype, including
            // SC_WINE_COUNTER_ID, whose payout itself comes from the slot's mTotalGainCount.
            SetProductCount(GetProductCount() + mCollectedValueCount);
            if (lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_SINGER_ID)
            {
                SCUserDetailsManager.Instance.AddXP(mCollectedValueCount);
                lUserInterfaceRef.ShowXpCollectingAnimation(inFrame, mCollectedValueCount);

                SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCStarOfMelodies_I, mCollectedValueCount);
                SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCStarOfMelodies_II, mCollectedValueCount);
                SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCStarOfMelodies_III, mCollectedValueCount);

                SCEventManager.Instance.SendCollectSourceEvent((int)SCDefaults.SC_SINGER_ID, mCollectedValueCount, (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
            }
            else if (lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_WINE_COUNTER_ID)
            {
                SCSlotProcessInfo lSlotProcess = mSlotProcessInfos[inIndex];
                List<SCGameEntity> lCollectibles = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, 8);
                // The first collectible of this category, if one exists, is awarded through a
                // dialog in place of coins.
                if (lCollectibles.Count > 0)
                {
                    SCGameEntity lCollectible = lCollectibles[0];
                    if (null != lCollectible)
                    {
                        lUserInterfaceRef.ShowCollectibleCollectedDialog(lCollectible.GetEntityID(), (int)lSlotProcess.mTotalGainCount, false, true, 2);
                    }
                }
                else
                {
                    SCUserDetailsManager.Instance.AddToCoinsCount((int)lSlotProcess.mTotalGainCount, false);
                    lUserInterfaceRef.ShowCoinsCollectingAnimation(inFrame, (int)lSlotProcess.mTotalGainCount);
                }

                SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCWineAndDine_I, lSlotProcess.mTotalGainCount);
                SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCWineAndDine_II, lSlotProcess.mTotalGainCount);
                SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCWineAndDine_III, lSlotProcess.mTotalGainCount);

                SCEventManager.Instance.SendCollectSourceEvent((int)SCDefaults.SC_WINE_COUNTER_ID, (int)lSlotProcess.mTotalGainCount, (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());

                // The slot's processing fields are cleared so it reads as idle, while its unlock
                // flag, next ingredient, count to process and customer flag are kept for the next
                // round.
                lSlotProcess.mSelectedIngreID = 0;
                lSlotProcess.mProcessStartTime = 0;
                lSlotProcess.mCurrentCapacity = 0;
                lSlotProcess.mTotalProcessTime = 0;
                lSlotProcess.mTotalGainCount = 0;
                lSlotProcess.mRemainingTime = 0;
            }
            else if (lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_PARK_ID)
            {
                List<SCGameEntity> lCollectibles = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, 7);
                if (lCollectibles.Count > 0)
                {
                    SCGameEntity lCollectible = lCollectibles[0];
                    if (null != lCollectible)
                    {
                        lUserInterfaceRef.ShowCollectibleCollectedDialog(lCollectible.GetEntityID(), mCollectedValueCount, false, false, 3);
                    }
                }
                else
                {
                    SCUserDetailsManager.Instance.AddToCashCount(mCollectedValueCount, false);
                    lUserInterfaceRef.ShowCashCollectingAnimation(inFrame, mCollectedValueCount);
                }
                SCEventManager.Instance.SendCashSourcesByLevel(4, mCollectedValueCount);
                SCEventManager.Instance.SendCollectSourceEvent((int)SCDefaults.SC_PARK_ID, mCollectedValueCount, (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
            }
            // Setting Idle also forces the SC_WINE_COUNTER_ID callout refresh on the next Update.
            mCollectedValueCount = 0;
            mCollectionStartTime = 0;
            mCurrentWorkingState = SCSpecialObjectStates.eSCSpecialObjectStateIdle;
        }
        /// <summary>
        /// Called every frame, but acts only in eSCGameObjectStateOne. SC_WINE_COUNTER_ID objects
        /// update the slot timers and the callout; other subtypes with a positive build time and XP
        /// gain accrue value over time and step the working state.
        /// </summary>
        public override void Update(float inVal)
        {
            if (mObjectState == SCGameObjectStates.eSCGameObjectStateOne)
            {
                SCUtilityItem lUtilityItemRef = (SCUtilityItem)GetGameEntityRef();
                SCCharacterObject lActorObjectRef = null;
                if (mActors.Count > 0)
                {
                    lActorObjectRef = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mActors[0]);
                }

                double lCurTime = SCGameTimeManager.Instance().GetCurrentTime();
                if (lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_WINE_COUNTER_ID)
                {
					bool lAreAllCountersUnlocked	= true;
					// lFlag counts slots whose time has run out, offset by one. For example, two
					// finished slots out of three give 3, and a value above 1 means something can
					// be collected.
					int lFlag						= 1;//start with one to conver 0/1 from array
                    for (int i = 0; i < mSlotProcessInfos.Count; i++)
                    {
                        var lSlot	= mSlotProcessInfos[i];
                        if (lSlot.mProcessStartTime > 0)
                        {
                            double lDiffTime 	= lCurTime - lSlot.mProcessStartTime;
							// If the clock reads earlier than the slot's start time, the start is
							// moved back so that half the process is treated as elapsed. For
							// example, a total of 600 leaves 300 remaining.
							if(lDiffTime < 0)
							{
								lSlot.mProcessStartTime	= lCurTime - lSlot.mTotalProcessTime/2.0;
								lDiffTime = lCurTime - lSlot.mProcessStartTime;
							}
                            lSlot.mRemainingTime = (int)(lSlot.mTotalProcessTime - lDiffTime);
                            // A remaining time of exactly 0 counts neither as finished nor as
                            // still running.
                            if (lSlot.mRemainingTime < 0)
                            {
                                lFlag++;
                            }

                            if (lAreAllCountersUnlocked)
                            {
                                if (lSlot.mRemainingTime > 0)
                                {
                                    lAreAllCountersUnlocked = false;
                                }
                            }
                        }
                    }

					// A change in the number of finished slots forces a return to Idle so that the
					// callout and actor are refreshed once; HalfDone then only marks that the
					// refresh is done.
					if(mWineCounterFlag != lFlag)
					{
						mWineCounterFlag = lFlag;
						mCurrentWorkingState	= SCSpecialObjectStates.eSCSpecialObjectStateIdle;
					}

					bool lResetPosts	= false;
					if(mCurrentWorkingState == SCSpecialObjectStates.eSCSpecialObjectStateIdle)
					{
						ShowCollectionCallout(mWineCounterFlag > 1);
						mCurrentWorkingState = SCSpecialObjectStates.eSCSpecialObjectStateHalfDone;
						lResetPosts	= true;
					}

					if(lResetPosts)
					{
						// The actor idles when no started slot has positive remaining time, and
						// otherwise animates.
						if(lAreAllCountersUnlocked)
						{
							if(lActorObjectRef != null && lActorObjectRef.GetCurrentExpression() != "idle")
							{
								lActorObjectRef.SetCurrentExpression("idle");
							}
						}
						else
						{
							PlayActorAnimation();
						}
					}
                }
                else if (lUtilityItemRef.GetBuildTime() > 0 && lUtilityItemRef.GetXPGain() > 0)
                {
                    List<SCSlotInfo> lSlotInfos = lUtilityItemRef.GetSlotInfos();
                    // The first Update after Idle stamps the cycle start and hides the callout.
                    if (mCurrentWorkingState == SCSpecialObjectStates.eSCSpecialObjectStateIdle)
                    {
                        mCollectionStartTime = lCurTime;
                        mLastCollectedTime = lCurTime;
                        mCurrentWorkingState = SCSpecialObjectStates.eSCSpecialObjectStateStarted;
                        mCollectedValueCount = 0;
                        mIsStateUpdated = false;
                        ShowCollectionCallout(false);
                    }
                    else if (mCurrentWorkingState == SCSpecialObjectStates.eSCSpecialObjectStateStarted
                            || mCurrentWorkingState == SCSpecialObjectStates.eSCSpecialObjectStateHalfDone)
                    {
                        // A slot level above 0 scales the build time by that slot's percentage.
                        // For example, build time 3600 at 50 percent gives 1800.
                        float lCookTimeReduction = 1.0f;
                        int lMaxCount = GetMaxCollectedValueCount(mCurrentSlotLevel);
                        if (mCurrentSlotLevel > 0)
                        {
                            SCSlotInfo lSlot = lSlotInfos[mCurrentSlotLevel - 1];
                            lCookTimeReduction = lSlot.mCookTimeReduction / 100.0f;
                        }
                        int lBuildTime = (int)(lUtilityItemRef.GetBuildTime() * lCookTimeReduction);

                        // Units accrued per second. For example, a cap of 90 over 1800 gives 0.05.
                        float lCountAddedPerSecond = (float)lMaxCount / lBuildTime;

                        int lDiffStartTime = (int)(lCurTime - mCollectionStartTime);

						// A clock earlier than the cycle start restarts the cycle at the current
						// time.
						if(lDiffStartTime < 0)
						{
							mCollectionStartTime = lCurTime;
							mLastCollectedTime = lCurTime;
							lDiffStartTime = (int)(lCurTime - mCollectionStartTime);
						}


                        int lDiffLastTime = (int)(mLastCollectedTime - mCollectionStartTime);
                        // The difference is whole seconds since the last credited time, because
                        // both offsets are truncated from the same start.
                        int lTimeDiffInSec = lDiffStartTime - lDiffLastTime;

						// Only whole units are credited, and the leftover time is kept by setting
						// the last credited time back. For example, 50 s at 0.05 gives 2 units, 40
						// s are consumed, and last credited becomes now minus 10, so those 10 s
						// count toward the next unit.
						if (lCountAddedPerSecond * lTimeDiffInSec >= 1)
						{
							int lNewVal = (int)(lCountAddedPerSecond * lTimeDiffInSec);
							int lNewTimeDiff = (int)(lTimeDiffInSec - lNewVal / lCountAddedPerSecond);

							mLastCollectedTime = lCurTime - lNewTimeDiff;

							mCollectedValueCount += lNewVal;
							if (mCollectedValueCount > lMaxCount)
							{
								mCollectedValueCount = lMaxCount;
							}
						}
                        
                        // Crossing half the cap moves Started to HalfDone and starts the running
                        // animation; reaching the cap from HalfDone completes the cycle and clears
                        // its times.
                        float lNormalizedVal = (float)mCollectedValueCount / lMaxCount;
                        if (mCurrentWorkingState == SCSpecialObjectStates.eSCSpecialObjectStateStarted
                            && lNormalizedVal >= 0.5f)
                        {
                            mCurrentWorkingState = SCSpecialObjectStates.eSCSpecialObjectStateHalfDone;
                            GotoRunningState("loop", "end");
                            mIsStateUpdated = true;
                        }
                        else if (mCurrentWorkingState == SCSpecialObjectStates.eSCSpecialObjectStateHalfDone
                            && mCollectedValueCount >= lMaxCount)
                        {
                            mCurrentWorkingState = SCSpecialObjectStates.eSCSpecialObjectStateComplete;
                            mCollectionStartTime = 0;
                            mLastCollectedTime = 0;
                            mIsStateUpdated = false;
                        }
                        else
                        {
                            // Any other pass, including Started below half, makes sure the running
                            // animation has been applied once.
                            if (!mIsStateUpdated)
                            {
                                GotoRunningState("loop", "end");
                                mIsStateUpdated = true;
                            }
                        }
                        PlayActorAnimation();
                    }
                    else if (mCurrentWorkingState == SCSpecialObjectStates.eSCSpecialObjectStateComplete)
                    {
                        // In a friend's scene a completed object keeps animating and shows no
                        // collect callout; in the user's own scene the actor idles and the callout
                        // appears once.
                        if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneFriend)
                        {
                            if (!mIsStateUpdated)
                            {
                                PlayActorAnimation();
                                GotoRunningState("loop", "end");
                                mIsStateUpdated = true;
                            }
                        }
                        else
                        {
                            if (lActorObjectRef != null && lActorObjectRef.GetCurrentExpression() != "idle")
                            {
                                lActorObjectRef.SetCurrentExpression("idle");
                            }
                            if (!mIsStateUpdated)
                            {
                                ShowCollectionCallout(true);
                                GotoRunningState("loop", "end");
                                mIsStateUpdated = true;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves the first actor, if one exists, out of idle. The singer subtype switches to
        /// "sing". The SC_WINE_COUNTER_ID subtype starts with "shake" and, on about one call in a
        /// thousand for each direction, swaps between "shake" and "toss".
        /// </summary>
        protected void PlayActorAnimation()
        {
            SCUtilityItem lUtilityItemRef = (SCUtilityItem)GetGameEntityRef();
            SCCharacterObject lActorObjectRef = null;
            if (mActors.Count > 0)
            {
                lActorObjectRef = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mActors[0]);
            }
            
            if (lActorObjectRef != null)
			{
				if (lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_SINGER_ID)
				{
					if (lActorObjectRef.GetCurrentExpression() == "idle")
					{
						lActorObjectRef.SetCurrentExpression("sing");
					}
				}
				else if (lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_WINE_COUNTER_ID)
				{
					// The draw is 0..999 (1000 only if Random.value is exactly 1). Only the two
					// fixed values trigger a swap, and the checks follow the idle step, so a
					// just-started "shake" can become "toss" in the same call.
					int lNextState = (int)(Random.value * 1000.0f);
					if (lActorObjectRef.GetCurrentExpression() == "idle")
					{
						lActorObjectRef.SetCurrentExpression("shake");
					}
					if (lNextState == 111 && lActorObjectRef.GetCurrentExpression() == "toss")
					{
						lActorObjectRef.SetCurrentExpression("shake");
					}
					else if (lNextState == 222 && lActorObjectRef.GetCurrentExpression() == "shake")
					{
						lActorObjectRef.SetCurrentExpression("toss");
					}
				}
            }
		}
		
        /// <summary>
        /// End callback of the ribbon burst: removes the burst element that the animation passes
        /// back.
        /// </summary>
        public void RibbonBlastAnimDidEnd(System.Object inObj)
		{
			if(inObj != null)
			{
				CRenderElement lElement = (CRenderElement)inObj;
				lElement.RemoveFromParent();
			}
		}

        /// <summary>
        /// Schedules local notifications for when running timers finish. SC_WINE_COUNTER_ID objects
        /// schedule one per slot with positive remaining time; other subtypes schedule one for the
        /// remainder of the current accrual cycle. A notification is scheduled only when
        /// localization returns text other than the key itself.
        /// </summary>
        public void AddAnySpecialObjectLocalNotification()
        {
            SCUtilityItem lUtilityItemRef = (SCUtilityItem)GetGameEntityRef();
            if (lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_WINE_COUNTER_ID)
            {
                for (int i = 0; i < mSlotProcessInfos.Count; i++)
                {
                    SCSlotProcessInfo lSlotInfo = mSlotProcessInfos[i];
                    if (lSlotInfo.mRemainingTime > 0)
                    {
                        string lNotiMessage = "LOC_NOTI_WINE_FULL";
                        string lAlertMessage = CLocalizationManager.Instance().GetLocalizedStringForKey(lNotiMessage);
                        if (lAlertMessage != lNotiMessage)
                        {
                            SCLocalNotificationManager.Instance.GenerateLocalNotification(lAlertMessage, lSlotInfo.mRemainingTime);
                        }
                    }
                }
            }
            else
            {
                List<SCSlotInfo> lSlotInfos = lUtilityItemRef.GetSlotInfos();
                double lCurTime = SCGameTimeManager.Instance().GetCurrentTime();
                // Only a running cycle (Started or HalfDone) gets a notification, and its delay
                // uses the same cook-time scaling as Update. For example, scaled build time 1800
                // with 600 elapsed schedules one at 1200.
                if (mCurrentWorkingState == SCSpecialObjectStates.eSCSpecialObjectStateStarted
                        || mCurrentWorkingState == SCSpecialObjectStates.eSCSpecialObjectStateHalfDone)
                {
                    float lCookTimeReduction = 1.0f;
                    if (mCurrentSlotLevel > 0)
                    {
                        SCSlotInfo lSlot = lSlotInfos[mCurrentSlotLevel - 1];
                        lCookTimeReduction = lSlot.mCookTimeReduction / 100.0f;
                    }
                    int lBuildTime = (int)(lUtilityItemRef.GetBuildTime() * lCookTimeReduction);
                    int lDiffStartTime = (int)(lCurTime - mCollectionStartTime);

                    int lRemTime = lBuildTime - lDiffStartTime;
                    if (lRemTime > 0)
                    {
                        string lNotiMessage = string.Empty;
                        if (lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_SINGER_ID)
                        {
                            lNotiMessage = "LOC_NOTI_STAGE_FULL";
                        }
                        else if (lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_WINE_COUNTER_ID)
                        {
                            lNotiMessage = "LOC_NOTI_WINE_FULL";
                        }
                        else if (lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_PARK_ID)
                        {
                            lNotiMessage = "LOC_NOTI_PARKING_FULL";
                        }
                        string lAlertMessage = CLocalizationManager.Instance().GetLocalizedStringForKey(lNotiMessage);
                        if (lAlertMessage != lNotiMessage)
                        {
                            SCLocalNotificationManager.Instance.GenerateLocalNotification(lAlertMessage, lRemTime);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Shows or hides each element tagged for the "popup" place. A shown popup on a
        /// special-type entity may get the subtype's collection schema, and its animations are
        /// always replaced by a repeating bounce guide.
        /// </summary>
        public void ShowCollectionCallout(bool inVal)
        {
            SCUtilityItem lUtilityItemRef = (SCUtilityItem)GetGameEntityRef();
            Dictionary<string, List<int>> lPlaces = lUtilityItemRef.GetOutputPlaces();
            foreach (KeyValuePair<string, List<int>> lEntry in lPlaces)
            {
                if (lEntry.Key == "popup")
                {
                    List<int> lTags = lEntry.Value;
                    for (int i = 0; i < lTags.Count; i++)
                    {
                        CRenderElement lRenderElement = mRenderElementRef.ChildWithTag(lTags[i]);
                        if (null != lRenderElement)
                        {
                            lRenderElement.SetIsVisible(inVal);
                            if (lRenderElement.IsVisible() && GetGameEntityRef().GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeSpecial)
                            {
                                if (GetGameEntityRef().GetEntitySubType() == SCDefaults.SC_SINGER_ID)
                                {
                                    // The collection schema is loaded only when the element's
                                    // sub-elements are non-null, and its own graphics are then
                                    // cleared so that the schema content is what shows.
                                    if(lRenderElement.GetSubElements() != null)
                                    {
                                        SCSchemaManager.Instance.LoadSceneSchemaForElement(lRenderElement, SCGameObjectManager.Instance.GetTileMapScene().renderScene, "special_objects/singer_collection", true);
                                        lRenderElement.ClearGraphics();
                                        lRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                    }
                                }
                                else if (GetGameEntityRef().GetEntitySubType() == SCDefaults.SC_WINE_COUNTER_ID)
                                {
                                    if(lRenderElement.GetSubElements() != null)
                                    {
                                        SCSchemaManager.Instance.LoadSceneSchemaForElement(lRenderElement, SCGameObjectManager.Instance.GetTileMapScene().renderScene, "special_objects/wine_counter_collection", true);
                                        lRenderElement.ClearGraphics();
                                        lRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                    }   
                                }
                                // Existing animations are removed first so that the bounce guide
                                // is not stacked on top of earlier ones.
                                lRenderElement.RemoveAllAnimations();
                                SCSchemaManager.Instance.LoadGuideAnimationForElement(lRenderElement, "guide/attribute_tutorial_bounce", true);
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Spawns at most one wine counter customer per call, at the first unlocked slot that is
		/// processing, still has time left and has no customer. It then schedules the next spawn
		/// after a random delay.
		/// </summary>
		public void ShowCustomersForUnlockedCounter()
		{
			SCUtilityItem lUtilityItemRef	= (SCUtilityItem)GetGameEntityRef();
			double lTime					= SCGameTimeManager.Instance().GetCurrentTime();
			// No scheduled time (0) counts as due immediately.
			bool lIsTimeUp					= (mNextCustomerTime > 0)?(mNextCustomerTime < lTime):true;
			
			if(lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_WINE_COUNTER_ID && lIsTimeUp)
			{
				for(int i = 0 ; i < mSlotProcessInfos.Count; i++)
				{
					var lSlot	= mSlotProcessInfos[i];
					if(lSlot.mIsUnlocked && lSlot.mProcessStartTime > 0 && lSlot.mRemainingTime > 0 && !lSlot.mIsCustomerPresent && lIsTimeUp)
					{
						SCCustomerManager.Instance.SpawnNewCustomerForWineCounter(GetObjectID(), i);
						lSlot.mIsCustomerPresent	= true;
						
						int lRange			= SC_WINECTR_CUST_SPOWN_DURATION;
						int lHalfRange		= lRange/2;
						// The random offset is Random.value * 10 - 5 truncated toward zero, giving
						// mostly -4..4, with ±5 only at the ends. For example, 0.73 gives 7.3 - 5
						// = 2.3, which becomes 2, so the next spawn is 12 later.
						int lMinSpanTime	= (int)(Random.value * lRange - lHalfRange);

						lRange	+= lMinSpanTime;
						mNextCustomerTime = lTime + lRange;
						// Clearing the flag stops the loop from filling further slots in this
						// call.
						lIsTimeUp = false;
					}	
				}
			}	
		}
		/// <summary>
		/// Frees a slot's customer position so ShowCustomersForUnlockedCounter can fill it again.
		/// Indexes at or past the slot count, other subtypes and locked slots are ignored.
		/// </summary>
		public void LeaveCustomerFromPosition(int inIndex)
		{
			SCUtilityItem lUtilityItemRef	= (SCUtilityItem)GetGameEntityRef();
			if(lUtilityItemRef.GetEntitySubType() == SCDefaults.SC_WINE_COUNTER_ID && inIndex < mSlotProcessInfos.Count)
			{
				SCSlotProcessInfo lSlot 	= mSlotProcessInfos[inIndex];
				if(lSlot.mIsUnlocked && lSlot.mIsCustomerPresent)
				{
					lSlot.mIsCustomerPresent	= false;
				}
			}
		}
        /// <summary>
        /// Returns the list itself, so changes a caller makes to the records alter this object's
        /// slot state.
        /// </summary>
        public List<SCSlotProcessInfo> GetSlotProcessInfos()
        {
            return mSlotProcessInfos;
        }
        public int GetCurrentSlotLevel()
        {
            return mCurrentSlotLevel;
        }
        /// <summary>
        /// No range check is done; UpdateTheTerrainUI and Update use the value as a 1-based slot
        /// index, so it should stay within the slot count.
        /// </summary>
        public void SetCurrentSlotLevel(int inVal)
        {
            mCurrentSlotLevel = inVal;
        }
        public int GetCurrentStageLevel()
        {
            return mCurrentStageLevel;
        }
        public void SetCurrentStageLevel(int inVal)
        {
            mCurrentStageLevel = inVal;
        }
        public double GetCollectionStartTime()
        {
            return mCollectionStartTime;
        }
        /// <summary>
        /// Update treats 0 or a time later than the clock specially, so a restored value should be
        /// a real game time from the same clock.
        /// </summary>
        public void SetCollectionStartTime(double inVal)
        {
            mCollectionStartTime = inVal;
        }
        public SCSpecialObjectStates GetCurrentWorkingState()
        {
            return mCurrentWorkingState;
        }
        /// <summary>
        /// Setting Idle makes the next Update restart accrual, or refresh the SC_WINE_COUNTER_ID
        /// callout.
        /// </summary>
        public void SetCurrentWorkingState(SCSpecialObjectStates inVal)
        {
            mCurrentWorkingState = inVal;
        }
        public void SetCheckForLevelBasedUnlock(bool inVal)
        {
            mCheckForLevelBasedUnlock = inVal;
        }
        public bool CheckForLevelBasedUnlock()
        {
            return mCheckForLevelBasedUnlock;
        }
        public int GetCollectedValueCount()
        {
            return mCollectedValueCount;
        }
        /// <summary>
        /// Update caps this value only when it next credits new units.
        /// </summary>
        public void SetCollectedValueCount(int inVal)
        {
            mCollectedValueCount = inVal;
        }
        public double GetLastCollectedTime()
        {
            return mLastCollectedTime;
        }
        /// <summary>
        /// Together with the collection start time, this decides how many seconds Update credits
        /// next, so both should come from the same clock.
        /// </summary>
        public void SetLastCollectedTime(double inVal)
        {
            mLastCollectedTime = inVal;
        }
    }
}
