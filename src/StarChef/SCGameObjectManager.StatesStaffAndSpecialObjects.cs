/*
 * Partial SCGameObjectManager methods that bring placed map objects in line with the player's
 * progress and the scene being viewed. Most methods look objects up by entity type, subtype or id,
 * take the first match, and change visibility, frames, animations or text on its render elements.
 * Many of those changes follow named tag lists from the entity's GetOutputPlaces. Staff checks
 * spawn waiters, line cooks or a gardener only when none of that kind exists yet, so repeated
 * calls add no duplicates. Level, star rating, tutorial flags and whether the scene is the user's
 * own decide what is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Neuron;

namespace StarChef
{
    public partial class SCGameObjectManager
    {
		/// <summary>
		/// Re-lays out an object for its current state. GetCellFrame on the "Objects" layer gives
		/// the frame for the object's tile and state index, and that frame goes to the outer render
		/// element. The entity is cast to SCTiledGameEntity, so a non-tiled entity throws here. A
		/// null object leaves everything unchanged.
		/// </summary>
		public void UpdateGameObjectForState(SCGameObject inGameObject)
        {
            if (inGameObject != null)
            {
                CTileMap tileMap = mTilemapScene.GetTileMapInfo();
                SCGameEntity gameEntity = inGameObject.GetGameEntityRef();
                string layerName = "Objects";
                CPoint tilePos = inGameObject.GetTilePosition();
                // The object state is passed as an int, so each state value can select its own
                // cell frame, and the same index picks the texture below.
                CRect elementFrame = GetCellFrame(tileMap, layerName, (uint)tilePos.x, (uint)tilePos.y, gameEntity, (int)inGameObject.GetObjectState(), false);
                CRenderElement renderElement = inGameObject.GetRenderElementRef();
                renderElement.SetFrame(elementFrame, false);
                CRenderElement innerEle = renderElement.ChildWithTag(SC_OBJECT_ITEM_ELE_TAG);
                CSize dimension = ((SCTiledGameEntity)gameEntity).GetDimension();
                int cell_gap = ((SCTiledGameEntity)gameEntity).GetCellGap();
                CSize tileSize = tileMap.GetRectSizeForTileSize(dimension);
                CSize totalFrameSize = tileSize;
				// The inner item child, when present, gets the same size with origin zero, because
				// its frame is relative to the outer element. It also gets the texture for the
				// current state.
				if (innerEle != null)
				{
                    CRect innerEleFrame = elementFrame;
                    innerEleFrame.origin = CGeometry.CPointZero;
                    innerEle.SetFrame(innerEleFrame, false);
                    SetTextureForElement(innerEle, gameEntity, false, (int)inGameObject.GetObjectState());
                    if (cell_gap > 0)
                    {
                        totalFrameSize = tileMap.GetRectSizeForTileSize(CGeometry.CSizeMake(dimension.width + (2 * cell_gap), dimension.height + (2 * cell_gap)));
                    }
                    else
                    {
                        totalFrameSize.width += (tileSize.width / dimension.width) * 0.5f;
                        totalFrameSize.height += (tileSize.height / dimension.height) * 0.5f;
                    }
				}
            }

		}

        /// <summary>
        /// Loads the preloaded animations of a utility item onto its element. They go into the
        /// child tagged SC_OBJECT_ITEM_ELE_TAG, or into inElement itself when that child is absent.
        /// The direct cast to SCUtilityItem throws for a non-null entity of another type, so the
        /// null check below only covers a null entity.
        /// </summary>
        public void LoadInitialStateForElement(SCGameEntity inEntity, CRenderElement inElement)
        {
            SCUtilityItem gameEntity = (SCUtilityItem)inEntity;
            CRenderElement toolElement = null;
            if((toolElement = inElement.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, false)) == null)
            {
                toolElement = inElement;
            }
            if (gameEntity != null && toolElement != null)
            {
                // Only place infos flagged mIsPreloaded are loaded here; the others are left for
                // other code.
                List<SCAnimationPlaceInfo> animationInfos = gameEntity.GetAnimationPlaceInfos();
                foreach (SCAnimationPlaceInfo animPlaceInfo in animationInfos)
                {
                    if (animPlaceInfo.mIsPreloaded == true)
                    {
                        string animName = animPlaceInfo.mAnimName;
                        List<int> tags = animPlaceInfo.mTags;
                        int internalTappedFrameCounter = 0;
                        for (int i = 0; i < tags.Count; i++)
                        {
                            CRenderElement tappedEle = toolElement.ChildWithTag(tags[i], false);
                            // The image folder comes from the entity's type and subtype. A
                            // non-empty extended path for the tag adds one more segment, so base
                            // "x" with extension "y" gives "x/y".
                            string imagePath = SCGameEntityManager.Instance.GetImagePath(gameEntity.GetEntityType(), (int)gameEntity.GetEntitySubType());
                            string impath_ext = gameEntity.GetExtendedImagePath(tags[i]);
                            if (impath_ext.Length > 0)
                            {
                                imagePath += "/" + impath_ext;
                            }
                            if (tappedEle != null && internalTappedFrameCounter == animPlaceInfo.mIndex)
                            {
                                // Existing animations are removed before loading, so repeated
                                // calls do not stack copies of the same animation on one element.
                                tappedEle.RemoveAllAnimations();
                                SCSchemaManager.Instance.LoadAnimationForElement(tappedEle, mTilemapScene.renderScene, animName, string.Empty, imagePath, true, 1, null);
                                List<CRenderElement> subEllements = tappedEle.GetSubElements();
                                for(int subEleCount = 0; subEleCount < subEllements.Count; subEleCount++)
                                {
                                    CRenderElement subEle = subEllements[subEleCount];
                                    // Each created sub-element gets the entity's alpha level at
                                    // index 0, the same alpha lookup used for the store and recipe
                                    // images in this file.
                                    subEle.SetTextureAlphaLevel((TextureAlpha)gameEntity.GetAlphaLevel(0));
                                }
                                // When the container carries a Unity Animator, its current state
                                // on layer 0 is replayed from normalized time 0. The clip then
                                // restarts from its first frame instead of continuing from where
                                // it was.
                                if (tappedEle.gameObject.transform.childCount > 0 && tappedEle.m_Container != null)
                                {
                                    GameObject go = tappedEle.m_Container.gameObject;
                                    Animator animator = go.GetComponent<Animator>();
                                    if (animator != null)
                                    {
                                        AnimatorStateInfo currentAnimatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
                                        animator.Play(currentAnimatorStateInfo.fullPathHash, 0, 0);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-sorts the whole Objects layer of the tile map, not only the given object. It does
        /// nothing when there is no tilemap scene or the layer element is missing.
        /// </summary>
        private void SortElementLayerForObject(SCGameObject inGameObject)
        {
            if (mTilemapScene != null)
            {
                CTileMap tileMap = mTilemapScene.GetTileMapInfo();
                CRenderElement layerElement = null;
                layerElement = tileMap.GetTileMapLayerRenderElement("Objects");
                if (layerElement != null)
                {
                    layerElement.Sort();
                }
            }
        }

        /// <summary>
        /// Spawns each waiter entity that should exist but does not. The lookup of existing objects
        /// by entity id before each spawn keeps repeat calls from adding a second copy.
        /// </summary>
        public void CheckAndSpownWaiters()
        {
            // Waiter 6015 needs at least four decorative objects of subtype 1 and the first
            // default waiter tile unlocked. With three such objects, nothing spawns even when the
            // tile is open.
            List<SCGameObject> placementObjects = Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1, false);
            if (placementObjects.Count >= 4)
            {
                if (SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(SCDefaults.SC_WAITER_DEFAULT_POS1) == true)
                {
                    List<SCGameObject> waiters = GetGameObjectsOfEntityId(6015);
                    if (waiters.Count == 0)
                    {
                        SCWaiterManager.Instance.SpawnNewWaiter(6015);
                    }
                }
            }
            // Waiter 6020 depends only on its own default tile being unlocked, with no object
            // count.
            if ((SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(SCDefaults.SC_WAITER_GR_DEFAULT_POS) == true))
            {
                List<SCGameObject> grWaiters = GetGameObjectsOfEntityId(6020);
                if (grWaiters.Count == 0)
                {
                    SCWaiterManager.Instance.SpawnNewWaiter(6020);
                }
            }
            // Waiter 6025 follows the hire flag of the restaurant on screen: the user's own flag
            // in their own scene, and the friend's flag when visiting.
            if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
            {
                if (SCUserDetailsManager.Instance.GetHasHiredThirdWaiter() == true)
                {
                    List<SCGameObject> waiters = GetGameObjectsOfEntityId(6025);
                    if (waiters.Count == 0)
                    {
                        SCWaiterManager.Instance.SpawnNewWaiter(6025);
                    }
                }
            }
            else
            {
                if (SCUserDetailsManager.Instance.GetFriendHasHiredThirdWaiter() == true)
                {
                    List<SCGameObject> waiters = GetGameObjectsOfEntityId(6025);
                    if (waiters.Count == 0)
                    {
                        SCWaiterManager.Instance.SpawnNewWaiter(6025);
                    }
                }
            }
        }

        /// <summary>
        /// Spawns line cooks based on how many appliances of subtype 1 have reached state Two or
        /// higher. One such appliance is enough for a male cook, while the female cook needs more
        /// than one. Each is spawned only when no actor of its subtype exists. For example, two
        /// qualifying appliances and no actors spawn both cooks, while one spawns only the male
        /// cook.
        /// </summary>
        public void CheckAndSpownLinecooks()
        {
            List<SCGameObject> appliances = Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance, 1, false);
            int maleLineCookCount = Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeActor, 1, false).Count;
            int FemaleLineCookCount = Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeActor, 2, false).Count;
            int minLineCookPlacedCount = 0;
            for (int ovenCounter = 0; ovenCounter < appliances.Count; ovenCounter++)
            {
                SCGameObject appliance = appliances[ovenCounter];
                // The comparison relies on the declared order of SCGameObjectStates, so every
                // state after Two also counts.
                if (appliance.GetObjectState() >= SCGameObjectStates.eSCGameObjectStateTwo)
                {
                    minLineCookPlacedCount++;
                }
            }
            if (minLineCookPlacedCount >= 1 && maleLineCookCount == 0)
            {
                SCLineCookManager.Instance.SpawnNewLineCook(SCActorSubTypes.eSCActorTypeMaleLineCook);
            }
            if (minLineCookPlacedCount > 1 && FemaleLineCookCount == 0)
            {
                SCLineCookManager.Instance.SpawnNewLineCook(SCActorSubTypes.eSCActorTypeFemaleLineCook);
            }
        }

        /// <summary>
        /// A second gardener is spawned only when the second gardener tile is unlocked and exactly
        /// one gardener exists. With zero, two or more gardeners nothing happens.
        /// </summary>
        public void CheckAndSpownGardener()
        {
            if (SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(SCDefaults.SC_GARDENER_2_DEFAULT_POS) == true)
            {
                int gardenerCount = SCGardenerManager.Instance.GetGardenersCount();
                if (gardenerCount == 1)
                {
                    SCGardenerManager.Instance.SpawnNewGardener(1);
                }
            }
        }

        /// <summary>
        /// Unlocks every special object whose required star rating, looked up by entity id, is at
        /// or below the user's current star rating. Each object is cast to SCSpecialObject and its
        /// entity to SCUtilityItem, so objects of the special type must be of those classes.
        /// </summary>
        public void CheckAndUnlockSpecialObjects()
        {
            List<SCGameObject> gameObjects = GetGameObjectsOfEntityType(SCGameEntityTypes.eSCGameEntityTypeSpecial);
            for (int objectListCounter = 0; objectListCounter < gameObjects.Count; objectListCounter++)
            {
                SCSpecialObject specialObject = (SCSpecialObject)gameObjects[objectListCounter];
                SCUtilityItem utilityGameEntity = (SCUtilityItem)specialObject.GetGameEntityRef();
                int requiredStarRating = SCStarRatingConfigManager.Instance().GetUnlockStarRatingForItem(utilityGameEntity.GetEntityID());
                int currStarRating = (int)SCUserDetailsManager.Instance.GetStarRating();
                bool shouldUnlockObject = true;
                // Entity 11002 is held back while the user is on level 10 until tutorial step 111
                // is completed, even when the star rating is high enough. On any other level only
                // the rating counts.
                if (utilityGameEntity.GetEntityID() == 11002 && SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() == 10)
                {
                    if (SCTutorialManager.Instance().IsTutorialStepCompleted(111) == false)
                    {
                        shouldUnlockObject = false;
                    }
                }
                if ((shouldUnlockObject) && (currStarRating >= requiredStarRating))
                {
                    specialObject.UnlockObject();
                }
            }
        }

        /// <summary>
        /// Gathers decorative objects of subtypes 1 and 34 and farm items of subtype 1 into one
        /// list. Each one's z-order is then set from its current position.
        /// </summary>
        public void ApplyZodersForObjects()
        {
            List<SCGameObject> basicObjects = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1, false);
            List<SCGameObject> basicObjects_2 = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 34, false);
            basicObjects.AddRange(basicObjects_2);
            List<SCGameObject> farmObjects = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 1, false);
            basicObjects.AddRange(farmObjects);
            for (int basicObjectCounter = 0; basicObjectCounter < basicObjects.Count; basicObjectCounter++)
            {
                SetZOrderToCurrentPositionOfObject(basicObjects[basicObjectCounter]);
            }
        }

        /// <summary>
        /// Shows the user's restaurant name on the first object with entity id 10086, or hides that
        /// board. Nothing happens when no such object exists.
        /// </summary>
        public void ShowRestaurentNameInBoard(bool withAnimation = false)
        {
            List<SCGameObject> hubNameTextureContainer = GetGameObjectsOfEntityId(10086);
            if (hubNameTextureContainer.Count > 0)
            {
                SCGameObject nameTextureContainer = hubNameTextureContainer[0];
                int currLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                // Either the tutorial handler or a level above 5 allows the board, so level 6
                // shows it whatever the tutorial state.
                if (SCTutorialManager.Instance().GetTutorialHandler().CanShowNameBoard() == true || currLevel > 5)//0014759: name board needs to appear post level 5
                {
                    nameTextureContainer.GetRenderElementRef().SetIsVisible(true);
                    SCUtilityItem utilityItem = (SCUtilityItem)nameTextureContainer.GetGameEntityRef();
                    Dictionary<string, List<int>> animOutputPlaces = utilityItem.GetOutputPlaces();
                    // Only tags listed under the "name_text" output place receive the name. If the
                    // key is missing, the board is still made visible but its text children are
                    // left untouched.
                    if (animOutputPlaces.ContainsKey ("name_text"))
                    {
                        CRenderElement textEle = nameTextureContainer.GetRenderElementRef();
                        List<int> nameTags = animOutputPlaces["name_text"].ToList();
                        for (int tagCounter = 0; tagCounter < nameTags.Count; tagCounter++)
                        {
                            CTextImageElement nameEle = textEle.ChildWithTag<CTextImageElement>(nameTags[tagCounter], true);
                            if (null != nameEle)
                            {
                                // The text config key is built from the tag's position in the
                                // list, so each tag gets its own style. The stored restaurant name
                                // is then set, drawn as a texture image, reset to zero rotation
                                // and given the skewed-text guide animation.
                                SCTextConfigManager.Instance().ApplyConfigToTextElement(nameEle, CUtilities.CStringWithFormat("name_board_0%02d", tagCounter));
                                nameEle.renderElement.SetIsVisible(true);
                                nameEle.SetText(SCUserDetailsManager.Instance.GetRestaurantNameOfUser());
                                nameEle.SetShouldDisplayAsTexImage(true);
                                nameEle.renderElement.SetRotationAngle(0f);
                                SCSchemaManager.Instance.LoadGuideAnimationForElement(nameEle.renderElement, "guide/skewed_text");
                            }
                        }

                    }

                    if (withAnimation) //show special animation if the name board is just now unlocked
                    {
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSpecialAnimForElement(nameTextureContainer.GetRenderElementRef(), string.Empty, string.Empty);
                    }
                }
                else
                {
                    if (null != nameTextureContainer.GetRenderElementRef())
                    {
                        nameTextureContainer.GetRenderElementRef().SetIsVisible(false);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the first object with entity id 10118 as unlocked, with its night-mode element
        /// hidden, once the user level reaches the entity's unlock level; otherwise it shows it
        /// locked. With unlock level 12, level 12 already counts as unlocked.
        /// </summary>
        public void CheckAndUnlockFortuneHut()
        {
            List<SCGameObject> gameObjects = Instance.GetGameObjectsOfEntityId(10118);
            if (gameObjects.Count > 0)
            {
                SCGameObject fortuneHut = gameObjects[0];
                SCGameEntity gameEntity = fortuneHut.GetGameEntityRef();
                int unlockLevel = gameEntity.GetUnlockLevel();
                int currLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                if (currLevel >= unlockLevel)
                {
                    fortuneHut.ShowUnlockedElement();
                    fortuneHut.HideNightModeElement();
                }
                else
                {
                    fortuneHut.ShowLockedElement();
                }
            }
        }

        /// <summary>
        /// Turns on the chef store the first time it becomes available, either through the tutorial
        /// handler or at level 9 and up. It acts only while the store object is in state Zero. All
        /// sub-elements are made visible and preloaded animations are loaded and restarted.
        /// Elements listed under output places are then hidden, given new images or styled as text.
        /// </summary>
        public void ShowRestaurentChefStore(bool withAnimation = false)
        {
            List<SCGameObject> gameObjects= GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStore, (uint)SCStoreSubTypes.eSCStoreTypeChef, false);
            if (gameObjects.Count > 0)
            {
                SCGameObject hatStoreObject = gameObjects[0];
                int currLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                if (hatStoreObject.GetObjectState() == SCGameObjectStates.eSCGameObjectStateZero)
                {
                    if (SCTutorialManager.Instance().GetTutorialHandler().CanEnableChefStore() == true || currLevel >= 9)
                    {
                        CRenderElement textEle = hatStoreObject.GetRenderElementRef();
                        SCUtilityItem utilityItem = (SCUtilityItem)hatStoreObject.GetGameEntityRef();
                        Dictionary<string, List<int>> animOutputPlaces = utilityItem.GetOutputPlaces();
                        List<SCAnimationPlaceInfo> animationInfos = utilityItem.GetAnimationPlaceInfos();
                        string imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeStore, (int)SCStoreSubTypes.eSCStoreTypeChef);
                        List<CRenderElement> subRenders = textEle.GetSubElements();
                        for (int i = 0; i < subRenders.Count; i++)
                        {
                            CRenderElement subRender = subRenders[i];
                            subRender.SetIsVisible(true);
                        }
                        for (int animOpPlaceCounter = 0; animOpPlaceCounter < animationInfos.Count; animOpPlaceCounter++)
                        {
                            if (animationInfos[animOpPlaceCounter].mIsPreloaded == true)
                            {
                                string animPath = animationInfos[animOpPlaceCounter].mAnimName;
                                List<int> tags = animationInfos[animOpPlaceCounter].mTags;
                                for (int textTagCounter = 0; textTagCounter < tags.Count; textTagCounter++)
                                {
                                    CRenderElement animEle = textEle.ChildWithTag(tags[textTagCounter], false);
                                    if (animEle != null)
                                    {
                                        animEle.SetSubElementsClipped(true);
                                        string animImagePath = imagePath;
                                        // The smoke animation takes its images from the oven
                                        // appliance folder; every other animation uses the store's
                                        // chef folder.
                                        if (animPath == "appliances/smoke_anim")
                                        {
                                            animImagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeAppliance, (int)SCActorSubTypes.eSCApplianceTypeOven);
                                        }
                                        SCSchemaManager.Instance.LoadAnimationForElement(animEle, mTilemapScene.renderScene, animPath, string.Empty, animImagePath, true, 1, null);
                                        List<CRenderElement> subEles = animEle.GetSubElements();
                                        for (int subCounter = 0; subCounter < subEles.Count; subCounter++)
                                        {
                                            CRenderElement subEle = subEles[subCounter];
                                            subEle.SetTextureAlphaLevel((TextureAlpha)utilityItem.GetAlphaLevel(0));
                                        }
                                        // Each segmented animation is advanced one frame, given
                                        // PlayAnimation with "stop" and "begin", started and
                                        // unpaused. Animations of other classes fail the as-cast
                                        // and are skipped.
                                        List<CAnimation> animations = animEle.Animations();
                                        for (int animCounter = 0; animCounter < animations.Count; animCounter++)
                                        {
                                            CSegmentedAnimation animation = animations[animCounter] as CSegmentedAnimation;
                                            if (animation != null)
                                            {
                                                animation.UpdateToNextFrame();
                                                animation.PlayAnimation("stop", "begin");
                                                animation.StartNamedAniamtion();
                                                animation.SetIsPaused(false);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Each output place key picks one treatment. "night_mode" elements are
                        // hidden, "de_state" elements get their first image with a trailing "_d"
                        // removed, and "store_text" elements get text styling. Any other key is
                        // ignored.
                        foreach (KeyValuePair<string, List<int>> opPlaces in animOutputPlaces)
                        {
                            if (opPlaces.Key == "night_mode")
                            {
                                List<int> entries = opPlaces.Value;
                                for (int entCounter = 0; entCounter < entries.Count; entCounter++)
                                {
                                    CRenderElement aEle = textEle.ChildWithTag(entries[entCounter]);
                                    if (aEle != null)
                                    {
                                        aEle.SetIsVisible(false);
                                    }
                                }
                            }
                            else if (opPlaces.Key == "de_state")
                            {
                                List<int> entries = opPlaces.Value;
                                for (int entCounter = 0; entCounter < entries.Count; entCounter++)
                                {
                                    CRenderElement aEle = textEle.ChildWithTag(entries[entCounter]);
                                    if (aEle != null)
                                    {
                                        List<string> images = aEle.GetGraphics();
                                        if (images.Count > 0)
                                        {
                                            string tntImage = images[0];
                                            int extIdx = tntImage.LastIndexOf(".");
                                            int nightModIdx = tntImage.LastIndexOf("_");
                                            // The suffix is the text from the last underscore up
                                            // to the last dot. It is empty unless both exist with
                                            // the underscore first. For "sign_d.png", extIdx is 6,
                                            // nightModIdx is 4 and the suffix is "_d", so the
                                            // image becomes "sign.png". "sign_n.png" keeps its
                                            // name.
                                            string nightModStr = (extIdx != -1 && nightModIdx != -1 && nightModIdx < extIdx) ? tntImage.Substring(nightModIdx, extIdx - nightModIdx) : string.Empty;
                                            if (extIdx != -1 && nightModStr == "_d")
                                            {
                                                string fileName = tntImage.Substring(0, nightModIdx);
                                                string extStr = tntImage.Substring(extIdx, tntImage.Length - extIdx);
                                                tntImage = fileName + extStr;
                                            }
                                            // The element's graphics list is replaced by this
                                            // single image, dropping any others it held, and the
                                            // element is shown.
                                            images.Clear();
                                            images.Add(tntImage);
                                            aEle.SetGraphics(images);
                                            aEle.SetIsVisible(true);
                                        }
                                    }
                                }
                            }
                            if (opPlaces.Key == "store_text")
                            {
                                List<int> entries = opPlaces.Value;
                                for (int entCounter = 0; entCounter < entries.Count; entCounter++)
                                {
                                    CRenderElement aEle = textEle.ChildWithTag(entries[entCounter]);
                                    if (aEle != null)
                                    {
                                        // Store text is reset to zero rotation. For the chef
                                        // subtype it gets the store header config and the
                                        // skewed-text guide animation.
                                        aEle.SetRotationAngle(0f);
                                        CTextImageElement aTextEle = aEle.gameObject.GetComponent<CTextImageElement>();
                                        if (utilityItem.GetEntitySubType() == (uint)SCStoreSubTypes.eSCStoreTypeChef)
                                        {
                                            SCTextConfigManager.Instance().ApplyConfigToTextElement(aTextEle, "chef_store_hdr");
                                            SCSchemaManager.Instance.LoadGuideAnimationForElement(aEle, "guide/skewed_text");
                                        }
                                        // On iPad, when a text component exists, the font shrinks
                                        // by 13 from its size at this point, e.g. 40 becomes 27.
                                        if (SCUtilities.IsDeviceIPad() && aTextEle != null)
                                        {
                                            aTextEle.SetFontWithSize(aTextEle.GetFontName(), aTextEle.GetFontSize() - 13, true);
                                        }
                                    }
                                }
                            }
                        }
                        if (withAnimation)
                        {
                            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSpecialAnimForElement(hatStoreObject.GetRenderElementRef());
                        }
                        // Moving to state One marks the store as enabled. Because the block above
                        // runs only in state Zero, later calls leave the store alone.
                        hatStoreObject.SetObjectState(SCGameObjectStates.eSCGameObjectStateOne); 
                    }
                }
            }
        }

        /// <summary>
        /// Shows the restaurant like trophy on the first matching clubhouse terrain object once the
        /// user reaches the restaurant vote level, and hides it below that level. When shown, it
        /// fills in the like count and picks a tier image. For the user's own restaurant it also
        /// records tier changes. It then adds or removes a bounce guide animation.
        /// </summary>
        public void ShowRestaurantLikeTrophy(bool withAnimation = false)
        {
            List<SCGameObject> gameObjects = GetGameObjects(SCGameEntityTypes.eSCGameEntityTypeTerrain, 7, (uint)SCTerrainSubTypes.eSCTerrainTypeClubhouse);
            if (gameObjects != null && gameObjects.Count > 0)
            {
                SCGameObject clubMain = gameObjects[0];
                CRenderElement clubMainElement = clubMain.GetRenderElementRef();
                int currLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                if (currLevel >= SCGameVariablesConfigManager.Instance().GetRestaurantVoteLevel())
                {
                    // The count is the larger of the stored likes and the number of likers known
                    // to SCRestaurantLikeManager; stored 8 with 10 likers gives 10. When visiting,
                    // it is replaced by the bot's or the friend's like count, depending on whether
                    // the visited id is a bot id.
                    int restLikes = (SCUserDetailsManager.Instance.GetRestaurantLikes());
                    if (SCRestaurantLikeManager.Instance.GetLikersInfos().Count > restLikes)
                    {
                        restLikes = SCRestaurantLikeManager.Instance.GetLikersInfos().Count;
                    }
                    if (SCUserSceneManager.Instance().GetCurrentUserScene() != SCUserSceneTag.eSCUserSceneSelf)
                    {
                        SCUserFaceBookInfo fbInfo = SCUserDetailsManager.Instance.GetFaceBookInfoOfUser();
                        if (SCBotConfigManager.Instance().CheckIsBotId(fbInfo.mFaceBookID))
                        {
                            restLikes = SCUserDetailsManager.Instance.GetBotRestaurantLikes();
                        }
                        else
                        {
                            restLikes = SCUserDetailsManager.Instance.GetFriendRestaurantLikes();
                        }
                    }
                    if (clubMainElement != null)
                    {
                        clubMainElement.SetIsVisible(true);
                        CTextImageElement textEle = null;
                        CRenderElement imageEle = null;
                        // The count text with tag 11468 gets the like-count config and skewed
                        // guide only when it is center aligned. The count itself is written in
                        // every case.
                        textEle = clubMainElement.ChildWithTag<CTextImageElement>(11468, true);
                        if (textEle != null)
                        {
                            if (textEle.GetTextAlignment() == TextAlignment.Center)
                            {
                                SCTextConfigManager.Instance().ApplyConfigToTextElement(textEle, "rest_lke_cnt");
                                textEle.renderElement.SetRotationAngle(0f);
                                SCSchemaManager.Instance.LoadGuideAnimationForElement(textEle.renderElement, "guide/skewed_text");
                            }
                            textEle.SetText(CUtilities.CStringWithFormat("%d", restLikes));
                        }
                        // The tier image element has tag 9468, and tier thresholds come from the
                        // clubhouse entity's output places.
                        imageEle = clubMainElement.ChildWithTag(9468);
                        if (imageEle != null)
                        {

                            Dictionary<string, List<int>> poPlaces = ((SCUtilityItem)clubMain.GetGameEntityRef()).GetOutputPlaces();
                            if (poPlaces.ContainsKey("trpy_grps_lks"))
                            {
                                // The "trpy_grps_lks" list holds one like threshold per tier, in
                                // the order of the tier images. The first tier whose threshold is
                                // at or above the count wins; if none qualifies, the last tier
                                // wins. With thresholds [10, 50, 100], 10 likes picks tier 0, 30
                                // picks tier 1 and 500 picks tier 2.
                                List<int> restTierLikesValue = poPlaces["trpy_grps_lks"];
                                for (int ratingCtr = 0; ratingCtr < restTierLikesValue.Count; ratingCtr++)
                                {
                                    int currentnumberOfStars = restTierLikesValue[ratingCtr];
                                    if ((restLikes <= currentnumberOfStars) || //if rating present actual is less than minimum for currently chosen or
                                            (ratingCtr == (restTierLikesValue.Count - 1)))      //if this is the last possible rating
                                    {//in either of the above cases, display this rating image
                                        // The graphics index is set only if the image element has
                                        // that many images. The tier is still recorded below
                                        // either way.
                                        if (ratingCtr < imageEle.GetGraphics().Count)
                                        {
                                            imageEle.SetCurrentGraphicsIndex(ratingCtr);
                                        }
                                        // For the user's own restaurant, a changed tier is saved
                                        // and sent through SCEventManager together with the
                                        // current level. An unchanged tier sends nothing.
                                        if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
                                        {
                                            int currRestaurantRating = SCUserDetailsManager.Instance.GetRestaurantLikeLevel();
                                            if (currRestaurantRating != ratingCtr)
                                            {
                                                SCUserDetailsManager.Instance.SetRestaurantLikeLevel(ratingCtr);
                                                SCEventManager.Instance.SendLikeRestaurantStatus(ratingCtr, (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        // The bounce guide is looked up by SC_LIKE_TROPHY_TAP_ANIM_TAG, so it is
                        // created at most once and can be found again for removal. That is why the
                        // tag is set on a newly loaded guide.
                        List<CAnimation> animations = clubMainElement.Animations();
                        CSegmentedAnimation tutorialAnimationForTrophy = null;
                        for (int i = 0; i < animations.Count; i++)
                        {
                            if (animations[i].GetTag() == SC_LIKE_TROPHY_TAP_ANIM_TAG)
                            {
                                tutorialAnimationForTrophy = (CSegmentedAnimation)animations[i];
                                break;
                            }
                        }
                        bool showArrowAnimation = false;
                        // The arrow shows only in the user's own restaurant, and only when the
                        // like dialog has never been shown or someone liked recently. When
                        // visiting, any existing arrow is removed.
                        if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
                        {
                            if (SCUserDetailsManager.Instance.HasShownRestaurantLikeDialog() == false ||
                                SCRestaurantLikeManager.Instance.HasAnyPlayerLikedRecently() == true)
                            {
                                showArrowAnimation = true;
                            }
                        }
                        if (showArrowAnimation == true)
                        {
                            if (tutorialAnimationForTrophy == null)
                            {
                                tutorialAnimationForTrophy = SCSchemaManager.Instance.LoadGuideAnimationForElement(clubMainElement, "guide/attribute_tutorial_bounce", true);
                                if (tutorialAnimationForTrophy != null)
                                {
                                    tutorialAnimationForTrophy.SetTag(SC_LIKE_TROPHY_TAP_ANIM_TAG);
                                }
                            }
                        }
                        else
                        {
                            if (tutorialAnimationForTrophy != null)
                            {
                                clubMainElement.RemoveAnimation(tutorialAnimationForTrophy);
                            }
                        }
                    }
                    // withAnimation adds the special UI animation after the trophy has been filled
                    // in.
                    if (withAnimation == true)
                    {
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSpecialAnimForElement(clubMainElement);
                    }
                }
                else
                {
                    if (null != clubMainElement)
                    {
                        clubMainElement.SetIsVisible(false);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the capacity of the first storage object of subtypes 1, 2 and 3 into the game
        /// state. These set the max recipe count, the refrigerator ingredient count and the wooden
        /// cabinet ingredient count in turn. A missing subtype leaves its limit unchanged.
        /// </summary>
        public void UpdateStorageCapacityToGameState()
        {
            List<SCGameObject> gameObjects = Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, 1);
            if(gameObjects.Count > 0)
            {
                SCStorageObject storageObject = (SCStorageObject)gameObjects[0];
                SCGameStateManager.Instance.SetMaxAvailableRecipeCount((int)storageObject.GetStorageCapacity());
            }
            List<SCGameObject> refrigeratorGameObjects = Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, 2);
            if (refrigeratorGameObjects .Count > 0)
            {
                SCStorageObject storageObject = (SCStorageObject)refrigeratorGameObjects[0];
                SCGameStateManager.Instance.SetMaxRefrigeratorIngredientsCount((int)storageObject.GetStorageCapacity());
            }
            List<SCGameObject> cabinetGameObjects = Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, 3);
            if (cabinetGameObjects.Count > 0)
            {
                SCStorageObject storageObject = (SCStorageObject)cabinetGameObjects[0];
                SCGameStateManager.Instance.SetMaxWoodenCabinetIngredientsCount((int)storageObject.GetStorageCapacity());
            }
        }

        /// <summary>
        /// Shows or hides the chef store popups listed under the "popup" output place. Tag
        /// positions alternate between scenes. In the user's own scene, even positions follow
        /// shouldShow and odd positions are hidden; when visiting it is the other way round. With
        /// four tags in the own scene, positions 0 and 2 follow shouldShow while 1 and 3 are
        /// hidden.
        /// </summary>
        public void ShowChefStoreCallout(bool shouldShow)
        {
            List<SCGameObject> gameObjects = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStore, (uint)SCStoreSubTypes.eSCStoreTypeChef, false);
            if (gameObjects.Count > 0)
            {
                SCGameObject storeObject = gameObjects[0];
                SCUtilityItem utilityItem = (SCUtilityItem)storeObject.GetGameEntityRef();
                Dictionary<string, List<int>> animOutputPlaces = utilityItem.GetOutputPlaces();
                foreach (KeyValuePair<string, List<int>> opPlaces in animOutputPlaces)
                {
                    if (opPlaces.Key == "popup")
                    {
                        List<int> popupTags = opPlaces.Value.ToList();
                        for (int popupTagCount = 0; popupTagCount < popupTags.Count; popupTagCount++)
                        {
                            CRenderElement popUpEle = storeObject.GetRenderElementRef().ChildWithTag(popupTags[popupTagCount]);
                            if (null != popUpEle)
                            {
                                if (((SCUserSceneTag.eSCUserSceneSelf == SCUserSceneManager.Instance().GetCurrentUserScene()) && (popupTagCount % 2 == 0)) ||
                                (SCUserSceneTag.eSCUserSceneSelf != SCUserSceneManager.Instance().GetCurrentUserScene()) && (popupTagCount % 2 == 1))
                                {
                                    popUpEle.SetIsVisible(shouldShow);
                                    // An animation is loaded only into a visible popup with no
                                    // sub-elements yet, so it is loaded once. The own scene gets
                                    // the coin animation and a visit gets the notification
                                    // animation, both from the store subtype 0 image folder.
                                    if (popUpEle.IsVisible() == true && popUpEle.GetSubElements().Count == 0)
                                    {
                                        string imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeStore, 0);
                                        if (SCUserSceneTag.eSCUserSceneSelf == SCUserSceneManager.Instance().GetCurrentUserScene())
                                        {
                                            SCSchemaManager.Instance.LoadAnimationForElement(popUpEle, GetTileMapScene().renderScene, "store/chef_outlet_coin_anim", string.Empty, imagePath, true, 1, null);
                                        }
                                        else
                                        {
                                            SCSchemaManager.Instance.LoadAnimationForElement(popUpEle, GetTileMapScene().renderScene, "store/notification_anim", string.Empty, imagePath, true, 1, null);
                                        }
                                    }
                                }
                                else
                                {
                                    popUpEle.SetIsVisible(false);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unregisters chairs, meaning decorative objects of subtype 7, that no base object lists
        /// as a sub-object. Base objects are decorative objects whose subtype equals the oven
        /// appliance value; their sub-object ids are pooled first. If bases list chairs 5 and 6
        /// while chairs 5, 6 and 9 exist, only chair 9 is unregistered and logged.
        /// </summary>
        public void RefreshGameObjects()
        {
            List<SCGameObject> chairObjects = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 7, false);
            List<SCGameObject> baseAppliences = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCActorSubTypes.eSCApplianceTypeOven, false);
            List<uint> subChairIDs = new List<uint>();
            for (int i = 0; i < baseAppliences.Count; i++)
            {
                List<uint> subObjIDs = baseAppliences[i].GetSubObjects();
                subChairIDs.InsertRange(subChairIDs.Count, subObjIDs);
            }
            List<uint> orphanChairIDs = new List<uint>();
            for (int i = 0; i < chairObjects.Count; i++)
            {
                uint chairID = chairObjects[i].GetObjectID();
                if (!subChairIDs.Contains(chairID))
                {
                    orphanChairIDs.Add(chairID);
                }
            }
            for (int i = 0; i < orphanChairIDs.Count; i++)
            {
                SCGameObject orphanObj = GetGameObjectFromId(orphanChairIDs[i]);
                UnregisterGameObject(orphanObj);
                DebugLog.Log(string.Format("Releasing Orphan Chair With ID : {0}", orphanChairIDs[i]));
            }
        }

		/// <summary>
		/// Adds recipe images for inRecipeID as children of inElement: an optional base layer
		/// chosen by cook state, then the main image. Both use the entity's native image size and
		/// sit centred across the frame and offset by the full height difference. When needsScale
		/// is true they are also scaled to the frame.
		/// </summary>
		public void FillRecipeForElement(CRenderElement inElement, int inRecipeID, SCCookStates inCookState, bool needsScale = true)
        {
            CRenderElement.UpdateElement(inElement);
            SCGameEntity mapRecipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)inRecipeID);
            string basePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeRecipe, 0);
            CSize frameSize = inElement.GetFrame().size;
            CSize nativeSize = mapRecipeEntity.GetImageSize(0);
            // The scale maps the native image size onto the frame. The anchor is half the native
            // width across and the native height plus 5% of the frame height down. A 100x80 frame
            // with a 200x160 image gives scale (0.5, 0.5) and anchor (100, 164).
            CPoint scaleValue = new CPoint(frameSize.width / nativeSize.width, frameSize.height / nativeSize.height);
            CPoint anchorPoint = new CPoint(nativeSize.width / 2, nativeSize.height + (frameSize.height * 0.05f));

            // A horizontal scale below 0.3 is treated as iPad. The native size is cut to 37.5%,
            // scale and anchor are recomputed, and file names gain "_m" before the extension. A
            // 60-wide frame with a 300-wide image gives scale 0.2, then native width 112.5 and a
            // new scale of about 0.53.
            bool is_iPad = scaleValue.x < 0.3f;

            if(is_iPad)
            {
                nativeSize.width *= 0.375f;
                nativeSize.height *= 0.375f;

                scaleValue = new CPoint(frameSize.width / nativeSize.width, frameSize.height / nativeSize.height);
                anchorPoint = new CPoint(nativeSize.width / 2, nativeSize.height + (frameSize.height * 0.05f));
            }

            // A base layer exists only for recipes with more than one image. Other states use
            // image 1, while started or half-done use image 2 and skip the base layer when only
            // two images exist. Two images while started gives no base; three images while started
            // gives a base from image 2.
            if (mapRecipeEntity.GetImageInfos().Count > 1)
            {
                int baseImageIndex = 1;
                bool singleStarted = false;
                if (inCookState == SCCookStates.eSCCookStateStarted || inCookState == SCCookStates.eSCCookStateHalfDone)
                {
                    singleStarted = true;
                    if (mapRecipeEntity.GetImageInfos().Count > 2)
                    {
                        baseImageIndex = 2;
                    }
                }
                if (singleStarted == false || (singleStarted == true && baseImageIndex == 2))
                {
                    CRenderElement baseRecipeImageEle = SCUnityAnimationController.Instance().GetClonedRenderElement();
                    // With a 100x80 frame and a 60x50 native size, the child's frame starts at
                    // (20, 30).
                    baseRecipeImageEle.SetFrame(CGeometry.CRectMake(((float)(frameSize.width - nativeSize.width) / 2), (frameSize.height - nativeSize.height), nativeSize.width, nativeSize.height));
                    string fileName = mapRecipeEntity.GetImageName(baseImageIndex);
                    if (is_iPad)
                    {
                        // The iPad name gets "_m" before its last dot, so "soup.png" becomes
                        // "soup_m.png". A name without a dot is kept as it is.
                        int extIndex = fileName.LastIndexOf(".");
                        if (extIndex != -1)
                        {
                            string _fileName = fileName.Substring(0, extIndex);
                            string extStr = fileName.Substring(extIndex, fileName.Length - extIndex);
                            fileName = _fileName + "_m" + extStr;
                        }
                    }
                    string imagePath = basePath + "/" + fileName;
                    baseRecipeImageEle.SetGraphics(SCUtilities.GetStringArray(imagePath));
                    baseRecipeImageEle.SetTextureAlphaLevel((TextureAlpha)mapRecipeEntity.GetAlphaLevel(0));
                    if (needsScale)
                    {
                        baseRecipeImageEle.SetScaleValue(scaleValue);
                        baseRecipeImageEle.SetAnchorPoint(anchorPoint);
                    }
                    // Base and main images carry different tags, SC_RECIPE_BASE_ELE_TAG and
                    // SC_RECIPE_IMAGE_ELE_TAG, so each can be looked up on its own.
                    baseRecipeImageEle.SetTag(SC_RECIPE_BASE_ELE_TAG);
                    inElement.AddChild(baseRecipeImageEle);
                    baseRecipeImageEle.Release();
                }
            }

            // The main image uses image 0 and is added whatever the cook state. It follows the
            // same frame, iPad name, alpha and scaling rules as the base layer.
            CRenderElement recipeImageEle = SCUnityAnimationController.Instance().GetClonedRenderElement();
            recipeImageEle.SetFrame(CGeometry.CRectMake(((float)(frameSize.width - nativeSize.width) / 2), (frameSize.height - nativeSize.height), nativeSize.width, nativeSize.height));
            string _fileName1 = mapRecipeEntity.GetImageName(0);
            if (is_iPad)
            {
                int _extIndex = _fileName1.LastIndexOf(".");
                if (_extIndex != -1)
                {
                    string __fileName = _fileName1.Substring(0, _extIndex);
                    string _extStr = _fileName1.Substring(_extIndex, _fileName1.Length - _extIndex);
                    _fileName1 = __fileName + "_m" + _extStr;
                }
            }
            string _imagePath = basePath + "/" + _fileName1;
            recipeImageEle.SetGraphics(SCUtilities.GetStringArray(_imagePath));
            recipeImageEle.SetTextureAlphaLevel((TextureAlpha)mapRecipeEntity.GetAlphaLevel(0));
            if (needsScale)
            {
                recipeImageEle.SetScaleValue(scaleValue);
                recipeImageEle.SetAnchorPoint(anchorPoint);
            }
            recipeImageEle.SetTag(SC_RECIPE_IMAGE_ELE_TAG);
            // Only the main image gets z-order 100; the base layer keeps its default.
            recipeImageEle.SetZOrder(100.0f);
            inElement.AddChild(recipeImageEle);
            recipeImageEle.Release();
        }
    }
}
