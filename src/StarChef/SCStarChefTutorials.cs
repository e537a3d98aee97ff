/*
 * Runs the tutorial-specific scene behaviour. It caches the IDs of key on-screen objects, switches
 * individual objects on, adds or removes animated pointer arrows, restores the active state of
 * on-screen objects, and pans and zooms the camera onto an object. Every public method resolves
 * objects by ID through SCGameObjectManager.Instance and picks its behaviour from the entity type,
 * subtype or entity ID reported by SCGameEntity. Arrows are render-element children tagged
 * SC_OBJECT_ITEM_ARROW_TAG. HighlightObject creates them, and either HighlightObject with a false
 * state or RestoreActiveState(false) detaches them. The cached IDs change only when
 * InitializeGameObjectIds runs, so they describe the scene as it was at the last scan.
 */
using UnityEngine;
using System.Collections.Generic;

namespace StarChef
{
    public partial class SCStarChefTutorials
    {
        /// <summary>
        /// The render nodes with this tag represent associated arrows
        /// </summary>
        public const int SC_OBJECT_ITEM_ARROW_TAG = 11206;
        
        /// <summary>
        /// A tag value separate from SC_OBJECT_ITEM_ARROW_TAG. Every arrow lookup in this class
        /// searches only for the arrow tag, so elements carrying this tag are never found or
        /// removed by those lookups.
        /// </summary>
        public const int SC_UI_ELEMENT_HIGHLIGHT_TAG = 11207;
        
        /// <summary>
        /// Cached object IDs written by InitializeGameObjectIds. A value of 0 means no matching
        /// object was on screen at the last scan, so callers should treat 0 as "not present".
        /// </summary>
        private uint mWaiterID;
        private uint mGardnerID;
        private uint mTableID;
        private uint mSoupStationID;
        private uint mOrderWheelID;
        /// <summary>
        /// Despite its name, this field holds an object ID, taken from the Special entity with
        /// subtype 4.
        /// </summary>
        private uint mSingerStage;
        
        /// <summary>
        /// Set to 0 by the constructor and cleared again each time RestoreActiveState finishes.
        /// </summary>
        private int mIdleTapCount;
        
        static int tutNum54Counter;
        static int tutNum55Counter;
        
        // Explicit no-arg constructor.
        public SCStarChefTutorials()
        {
            // These fields are zeroed here and again at the start of InitializeGameObjectIds, so
            // each one ends at 0 when the scan finds no match for it.
            mTableID = 0;
            mGardnerID = 0;
            mSingerStage = 0;
            mWaiterID = 0;
            mSoupStationID = 0;
            mOrderWheelID = 0;
            
            mIdleTapCount = 0;
            
            // The scan runs during construction. SCGameObjectManager.Instance must therefore
            // already list the on-screen objects when this class is created. Call the method again
            // whenever the set of purchased objects on screen changes.
            InitializeGameObjectIds();
        }
        
        /// <summary>
        /// Searches for tutorials-specific scene objects, in the scene, and initializes the IDs.
        /// </summary>
        public void InitializeGameObjectIds()
        {
            // Reset these numbers
            this.mTableID       = 0;
            this.mGardnerID     = 0;
            this.mSingerStage   = 0;
            this.mWaiterID      = 0;
            this.mSoupStationID = 0;
            this.mOrderWheelID  = 0;
            
            // Only purchased objects currently on screen are scanned. An empty list leaves every
            // cached ID at 0.
            List<uint> objIDs = SCGameObjectManager.Instance.GetListOfPurchasedObjectsOnScreen();
            
            // No loop exits early. If several objects match the same rule, each later match
            // overwrites the earlier one, so the last match in list order is the one kept.
            for (int i=0; i<objIDs.Count; ++i)
            {
                SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(objIDs[i]);
                SCGameEntity entity = gameObject.GetGameEntityRef();
                
                // Decorative subtype 1 is the only decorative case recorded, and it is stored as
                // the table ID.
                if((entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative) && (entity.GetEntitySubType() == 1))
                {
                    this.mTableID = objIDs[i];
                }
                else if (entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeActor)
                {
                    // Only actor subtypes 5 and 6 are recorded, into mWaiterID and mGardnerID. Any
                    // other actor subtype leaves both fields unchanged.
                    if (entity.GetEntitySubType() == 5)
                    {
                        this.mWaiterID = objIDs[i];
                    }
                    else if (entity.GetEntitySubType() == 6)
                    {
                        this.mGardnerID = objIDs[i];
                    }
                }
                else if (entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance)
                {
                    // Appliance subtype 1 is matched by its raw number, while the order wheel is
                    // matched through the SCApplianceSubTypes enum value cast to uint.
                    if (entity.GetEntitySubType() == 1)
                    {   // Soup station
                        this.mSoupStationID = objIDs[i];
                    }
                    else if (entity.GetEntitySubType() == (uint)SCApplianceSubTypes.eSCApplianceOrderWheel)
                    {   // Order wheel
                        this.mOrderWheelID = objIDs[i];
                    }
                }
                else if((entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeSpecial) && (entity.GetEntitySubType() == 4))
                {
                    // A Special entity counts only with subtype 4. Every other type and subtype
                    // combination is skipped.
                    this.mSingerStage = objIDs[i];
                }
            }
        }
        
        /// <summary>
        /// Calls the render elements IsActive centric controller and sets its state to true
        /// </summary>
        /// <param name="inObjectID">In object identifier.</param>
        public void ActivateObject(uint inObjectID)
        {
            // An ID that resolves to null makes the method return without doing anything.
            // Otherwise the CControlElement on the object's render GameObject is switched on.
            SCGameObject building = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID);
            if(null != building)
            {
                SCGameEntity entity = building.GetGameEntityRef();
                
                // Every listed non-terrain type is activated unconditionally. Terrain is activated
                // only for the three entity IDs checked below. Any other type, or any other
                // terrain ID, falls through and stays as it was.
                switch (entity.GetEntityType ())
                {
                    case SCGameEntityTypes.eSCGameEntityTypeAppliance:
                    case SCGameEntityTypes.eSCGameEntityTypeStorage:
                    case SCGameEntityTypes.eSCGameEntityTypeDecorative:
                    case SCGameEntityTypes.eSCGameEntityTypeFarmItems:
                    case SCGameEntityTypes.eSCGameEntityTypeActor:
                    case SCGameEntityTypes.eSCGameEntityTypeStore:
                    case SCGameEntityTypes.eSCGameEntityTypeSpecial:
                    {
                        Neuron.CControlElement buildingControl = building.GetRenderElementRef().gameObject.GetComponent<Neuron.CControlElement>();
                        buildingControl.SetIsActive(true);
                        break;
                    }
                    case SCGameEntityTypes.eSCGameEntityTypeTerrain:
                    {
                        if(entity.GetEntityID() == 10095)
                        {
                            Neuron.CControlElement lemonade_stand = building.GetRenderElementRef().gameObject.GetComponent<Neuron.CControlElement>();
                            lemonade_stand.SetIsActive(true);
                        }
                        else if(entity.GetEntityID() == 10162)
                        {
                            Neuron.CControlElement lemonade_stand = building.GetRenderElementRef().gameObject.GetComponent<Neuron.CControlElement>();
                            lemonade_stand.SetIsActive(true);
                        }
                        else if(entity.GetEntityID() == 10180)
                        {
                            Neuron.CControlElement statue = building.GetRenderElementRef().gameObject.GetComponent<Neuron.CControlElement>();
                            statue.SetIsActive(true);
                        }
                        break;
                    }
                    default:
                        break;
                }
            }
        }
        
        /// <summary>
        /// Highlights the object.
        /// </summary>
        /// <param name="inObjectID">In object identifier.</param>
        /// <param name="inState">If set to <c>true</c> in state.</param>
        public void HighlightObject(uint inObjectID, bool inState = true)
        {
            // IDs that resolve to null are ignored. With inState true, an arrow is shown above the
            // object and is built on first use. With inState false, the arrow is detached from its
            // parent.
            SCGameObject building = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID);
            if(null != building)
            {
                // The user-interface scene is fetched up front because its renderScene is needed
                // to load the arrow animation.
                SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                
                SCGameEntity entity = building.GetGameEntityRef();
                Neuron.CRenderElement renderElement = building.GetRenderElementRef();
                
                // The child tagged 11202 serves as the anchor when it exists; otherwise the root
                // render element does. Its frame supplies the width used to place the arrow, and
                // it is the parent for most arrows.
                Neuron.CRenderElement touchBase = renderElement.ChildWithTag(11202);
                if(null == touchBase)
                {
                    touchBase = renderElement;
                }
                Neuron.CRect targetFrame = touchBase.GetFrame();
                // The touch rectangle is marked as offsettable before any arrow is added. The
                // false branch makes the same call again before removing the arrow.
                touchBase.SetTouchRectCanBeOffset();
                
                // The existing arrow is looked up first so that repeated calls reuse it instead of
                // stacking duplicates.
                Neuron.CRenderElement objectArrow = touchBase.ChildWithTag(SC_OBJECT_ITEM_ARROW_TAG);
                if(entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeActor
                   || entity.GetEntityID() == 10095)
                {
                    // Actors, and entity ID 10095, keep their arrow on the root render element,
                    // matching where it is attached when created below.
                    objectArrow = renderElement.ChildWithTag(SC_OBJECT_ITEM_ARROW_TAG);
                }
                
                if(inState)
                {
                    switch (entity.GetEntityType ())
                    {
                        case SCGameEntityTypes.eSCGameEntityTypeAppliance:
                        case SCGameEntityTypes.eSCGameEntityTypeStorage:
                        case SCGameEntityTypes.eSCGameEntityTypeDecorative:
                        case SCGameEntityTypes.eSCGameEntityTypeFarmItems:
                        case SCGameEntityTypes.eSCGameEntityTypeActor:
                        case SCGameEntityTypes.eSCGameEntityTypeTerrain:
                        case SCGameEntityTypes.eSCGameEntityTypeSpecial:
                        // An arrow is built only when none is found. Stores have their own branch
                        // below, and any type not listed is given no arrow at all.
                        if(null == objectArrow)
                        {
                            // The outer element acts as a positioned container, and a second
                            // cloned element inside it carries the animation and its rotation.
                            objectArrow = Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                            if(entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeActor)
                            {
                                renderElement.AddChild(objectArrow, false);
                            }
                            else if(entity.GetEntityID() == 10095)
                            {
                                renderElement.AddChild(objectArrow, false);
                            }
                            else
                            {
                                touchBase.AddChild(objectArrow, false);
                            }
                            
                            // Tagging the container lets the lookups above, the false branch and
                            // RestoreActiveState find it later.
                            objectArrow.SetTag(SC_OBJECT_ITEM_ARROW_TAG);
                            
                            // By default the arrow is centred horizontally and sits two
                            // arrow-heights above the anchor. For example, with an anchor 200 wide
                            // the frame starts at x 100 and y -112, and is 90 by 56.
                            Neuron.CSize arrowSize = Neuron.CGeometry.CSizeMake(90.0f, 56.0f);
                            Neuron.CRect arrowFrame = Neuron.CGeometry.CRectMake((targetFrame.size.width / 2.0f), -arrowSize.height * 2.0f, arrowSize.width, arrowSize.height);
                            // The terrain case applies only while the tutorial manager reports
                            // step 143.
                            if(entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeTerrain
                               && SCTutorialManager.Instance().mCurrentTutorialStep == 143)
                            {
                                // For terrain at step 143 the arrow is raised further. For
                                // example, with an anchor 400 wide, x is (400 - 270) / 2 = 65 and
                                // y is -3 * 90 = -270.
                                arrowFrame = Neuron.CGeometry.CRectMake((targetFrame.size.width - (3.0f * arrowSize.width)) / 2.0f, -3.0f * arrowSize.width, arrowSize.width, arrowSize.height);
                            }
                            else if(entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems
                                    && SCTutorialManager.Instance().mCurrentTutorialStep == 49)
                            {
                                // For farm items at step 49, x is a quarter of the spare width and
                                // y is three arrow-heights up. For example, with an anchor 250
                                // wide, x is (250 - 90) / 4 = 40 and y is -168.
                                arrowFrame = Neuron.CGeometry.CRectMake((targetFrame.size.width - arrowSize.width) / 4.0f, -arrowSize.height * 3.0f, arrowSize.width, arrowSize.height);
                            }
                            //Offset arrow
                            Neuron.CPoint arrowOffset = SCTutorialManager.Instance().GetDetailsOfTutorial(SCTutorialManager.Instance().GetCurrentTutorialNumber()).mArrowOffset;
                            // The current tutorial's mArrowOffset is added after the special cases
                            // have been chosen, so it shifts whichever frame was selected rather
                            // than replacing it.
                            arrowFrame.origin.x += arrowOffset.x;
                            arrowFrame.origin.y += arrowOffset.y;
                            
                            Neuron.CRenderElement arrowChild = Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                            objectArrow.AddChild(arrowChild, false);
                            // The animation is loaded onto the inner child with AlwaysPlay set, so
                            // the arrow keeps animating. The anchor at half the arrow size (45,
                            // 28) makes the -90 degree rotation turn the arrow about its centre.
                            Neuron.CAnimatorHelper arrowAnimator = SCSchemaManager.Instance.LoadAnimationForElement(arrowChild, userInterfaceScene.renderScene, "ui/tutorial_arrow_anim", string.Empty, "assets/images/ui_graphics/common", true);
                            arrowAnimator.AlwaysPlay = true;
                            arrowChild.SetAnchorPoint(Neuron.CGeometry.CPointMake(arrowSize.width / 2.0f, arrowSize.height / 2.0f));
                            arrowChild.SetFrame(arrowChild.GetOriginalFrame(), false);
                            arrowChild.SetRotationAngle(-90.0f);
                            // Each element is released only after it has been attached to its
                            // parent and fully set up. Keep this order when adding steps.
                            arrowChild.Release();
                            
                            objectArrow.SetFrame(arrowFrame, false);
                            objectArrow.SetColor(SCDefaults.SC_CLEAR_COLOR);
                            objectArrow.Release();
                        }
                        else
                        {
                            // An existing arrow is only made visible again. It is not moved, so a
                            // changed tutorial offset takes effect only after the arrow has been
                            // removed and rebuilt.
                            objectArrow.SetIsVisible(true);
                        }
                        break;
                        // Stores build their arrow from plain new GameObjects instead of cloned
                        // elements, and always attach it to the anchor, never to the root.
                        case SCGameEntityTypes.eSCGameEntityTypeStore:
                        if(null == objectArrow)
                        {
                            objectArrow = new GameObject().AddComponent<Neuron.CRenderElement>();
                            touchBase.AddChild(objectArrow, false);
                            objectArrow.SetTag(SC_OBJECT_ITEM_ARROW_TAG);
                            
                            // The store frame is a 2 by 2 box centred on the anchor and placed
                            // just above it. For example, with an anchor 100 wide, x is (100 - 2)
                            // / 2 = 49 and y is -2, before the tutorial offset is added.
                            Neuron.CSize arrowSize = Neuron.CGeometry.CSizeMake(2.0f, 2.0f);
                            Neuron.CRect arrowFrame = Neuron.CGeometry.CRectMake((targetFrame.size.width - arrowSize.width) / 2.0f, -arrowSize.height, arrowSize.width, arrowSize.height);
                            //Offset arrow
                            Neuron.CPoint arrowOffset = SCTutorialManager.Instance().GetDetailsOfTutorial(SCTutorialManager.Instance().GetCurrentTutorialNumber()).mArrowOffset;
                            arrowFrame.origin.x += arrowOffset.x;
                            arrowFrame.origin.y += arrowOffset.y;
                            
                            Neuron.CRenderElement arrowChild = new GameObject().AddComponent<Neuron.CRenderElement>();
                            objectArrow.AddChild(arrowChild, false);
                            Neuron.CAnimatorHelper arrowAnimator = SCSchemaManager.Instance.LoadAnimationForElement(arrowChild, userInterfaceScene.renderScene, "ui/tutorial_arrow_anim", string.Empty, "assets/images/ui_graphics/common", true);
                            arrowAnimator.AlwaysPlay = true;
                            arrowChild.SetAnchorPoint(Neuron.CGeometry.CPointMake(arrowSize.width / 2.0f, arrowSize.height / 2.0f));
                            arrowChild.SetFrame(arrowChild.GetOriginalFrame(), false);
                            // Subtype 1 points the arrow at 150 degrees, and subtype 3 at -90
                            // degrees. Both raise the Z order to 70. Any other subtype gets -90
                            // degrees and keeps its default Z order.
                            switch (entity.GetEntitySubType())
                            {
                                case 1:
                                {
                                    arrowChild.SetRotationAngle(150.0f);
                                    arrowChild.SetZOrder(70.0f);
                                    break;
                                }
                                case 3:
                                {
                                    arrowChild.SetRotationAngle(-90.0f);
                                    arrowChild.SetZOrder(70.0f);
                                    break;
                                }
                                default:
                                {
                                    arrowChild.SetRotationAngle(-90.0f);
                                    break;
                                }
                            }
                            arrowChild.Release();
                            
                            objectArrow.SetFrame(arrowFrame, false);
                            objectArrow.SetColor(SCDefaults.SC_CLEAR_COLOR);
                            objectArrow.Release();
                        }
                        else
                        {
                            objectArrow.SetIsVisible(true);
                        }
                        break;
                        default:
                        	break;
                    }
                }
                else
                {
                    // Removal path. The touch rectangle is reset in the same way as in the show
                    // path.
                    touchBase.SetTouchRectCanBeOffset();
                    
                    if(null == objectArrow)
                    {
                        // This looks again on the root element when the first lookup found nothing
                        // there, because actor arrows and entity 10095's arrow are attached to the
                        // root rather than to the anchor.
                        objectArrow = renderElement.ChildWithTag(SC_OBJECT_ITEM_ARROW_TAG);
                    }
                    
                    if(null != objectArrow)
                    {
                        // The arrow is detached, not hidden, so the next call with inState true
                        // builds a new one and picks up the current tutorial's offset.
                        objectArrow.RemoveFromParent();
                    }
                }
                
            }
        }
        
        /// <summary>
        /// Calls the render elements control centric IsActive function and sets its state
        /// This function also removes arrows as a part of reverting scene state control back to normal
        /// </summary>
        /// <param name="inState">If set to <c>true</c> in state.</param>
        public void RestoreActiveState(bool inState)
        {
            // Every purchased on-screen object of a handled type receives the same active state.
            // IDs that resolve to null are skipped.
            List<uint> objIDs = SCGameObjectManager.Instance.GetListOfPurchasedObjectsOnScreen();
            
            for (int i=0; i<objIDs.Count; ++i)
            {
                SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(objIDs[i]);
                
                if(null != gameObject)
                {
                    SCGameEntity entity = gameObject.GetGameEntityRef();
                    // All non-actor types listed here are handled, including stores and terrain,
                    // which ActivateObject treats differently.
                    switch(entity.GetEntityType())
                    {
                        case SCGameEntityTypes.eSCGameEntityTypeAppliance:
                        case SCGameEntityTypes.eSCGameEntityTypeStorage:
                        case SCGameEntityTypes.eSCGameEntityTypeDecorative:
                        case SCGameEntityTypes.eSCGameEntityTypeFarmItems:
                        case SCGameEntityTypes.eSCGameEntityTypeStore:
                        case SCGameEntityTypes.eSCGameEntityTypeTerrain:
                        case SCGameEntityTypes.eSCGameEntityTypeSpecial:
                        {
                            Neuron.CControlElement buildingControl = gameObject.GetRenderElementRef().gameObject.GetComponent<Neuron.CControlElement>();
                            buildingControl.SetIsActive(inState);
                            
                            // When deactivating, an arrow child found under the control's render
                            // element is detached. An arrow attached to the 11202 anchor child is
                            // removed here only if ChildWithTag also searches below direct
                            // children.
                            if(!inState)
                            {//Remove objects that we have added a child to that we dont have control of removing
                                if(buildingControl.renderElement.ChildWithTag(SC_OBJECT_ITEM_ARROW_TAG) != null)
                                {
                                    buildingControl.renderElement.ChildWithTag(SC_OBJECT_ITEM_ARROW_TAG).RemoveFromParent();
                                }
                            }
                            break;
                        }
                        case SCGameEntityTypes.eSCGameEntityTypeActor:
                        {
                            // Only actors with subtype 10 have their state changed. All other
                            // actors are left as they are.
                            if(entity.GetEntitySubType() == 10)
                            {
                                Neuron.CControlElement buildingControl = gameObject.GetRenderElementRef().gameObject.GetComponent<Neuron.CControlElement>();
                                buildingControl.SetIsActive(inState);
                                
                                if(!inState)
                                {//Remove objects that we have added a child to that we dont have control of removing
                                    if(buildingControl.renderElement.ChildWithTag(SC_OBJECT_ITEM_ARROW_TAG) != null)
                                    {
                                        buildingControl.renderElement.ChildWithTag(SC_OBJECT_ITEM_ARROW_TAG).RemoveFromParent();
                                    }
                                }
                            }
                            break;
                        }
                        default:
                            break;
                    }
                }
            }
            // The idle tap count restarts after every restore, whichever state was applied.
            mIdleTapCount = 0;
        }
        
        static int tutNum53Counter = 0;
        
        /// <summary>
        /// Moves the camera to view the object. Also checks tutorial conditions for specific events
        /// When the tutorial requires an example and it is not a type based message
        /// </summary>
        /// <param name="inObjectID">In object identifier.</param>
        public void FocusCameraOnObject(uint inObjectID)
        {
            // Hides open dialogs, pans the camera to a point offset from the object, runs
            // tutorial-specific character or guide animations, and then zooms. IDs that resolve to
            // null do nothing, including skipping the zoom.
            SCGameObject building = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID);
            if(null != building)
            {
                bool buildingFound = false;
                SCGameEntity entity = building.GetGameEntityRef();
				
                switch (entity.GetEntityType ())
                {
                    case SCGameEntityTypes.eSCGameEntityTypeAppliance:
                    case SCGameEntityTypes.eSCGameEntityTypeStorage:
                    case SCGameEntityTypes.eSCGameEntityTypeDecorative:
                    case SCGameEntityTypes.eSCGameEntityTypeFarmItems:
                    case SCGameEntityTypes.eSCGameEntityTypeSpecial:
                    {
                        // hide the dialog boxes before moving
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().HideActiveUIDialogs();
                        
                        // These types are treated as tiled entities, and their footprint is used
                        // to offset the camera target.
                        SCTiledGameEntity tiledEntity = (SCTiledGameEntity)entity;
                        Neuron.CSize buildingDimension = tiledEntity.GetDimension();
                        
                        // The target is the object's tile minus its footprint. For example, a tile
                        // at (20, 18) with a 2 by 3 footprint gives (18, 15).
                        Neuron.CPoint buildingTilePos = Neuron.CGeometry.CPointMake(building.GetTilePosition().x - (uint)buildingDimension.width, building.GetTilePosition().y - (uint)buildingDimension.height);
                        SCUserInterfaceManager.Instance().GetGameScene().MoveToPoint(buildingTilePos, null, true);
                        
                        if(entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance
                           && entity.GetEntitySubType() == 1)
                        {
                            // Appliance subtype 1 gets a chef greeting while the current tutorial
                            // number is below 3, and a bounce guide animation from 3 onwards.
                            if(SCTutorialManager.Instance().GetCurrentTutorialNumber() < 3)
                            {
                                SCCookingStationObject station = (SCCookingStationObject)building;
                                
                                // look for the chef
                                SCCharacterObject chef = station.GetAssociatedChef();
                                if(null != chef)
                                {
                                    // The chef is set to idle and then queued "hello" followed by
                                    // "idle0", so it returns to idle after waving.
                                    chef.SetCurrentExpression("idle0");
                                    chef.PlayNextExpression("hello");
                                    chef.PlayNextExpression("idle0");
                                    
                                    Neuron.CRenderElement chefElement = chef.GetRenderElementRef();
                                    Neuron.CRenderElement chefAnimElement = chefElement.ChildWithTag(11202, false);
                                    if(null == chefAnimElement)
                                    {
                                        chefAnimElement = chefElement;
                                    }
                                    // Only the first sub-element of the animation element is
                                    // advanced. If there are no sub-elements, nothing is skipped.
                                    if(chefAnimElement.GetSubElements().Count > 0)
                                    {
                                        List<Neuron.CAnimation> anims = chefAnimElement.GetSubElements()[0].Animations();
                                        
                                        for(int i=0; i<anims.Count; ++i)
                                        {
                                            Neuron.CSegmentedAnimation segAnim = anims[i] as Neuron.CSegmentedAnimation;
                                            if(null != segAnim)
                                            {
                                                int frameCount = (int)(segAnim.GetFrameCount());
                                                // Each segmented animation is moved three quarters
                                                // of the way through. For example, 40 frames gives a
                                                // cutoff of 30. The frames are stepped one by one,
                                                // and then the animation time is advanced by 30 /
                                                // frame rate, which is 2.0 seconds at 15 fps.
                                                int animCutoff = (int)(frameCount * (3.0f / 4.0f));
                                                
                                                for(int j=0; j<animCutoff; ++j)
                                                {
                                                    segAnim.UpdateToNextFrame();
                                                }
                                                segAnim.UpdateAnimation(((1.0f/(float)segAnim.GetFrameRate())*(float)animCutoff));
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {//this is the other station
                                Neuron.CRenderElement buildElement = building.GetRenderElementRef();
                                Neuron.CRenderElement buildAnimElement = buildElement.ChildWithTag(11202);
                                if(null != buildAnimElement)
                                {
                                    // The guide bounce is loaded only when the tagged 11202 child
                                    // exists. Without that child, the station gets no animation.
                                    SCSchemaManager.Instance.LoadGuideAnimationForElement(buildAnimElement, "guide/attribute_tutorial_bounce", false);
                                }
                            }
                        }
                        
                        buildingFound = true;
                        break;
                    }
                    case SCGameEntityTypes.eSCGameEntityTypeStore:
                    {
                        // hide the dialog boxes before moving
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().HideActiveUIDialogs();
                        
                        // Stores use a fixed offset of 10 tiles on each axis instead of their
                        // footprint.
                        Neuron.CPoint buildingTilePos = Neuron.CGeometry.CPointMake(building.GetTilePosition().x - 10.0f, building.GetTilePosition().y - 10.0f);
                        SCUserInterfaceManager.Instance().GetGameScene().MoveToPoint(buildingTilePos, null, true);

                        buildingFound = true;
                        break;
                    }
                    case SCGameEntityTypes.eSCGameEntityTypeActor:
                    {
                        // The subtype 6 wave plays only during tutorial 47, and the subtype 11
                        // wave only during tutorial 153. In every other case the camera still
                        // moves, but no expression changes.
                        if((entity.GetEntitySubType() == 6) && (SCTutorialManager.Instance().GetCurrentTutorialNumber() == 47))
                        {// GARDNER
                            SCCharacterObject sigercharacter = (SCCharacterObject)building;
                            if(null != sigercharacter)
                            {
                                sigercharacter.SetCurrentExpression("wave");
                                sigercharacter.PlayNextExpression("stand_1");
                            }
                        }
                        else if(entity.GetEntitySubType() == 11 && SCTutorialManager.Instance().GetCurrentTutorialNumber() == 153)
                        {
                            SCCharacterObject sigercharacter = (SCCharacterObject)building;
                            if(null != sigercharacter)
                            {
                                sigercharacter.SetCurrentExpression("wave");
                                sigercharacter.PlayNextExpression("idle0");
                            }
                        }
                        // hide the dialog boxes before moving
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().HideActiveUIDialogs();
                        
                        // Actors use a fixed 4-tile offset on each axis.
                        Neuron.CPoint waiterTilePos = Neuron.CGeometry.CPointMake(building.GetTilePosition().x - 4.0f, building.GetTilePosition().y - 4.0f);
                        SCUserInterfaceManager.Instance().GetGameScene().MoveToPoint(waiterTilePos, null, true);
                        buildingFound = true;
                        break;
                    }
                    case SCGameEntityTypes.eSCGameEntityTypeTerrain:
                    {
                        // hide the dialog boxes before moving
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().HideActiveUIDialogs();
                        
                        // Terrain also uses a 4-tile offset. MoveToPoint is called here and then
                        // called again below with the same point.
                        Neuron.CPoint objTilePos = Neuron.CGeometry.CPointMake(building.GetTilePosition().x - 4.0f, building.GetTilePosition().y - 4.0f);
                        SCUserInterfaceManager.Instance().GetGameScene().MoveToPoint(objTilePos, null, true);
                        
                        SCGameEntity buildingEntity = building.GetGameEntityRef();
                        // For entity 10118 the render element is hidden, and the second move
                        // passes MovedToFortuneHut as its completion selector. Every other terrain
                        // object moves with no completion selector.
                        if(buildingEntity.GetEntityID() == 10118)
                        {
                            Neuron.CRenderElement renderElement = building.GetRenderElementRef();

                            renderElement.SetIsVisible(false);
                            SCUserInterfaceManager.Instance().GetGameScene().MoveToPoint(objTilePos, new Neuron.CSelectorWithParam(MovedToFortuneHut), true);
                        }
                        else
                        {
                            SCUserInterfaceManager.Instance().GetGameScene().MoveToPoint(objTilePos, null, true);
                        }
                        
                        buildingFound = true;
                        break;
                    }
                    default:
                        break;
                }
                
                // Zoom runs for every resolved object. buildingFound is false only for types that
                // no case handled, and it is passed through unchanged with a factor of 4.
                SCUserInterfaceManager.Instance().GetGameScene().ZoomInAnimating(buildingFound, 4.0f);
            }
        }
    }
}
