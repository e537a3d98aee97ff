/*
 * Spawns restaurant customers as characters on the tile map and sends each one to a table or
 * counter by message. SpawnNewCustomerGroup chooses a party size and a subtype mix.
 * SpawnNewCustomer turns a subtype into a random entity and outfit, steering away from repeats
 * recorded in mSpawnedIDs. SpawnCustomer builds the render elements, registers the object and
 * gives it a customer state machine. mSpawnedIDs is cleared when each party starts, so repeat
 * avoidance holds within one party, while a separate timer path picks, for the tutorial, a
 * customer whose table has no order yet.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Neuron;

namespace StarChef
{
    /// <summary>
    /// A single shared instance is created by the static initializer and reached through Instance;
    /// the private constructor keeps other code from making more.
    /// </summary>
    public class SCCustomerManager
    {
        private SCCustomerManager()
        {
            mSpawnedIDs = new List<SCSpawnedCustomerDetails>();
            mSpawnAttempCount = 0;
        }

        private static readonly SCCustomerManager instance = new SCCustomerManager();

        public static SCCustomerManager Instance { get { return instance; } }

        /// <summary>
        /// Layers of an actor's picture: the body image comes first, the arm is drawn over it.
        /// </summary>
        public enum LayerIndex
        {
            eActorLayerTypeBody = 0,
            eActorLayerTypeArm = 1
        }

        /// <summary>
        /// Seconds the tutorial waits before it picks a seated customer who has no order yet.
        /// </summary>
        private const float kTutorialUnbusyCustomerDelay = 5.0f;

        /// <summary>
        /// Set only by PickTutorialUnbusyCustomer and never reset in this class, so after one pick
        /// it keeps that ID even if a later pick finds no match.
        /// </summary>
        private uint mTutorialUnbusyCustomerID = 0xFFFFFFFF;

        /// <summary>
        /// The customer the tutorial picked, or 0xFFFFFFFF while none is picked.
        /// </summary>
        public uint GetTutorialUnbusyCustomerID()
        {
            return mTutorialUnbusyCustomerID;
        }

        /// <summary>
        /// Schedules one pick after kTutorialUnbusyCustomerDelay seconds through the time manager.
        /// Each call schedules another pick, and the result is read later through
        /// GetTutorialUnbusyCustomerID.
        /// </summary>
        public void StartTutorialUnbusyCustomersTimer()
        {
            CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(PickTutorialUnbusyCustomer), this, kTutorialUnbusyCustomerDelay);
        }

        /// <summary>
        /// Walks every customer object and takes the first one whose table object exists and has no
        /// table order. Objects that are not SCCharacterObject get a null table and are skipped. If
        /// no customer matches, the stored ID is left unchanged.
        /// </summary>
        private void PickTutorialUnbusyCustomer()
        {
            foreach (SCGameObject customer in SCGameObjectManager.Instance.GetGameObjectsOfEntityType(SCGameEntityTypes.eSCGameEntityTypeCustomer))
            {
                SCCharacterObject character = customer as SCCharacterObject;
                SCGameObject table = (character != null) ? SCGameObjectManager.Instance.GetGameObjectFromId(character.GetTableID()) : null;
                if (table != null && table.GetTableOrder() == null)
                {
                    mTutorialUnbusyCustomerID = character.GetObjectID();
                    return;
                }
            }
        }

        /// <summary>
        /// Entity ID and outfit index of each customer spawned since the last party started.
        /// SpawnNewCustomer reads it to avoid repeating a look, and SpawnNewCustomerGroup clears
        /// it.
        /// </summary>
        List<SCSpawnedCustomerDetails> mSpawnedIDs;
        /// <summary>
        /// Counts SpawnNewCustomer calls that held back a repeat since the last spawn; at 3 the
        /// repeat is spawned anyway. It is not cleared with the record list, since only a spawn
        /// resets it.
        /// </summary>
        uint mSpawnAttempCount;

        //to be called by table
        private SCCharacterObject SpawnNewCustomer(uint inTableId, SCCustomerSubTypes inSubType, bool inCheckForDuplicate = false, int inOutfitIndex = -1)
        {
            // Needs at least one entity of the subtype: with none, Random.Range(0, 0) returns 0
            // and indexing the empty keysArray throws.
            var randomCustomer = SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeCustomer, (int)inSubType);
            int randomIndex = UnityEngine.Random.Range(0, randomCustomer.Count);
            // The keys are copied to an array because ICollection has no indexer; the random index
            // then selects one entity uniformly.
            ICollection keys = randomCustomer.Keys;
            var keysArray = new uint[keys.Count];
            keys.CopyTo(keysArray, 0);
            SCCharacterEntity entity = (SCCharacterEntity)randomCustomer[keysArray[randomIndex]];
            List<SCOutfitSetInfo> outfitSets = entity.GetOutfitSets();
            // Range's upper bound is exclusive, so with 3 outfit sets outfitID is 0, 1 or 2.
            int outfitID = UnityEngine.Random.Range(0, outfitSets.Count);
            CPoint spawnPoint;

            if (SCTutorialManager.Instance().GetIsTutorialActive())
            {
                spawnPoint = SCDefaults.SC_CUSTOMER_TUT_SPAWN_POINT;
                uint tutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();

                if (tutorialNumber == 40 || tutorialNumber == 171)
                {
                    spawnPoint = SCDefaults.SC_CUSTOMER_TUT_CLOSE_SPAWN_POINT;
                }
            }
            else
            {
                spawnPoint = SCDefaults.SC_CUSTOMER_SPAWN_POINT;

                // Outside the tutorial, a table of the garden subtype swaps in the garden spawn
                // point; a missing table object or entity keeps the default point.
                var gameObj = SCGameObjectManager.Instance.GetGameObjectFromId(inTableId);

                if (gameObj != null && gameObj.GetGameEntityRef() != null && gameObj.GetGameEntityRef().GetEntitySubType() == (uint)SCGameEntityDataReader.eSCTableSubTypes.eSCTableSubTypeGarden)
                {
                    spawnPoint = SCDefaults.SC_GARDEN_CUSTOMER_SPAWN_POINT;
                }
            }

            // canSpawn ends true only when the pick repeats a recorded entity and outfit that
            // can't be varied; a false value leads to the spawn below.
            bool canSpawn = false;

            for (int i = 0; i < mSpawnedIDs.Count; i++)
            {
                var spawnedDetails = mSpawnedIDs[i];

                // When the entity and outfit match a record, the first outfit index that differs
                // from the recorded one is taken instead: with 3 outfits, a recorded 0 and a
                // rolled 0, outfitID becomes 1. Only an entity with at most one outfit set finds
                // no alternative.
                if ((spawnedDetails.mEntityId == entity.GetEntityID() && spawnedDetails.mOutfitIndex == outfitID))
                {
                    var found = false;

                    for (int x = 0; x < outfitSets.Count; x++)
                    {
                        if (spawnedDetails.mOutfitIndex != x)
                        {
                            outfitID = x;
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        canSpawn = true;
                        // Each held-back repeat adds one, and the break stops the scan at the
                        // first such record.
                        mSpawnAttempCount++;
                        DebugLog.Log(string.Format("\n\n Already Exist: {0}", entity.GetEntityID()));
                        break;
                    }
                }
            }

            // After three held-back repeats the spawn goes ahead. For an entity with one outfit,
            // the first and second calls return null under the duplicate check, and the third
            // spawns it and resets the count.
            if (canSpawn && mSpawnAttempCount >= 3)
            {
                canSpawn = false;
            }

            // A caller-chosen outfit overrides both the roll and the repeat check.
            if (inOutfitIndex >= 0)
            {
                outfitID = inOutfitIndex;
                canSpawn = false;
            }

            SCCharacterObject charObj = null;


            // Each spawn on this path is recorded so later picks in the same party can steer away
            // from it.
            if (!canSpawn)
            {
                mSpawnAttempCount = 0;
                charObj = SpawnCustomer(entity, spawnPoint, outfitID, 0);
                SCSpawnedCustomerDetails info = new SCSpawnedCustomerDetails();
                info.mEntityId = entity.GetEntityID();
                info.mOutfitIndex = (uint)outfitID;
                mSpawnedIDs.Add(info);
            }

            // charObj is still null here only when the repeat was held back. Without the duplicate
            // check the customer is spawned anyway and left unrecorded, so the result is never
            // null.
            if (charObj == null && inCheckForDuplicate == false)
            {
                mSpawnAttempCount = 0;
                charObj = SpawnCustomer(entity, spawnPoint, outfitID, 0);
            }
            return charObj;
        }


        /// <summary>
        /// Builds a customer on the current scene's tile map: a render element on the Objects layer
        /// placed at the spawn tile, plus a hidden footprint child and a bounds child. It then
        /// registers the object under inObjectId, applies the outfit, starts the walk expression
        /// and attaches a state machine whose current state is a customer state. The current scene
        /// must carry SCMainScene, whose tile map scene holds SCTileMapScene.
        /// </summary>
        public SCCharacterObject SpawnCustomer(SCCharacterEntity inCharEntity, CPoint inSpawnPoint, int inOutfitIndex, uint inObjectId)
        {
            var spawnScene = CSceneManager.Instance().CurrentScene();
            var spawnTiledMap = spawnScene.gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();
            var tileMapInfo = spawnTiledMap.GetTileMapInfo();

            CRenderElement objectsLayer = tileMapInfo.GetTileMapLayerRenderElement("Objects");
            CRenderElement renderElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
            // The frame's origin is the tile's position minus the entity's draw offset, and its
            // size is the entity's image size for index 0.
            CPoint position = tileMapInfo.PositionForTileCoord(inSpawnPoint);
            CSize imageSize = inCharEntity.GetImageSize(0);
            CPoint drawOffset = inCharEntity.GetDrawOffset(0);
            renderElement.SetFrame(CGeometry.CRectMake(position.x - drawOffset.x, position.y - drawOffset.y, imageSize.width, imageSize.height), false);
            // Z order is the sum of the tile coordinates truncated to an int, so tile (105, 139)
            // gives 244.
            renderElement.SetZOrder((int)(inSpawnPoint.x + inSpawnPoint.y));
            renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            renderElement.SetScaleValue(new CPoint(SCDefaults.kTileMapTileScale, SCDefaults.kTileMapTileScale));
            objectsLayer.AddChild(renderElement, false);

            var charObj = new SCCharacterObject(inCharEntity.GetEntityType(), inCharEntity.GetEntityID(), renderElement);

            if (charObj != null)
            {
                // Registration comes before GetObjectID is read for the customer state below.
                SCGameObjectManager.Instance.RegisterGameObject(charObj, inObjectId);

                CRenderElement footprintElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                // The footprint origin is the draw offset minus half the footprint size, and its
                // frame uses half the footprint height. A 64 by 32 footprint with draw offset (40,
                // 60) gets origin (8, 44) and a 64 by 16 frame; it is tagged 11201, sent behind
                // the body, coloured red and hidden.
                CSize footprintSize = tileMapInfo.GetSizeForTileSize(inCharEntity.GetDimension());
                CPoint footprintOffset = inCharEntity.GetDrawOffset(0);
                footprintOffset.x = drawOffset.x - footprintSize.width / 2f;
                footprintOffset.y = drawOffset.y - footprintSize.height / 2f;
                footprintElement.SetFrame(CGeometry.CRectMake(footprintOffset.x, footprintOffset.y, footprintSize.width, footprintSize.height / 2f), false);
                footprintElement.SetTag(11201);
                renderElement.AddChild(footprintElement, false);
                footprintElement.SendToBack();
                footprintElement.SetColor(SCDefaults.SC_RED_COLOR);
                footprintElement.SetIsVisible(false);
                // The footprint is released once it is a child of the body element, the same
                // pattern used for the bounds element, the state objects and the body element
                // itself.
                footprintElement.Release();

                // The bounds child is a CRenderElement on a new GameObject rather than a clone. It
                // covers the full image size from the parent's origin and is tagged 11202.
                CRenderElement boundsElement = new GameObject().AddComponent<CRenderElement>();
                boundsElement.SetFrame(CGeometry.CRectMake(0f, 0f, imageSize.width, imageSize.height), false);
                boundsElement.SetTag(11202);
                renderElement.SortingLayer = "Objects";
                renderElement.AddChild(boundsElement, false);
                boundsElement.Release();

                charObj.SetOutfitSetID(inOutfitIndex);
                charObj.SetTilePosition(inSpawnPoint);
                charObj.InitializeCharacterWithExpression("walk");

                // The state is built from the object's ID, and the state machine is attached to
                // the object before both local references are released.
                SCStateMachine stateMachine = new SCStateMachine();
                SCState customerState = new SCCustomerState(charObj.GetObjectID());
                stateMachine.SetCurrentState(customerState);
                charObj.SetStateMachine(stateMachine);
                customerState.Release();
                stateMachine.Release();
            }

            renderElement.Release();
            return charObj;
        }

        /// <summary>
        /// Seats a new party at table inTableId, which also serves as the group ID in the
        /// move-to-chair messages; an ID of 0 does nothing. Parties of two pick each member with
        /// rerolls and the duplicate check, and larger parties follow one of several random
        /// scenarios. Each member gets a MoveToChair message whose fourth argument is its seat.
        /// </summary>
        public void SpawnNewCustomerGroup(uint inTableId, uint inMaxCustomerCount)
        {
            var group = inTableId;
            if (group != 0)
            {
                int count;
                // Party size runs from 2 to inMaxCustomerCount because Range's upper bound is
                // exclusive: a maximum of 4 adds 0, 1 or 2 to 2. A maximum of 1 also yields 2,
                // since Range(0, 0) returns 0.
                if (inMaxCustomerCount == 2)
                {
                    count = 2;
                }
                else
                {
                    count = 2 + UnityEngine.Random.Range(0, (int)inMaxCustomerCount - 1);
                }
                // Clearing the record list here limits repeat avoidance to the party being
                // spawned.
                mSpawnedIDs.Clear();

                uint currentUserLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                // These counts cover customers already in the scene and are read once before
                // spawning, so the ratios below don't see members added by this call.
                int femaleBlackCount = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeCustomer, (uint)SCCustomerSubTypes.eSCCustomerTypeFemaleBlack, false).Count;
                int maleBlackCount = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeCustomer, (uint)SCCustomerSubTypes.eSCCustomerTypeMaleBlack, false).Count;
                int femaleChineeseCount = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeCustomer, (uint)SCCustomerSubTypes.eSCCustomerTypeFemaleChinees, false).Count;
                int maleChineseCount = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeCustomer, (uint)SCCustomerSubTypes.eSCCustomerTypeMaleChinees, false).Count;
                int totalCount = SCGameObjectManager.Instance.GetGameObjectsOfEntityType(SCGameEntityTypes.eSCGameEntityTypeCustomer).Count;
                // A flag turns true when a counted subtype's share of all customers passes 0.15;
                // for example, 2 of 10 gives 0.2. With no customers yet every flag is true, which
                // steers every path except the family scenario away from those subtypes.
                bool isBlackfemaleCustomersTooMuch = totalCount > 0 ? ((float)femaleBlackCount / totalCount) > 0.15f : true;
                bool isBlackMaleCustomersTooMuch = totalCount > 0 ? ((float)maleBlackCount / totalCount) > 0.15f : true;
                bool isChineseFemalesTooMuch = totalCount > 0 ? ((float)maleChineseCount / totalCount) > 0.15f : true;
                bool isChineseMalesTooMuch = totalCount > 0 ? ((float)femaleChineeseCount / totalCount) > 0.15f : true;
                string currentLocale = SCUtilities.GetSelectedLanguage();//limit spawn of chinese customers before level 20 outside chinese locales
                if (currentLocale != "zh-Hans" && currentLocale != "zh-Hant" && currentUserLevel < 20)
                {
                    isChineseFemalesTooMuch = true;
                    isChineseMalesTooMuch = true;
                } 

                
                // In a party of two, each member's subtype is rolled from six values and folded to
                // its white counterpart below level 5 or when its flag is set. It is then spawned
                // with the duplicate check, and a null result rerolls the subtype.
                if (count <= 2)
                {
                    var currentTutorial = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                    for (int i = 0; i < count; i++)
                    {
                        SCCharacterObject singleCharObj = null;
                        // The loop ends once SpawnNewCustomer returns an object; the attempt count
                        // there lets a held-back repeat through on the third try.
                        do
                        {
                            int type = UnityEngine.Random.Range(0, 6);
                            SCCustomerSubTypes subType = SCCustomerSubTypes.eSCCustomerTypeFemaleWhite;
                            if (type == 0)
                            {
                                subType = SCCustomerSubTypes.eSCCustomerTypeFemaleWhite;
                            }
                            else if (type == 1)
                            {
                                subType = SCCustomerSubTypes.eSCCustomerTypeMaleWhite;
                            }
                            else if (type == 2)
                            {
                                subType = SCCustomerSubTypes.eSCCustomerTypeFemaleBlack;
                            }
                            else if (type == 3)
                            {
                                subType = SCCustomerSubTypes.eSCCustomerTypeMaleBlack;
                            }
                            else if (type == 4)
                            {
                                subType = SCCustomerSubTypes.eSCCustomerTypeFemaleChinees;
                            }
                            else if (type == 5)
                            {
                                subType = SCCustomerSubTypes.eSCCustomerTypeMaleChinees;
                            }

                            if (currentUserLevel < 5)
                            {
                                if (subType == SCCustomerSubTypes.eSCCustomerTypeMaleBlack)
                                {
                                    subType = SCCustomerSubTypes.eSCCustomerTypeMaleWhite;
                                }
                                else if (subType == SCCustomerSubTypes.eSCCustomerTypeFemaleBlack)
                                {
                                    subType = SCCustomerSubTypes.eSCCustomerTypeFemaleWhite;
                                }
                                else if (subType == SCCustomerSubTypes.eSCCustomerTypeMaleChinees)
                                {
                                    subType = SCCustomerSubTypes.eSCCustomerTypeMaleWhite;
                                }
                                else if (subType == SCCustomerSubTypes.eSCCustomerTypeFemaleChinees)
                                {
                                    subType = SCCustomerSubTypes.eSCCustomerTypeFemaleWhite;
                                }
                            }

                            // Both limit checks run after the level fold, so a white subtype from
                            // either step passes through unchanged.
                            if (subType == SCCustomerSubTypes.eSCCustomerTypeMaleBlack && isBlackMaleCustomersTooMuch)
                            {
                                subType = SCCustomerSubTypes.eSCCustomerTypeMaleWhite;
                            }
                            else if (subType == SCCustomerSubTypes.eSCCustomerTypeFemaleBlack && isBlackfemaleCustomersTooMuch)
                            {
                                subType = SCCustomerSubTypes.eSCCustomerTypeFemaleWhite;
                            }

                            if (subType == SCCustomerSubTypes.eSCCustomerTypeMaleChinees && isChineseMalesTooMuch)
                            {
                                subType = SCCustomerSubTypes.eSCCustomerTypeMaleWhite;
                            }
                            else if (subType == SCCustomerSubTypes.eSCCustomerTypeFemaleChinees && isChineseFemalesTooMuch)
                            {
                                subType = SCCustomerSubTypes.eSCCustomerTypeFemaleWhite;
                            }
                            singleCharObj = SpawnNewCustomer(inTableId, subType, true);
                        } while (singleCharObj == null);

                        // Tutorial 11 moves the two customers to fixed tiles and passes 0.0 for
                        // both, where other cases pass the member index i.
                        if (currentTutorial == 11)
                        {
                            if (i == 0)
                            {
                                SCGameObjectManager.Instance.RepositionGameObject(singleCharObj, new CPoint(105f, 139f));//hardcoded for tutorial
                            }
                            else
                            {
                                SCGameObjectManager.Instance.RepositionGameObject(singleCharObj, new CPoint(105f, 134f));//hardcoded for tutorial
                            }

                            SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToChair, group, singleCharObj.GetObjectID(), 0.0, null);
                        }
                        else
                        {
                            SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToChair, group, singleCharObj.GetObjectID(), 1 * i, null);
                        }

                        // Releasing after the dispatch drops this method's reference; the message
                        // already carries the object ID.
                        singleCharObj.Release();
                        singleCharObj = null;
                    }
                }
                else
                {

                    // Range(0, 7) draws 0 through 6, cast straight to SCGroupScenaios; the
                    // branches below compare against its values.
                    SCGroupScenaios randomStyle = (SCGroupScenaios)Random.Range(0, 7);
                    // The family scenario ignores count and the share flags. It spawns two white
                    // adults and one or two children of the FemaleBlack or FemaleChinees subtype,
                    // without the duplicate check.
                    if (randomStyle == 0 || randomStyle == SCGroupScenaios.eBlackFamilyScenario)
                    {
                        uint femaleChildCount = (uint)UnityEngine.Random.Range(0, 2) + 1;

                        SCCharacterObject femAdult = SpawnNewCustomer(inTableId, SCCustomerSubTypes.eSCCustomerTypeFemaleWhite);//will only be white female
                        SCCharacterObject maleAdult = SpawnNewCustomer(inTableId, SCCustomerSubTypes.eSCCustomerTypeMaleWhite);//will only be white male
                        // With one child, the child takes seat 0 and the two adults take seats 1
                        // and 2 in random order: a roll of 0 puts the male adult on 1 and the
                        // female adult on 2.
                        if (femaleChildCount == 1)
                        {
                            SCCharacterObject femChild = SpawnNewCustomer(inTableId, (UnityEngine.Random.Range(0, 2) == 0) ? SCCustomerSubTypes.eSCCustomerTypeFemaleBlack : SCCustomerSubTypes.eSCCustomerTypeFemaleChinees);
                            int femaleChildIndex = 2, femaleAdlIndex = 1;
                            if (UnityEngine.Random.Range(0, 2) == 0)
                            {
                                femaleChildIndex = 1;
                                femaleAdlIndex = 2;
                            }
                            SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToChair, group, femChild.GetObjectID(), 0.0, null);
                            SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToChair, group, femAdult.GetObjectID(), femaleAdlIndex, null);
                            SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToChair, group, maleAdult.GetObjectID(), femaleChildIndex, null);
                            femChild.Release();
                        }
                        else
                        {
                            // With two children, the female adult takes seat 0, the children seats
                            // 1 and 2, and the male adult seat 3, one past the last child.
                            SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToChair, group, femAdult.GetObjectID(), 0.0, null);
                            for (int c = 0; c < femaleChildCount; c++)
                            {
                                SCCharacterObject femaleChild1 = SpawnNewCustomer(inTableId, (UnityEngine.Random.Range(0, 2) == 0) ? SCCustomerSubTypes.eSCCustomerTypeFemaleBlack : SCCustomerSubTypes.eSCCustomerTypeFemaleChinees);//chines or black female child
                                SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToChair, group, femaleChild1.GetObjectID(), 1 * (c + 1), null);
                                femaleChild1.Release();
                            }
                            SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToChair, group, maleAdult.GetObjectID(), femaleChildCount + 1, null);
                        }

                        femAdult.Release();
                        maleAdult.Release();
                    }
                    else if (randomStyle == SCGroupScenaios.eCollegeGangScenario || randomStyle == SCGroupScenaios.eMiddleAgeScenario)
                    {
                        int fb = 0;
                        int mb = 0;
                        int fc = 0;
                        int mc = 0;

                        SCCharacterObject charObj = null;
                        for (int i = 0; i < count; i++)
                        {
                            SCCustomerSubTypes subType;
                            int tempRand = UnityEngine.Random.Range(0, 6);
                            // The per-party counters rise on every roll of their subtype, whether
                            // or not the roll is accepted.
                            switch (tempRand)
                            {
                                case 0:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeFemaleBlack;
                                    fb++;
                                    break;
                                case 1:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeFemaleWhite;
                                    break;
                                case 2:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeMaleWhite;
                                    break;
                                case 3:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeMaleBlack;
                                    mb++;
                                    break;
                                case 4:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeFemaleChinees;
                                    fc++;
                                    break;
                                case 5:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeMaleChinees;
                                    mc++;
                                    break;
                                default:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeNone;
                                    break;
                            }
                            // A roll is rejected when its flag is set or its counter passes 1, so
                            // without the flag each of these subtypes is seated at most once per
                            // party: a second MaleBlack roll makes mb 2 and is rerolled. White
                            // rolls are never rejected.
                            if ((subType == SCCustomerSubTypes.eSCCustomerTypeMaleBlack && (isBlackMaleCustomersTooMuch || (mb > 1 && !isBlackMaleCustomersTooMuch)))
                                || (subType == SCCustomerSubTypes.eSCCustomerTypeFemaleBlack && (isBlackfemaleCustomersTooMuch || (fb > 1 && !isBlackfemaleCustomersTooMuch)))
                                || (subType == SCCustomerSubTypes.eSCCustomerTypeFemaleChinees && (isChineseFemalesTooMuch || (fc > 1 && !isChineseFemalesTooMuch)))
                                || (subType == SCCustomerSubTypes.eSCCustomerTypeMaleChinees && (isChineseMalesTooMuch || (mc > 1 && !isChineseMalesTooMuch))))
                            {
                                i--;
                            }
                            else
                            {
                                charObj = SpawnNewCustomer(inTableId, subType);
                                SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToChair, group, charObj.GetObjectID(), 1 * i, null);
                                charObj.Release();
                            }
                        }
                    }
                    else if (randomStyle == SCGroupScenaios.eOnlyCouplesScenario)
                    {
                        int maleBlackCounter = 0;
                        int maleChinesecounter = 0;
                        SCCustomerSubTypes subType = SCCustomerSubTypes.eSCCustomerTypeMaleWhite;
                        int coupleCount = UnityEngine.Random.Range(0, 2) + 1;
                        for (int j = 0; j < coupleCount; j++)
                        {
                            SCCharacterObject charObj = null;

                            int tempRand = UnityEngine.Random.Range(0, 3);
                            switch (tempRand)
                            {
                                case 0:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeMaleBlack;
                                    maleBlackCounter++;
                                    break;

                                case 1:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeMaleWhite;
                                    break;

                                case 2:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeMaleChinees;
                                    maleChinesecounter++;
                                    break;
                            }
                            // An over-limit male, by flag or by a second roll of the same subtype
                            // in this party, is switched to MaleWhite rather than rerolled.
                            if ((subType == SCCustomerSubTypes.eSCCustomerTypeMaleBlack && (isBlackMaleCustomersTooMuch || (maleBlackCounter > 1 && !isBlackMaleCustomersTooMuch)))
                                || (subType == SCCustomerSubTypes.eSCCustomerTypeMaleChinees && (isChineseMalesTooMuch || (maleChinesecounter > 1 && !isChineseMalesTooMuch))))
                            {
                                subType = SCCustomerSubTypes.eSCCustomerTypeMaleWhite;
                            }

                            charObj = SpawnNewCustomer(inTableId, subType);
                            SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToChair, group, charObj.GetObjectID(), 0 + 2 * j, null);
                            charObj.Release();

                            tempRand = UnityEngine.Random.Range(0, 2);
                            if (tempRand == 0)
                            {
                                subType = SCCustomerSubTypes.eSCCustomerTypeFemaleWhite;
                            }
                            else
                            {
                                subType = SCCustomerSubTypes.eSCCustomerTypeFemaleBlack;
                            }

                            // femaleBlackCount is the scene-wide count read at the start and is
                            // raised here on each FemaleBlack roll. With one FemaleBlack customer
                            // among 10 already present (share 0.1, flag false), a roll makes it 2
                            // and the pick becomes FemaleWhite.
                            if (subType == SCCustomerSubTypes.eSCCustomerTypeFemaleBlack)
                            {
                                ++femaleBlackCount;
                                if (isBlackfemaleCustomersTooMuch || (femaleBlackCount > 1 && !isBlackfemaleCustomersTooMuch))
                                {
                                    subType = SCCustomerSubTypes.eSCCustomerTypeFemaleWhite;
                                }
                            }

                            charObj = SpawnNewCustomer(inTableId, subType);
                            SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToChair, group, charObj.GetObjectID(), 1 + 2 * j, null);
                            charObj.Release();
                        }
                    }
                    else if (randomStyle == SCGroupScenaios.eLadiesOnlyScenario)
                    {
                        int femaleBlackCounter = 0;
                        int femaleChineseCounter = 0;

                        int normalBlackCustomers = Mathf.FloorToInt(count / 3f);

                        for (int i = 0; i < count; i++)
                        {
                            SCCustomerSubTypes subType = SCCustomerSubTypes.eSCCustomerTypeFemaleWhite;
                            int chance = UnityEngine.Random.Range(0, 3);
                            switch (chance)
                            {
                                case 0:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeFemaleWhite;
                                    break;

                                case 1:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeFemaleBlack;
                                    ++femaleBlackCounter;
                                    break;

                                case 2:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeFemaleChinees;
                                    ++femaleChineseCounter;
                                    break;
                            }

                            if ((subType == SCCustomerSubTypes.eSCCustomerTypeFemaleBlack && (isBlackfemaleCustomersTooMuch || (femaleBlackCounter > normalBlackCustomers && !isBlackfemaleCustomersTooMuch)))
                               || (subType == SCCustomerSubTypes.eSCCustomerTypeFemaleChinees && (isChineseFemalesTooMuch || (femaleChineseCounter > normalBlackCustomers && !isChineseFemalesTooMuch))))
                            {
                                i--;
                            }
                            else
                            {
                                SCCharacterObject charObj = SpawnNewCustomer(inTableId, subType);
                                SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToChair, group, charObj.GetObjectID(), 1 * i, null);
                                charObj.Release();
                            }
                        }
                    }
                    else if (randomStyle == SCGroupScenaios.eMenOnlyScenario)
                    {
                        int maleBlackCounter = 0;
                        int maleChineseCounter = 0;

                        int normalBlackCustomers = Mathf.FloorToInt(count / 3f);

                        for (int i = 0; i < count; i++)
                        {
                            SCCustomerSubTypes subType = SCCustomerSubTypes.eSCCustomerTypeMaleWhite;

                            int chance = UnityEngine.Random.Range(0, 3);
                            switch (chance)
                            {
                                case 0:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeMaleWhite;
                                    break;

                                case 1:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeMaleBlack;
                                    ++maleBlackCounter;
                                    break;

                                case 2:
                                    subType = SCCustomerSubTypes.eSCCustomerTypeMaleChinees;
                                    ++maleChineseCounter;
                                    break;
                            }

                            if ((subType == SCCustomerSubTypes.eSCCustomerTypeMaleBlack && (isBlackMaleCustomersTooMuch || (maleBlackCounter > normalBlackCustomers && !isBlackMaleCustomersTooMuch)))
                                || (subType == SCCustomerSubTypes.eSCCustomerTypeMaleChinees && (isChineseMalesTooMuch || (maleChineseCounter > normalBlackCustomers && !isChineseMalesTooMuch))))
                            {
                                i--;
                            }
                            else
                            {
                                SCCharacterObject charObj = SpawnNewCustomer(inTableId, subType);
                                SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveToChair, group, charObj.GetObjectID(), 1 * i, null);
                                charObj.Release();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Spawns one customer for a wine counter, rolling all six subtypes evenly with no level or
        /// share limits. It sends the customer to the counter with inPosIndex both as the numeric
        /// argument and under the key idx in the message data.
        /// </summary>
        public void SpawnNewCustomerForWineCounter(uint inCounterId, int inPosIndex)
        {
            int type = UnityEngine.Random.Range(0, 6);
            SCCustomerSubTypes subType = SCCustomerSubTypes.eSCCustomerTypeFemaleWhite;
            switch (type)
            {
                case 0:
                    subType = SCCustomerSubTypes.eSCCustomerTypeFemaleWhite;
                    break;

                case 1:
                    subType = SCCustomerSubTypes.eSCCustomerTypeFemaleBlack;
                    break;

                case 2:
                    subType = SCCustomerSubTypes.eSCCustomerTypeFemaleChinees;
                    break;

                case 3:
                    subType = SCCustomerSubTypes.eSCCustomerTypeMaleWhite;
                    break;

                case 4:
                    subType = SCCustomerSubTypes.eSCCustomerTypeMaleBlack;
                    break;

                case 5:
                    subType = SCCustomerSubTypes.eSCCustomerTypeMaleChinees;
                    break;
            }

            // Without the duplicate check this always spawns. The spawn is still added to
            // mSpawnedIDs, which only the next party clears.
            SCCharacterObject charObj = SpawnNewCustomer(inCounterId, subType);

            Dictionary<string, object> dataDictionary = new Dictionary<string, object>();
            dataDictionary.Add("idx", inPosIndex);

            SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageMoveCustomerToCounter, inCounterId, charObj.GetObjectID(), 1 * inPosIndex, dataDictionary);
            charObj.Release();
        }
    }
}
