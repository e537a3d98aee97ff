/*
 * Parking-lot special object that keeps one parking slot per slot info of its utility item and a
 * fixed set of work-in-progress tile positions for six slots. The slot level ties them together:
 * UnlockObject raises the level past slots with zero initial capacity, UpdateTheTerrainUI then
 * removes subtype-4 parking-lot parts in the same terrain group that stand on positions of slots
 * below that level, and IsSlotUnlocked treats a slot as open once none of those parts remain on
 * its positions. Update, which runs only after terrain group 18 is unlocked, shows or hides a
 * collection bubble about once per accumulated unit of time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
    public class SCParkingLotObject : SCSpecialObject {

		public const string PARKING_SLOT_STAGE_0_IMG = "assets/images/ui_graphics/collection_scene/parking_a.png";
		public const string PARKING_SLOT_STAGE_1_IMG = "assets/images/ui_graphics/collection_scene/parking_b.png";
		public const string PARKING_SLOT_STAGE_2_IMG = "assets/images/ui_graphics/collection_scene/parking_c.png";
		public const string PARKING_SLOT_STAGE_3_IMG = "assets/images/ui_graphics/collection_scene/parking_d.png";
		public const string PARKING_SLOT_STAGE_4_IMG = "assets/images/ui_graphics/collection_scene/parking_e.png";

		/// <summary>
		/// Tag that marks the bubble child so Update can find it again with ChildWithTag instead of
		/// creating a second one.
		/// </summary>
		public const int eParkingLotBubble = 12312;

        /// <summary>
        /// One entry per slot info, with ids 0 upward in creation order; GetParkingSlots hands out
        /// this same list.
        /// </summary>
        private List<SCParkingSlotObject> mParkingSlots;

		/// <summary>
		/// Indexed by slot: each inner list holds the tile positions whose work-in-progress parts
		/// block that slot.
		/// </summary>
		private List<List<CPoint>> mWipPositions;

        /// <summary>
        /// Time summed across Update calls; reset to 0 after each check.
        /// </summary>
        private float mDelayAccum;

        public SCParkingLotObject(SCGameEntityTypes inEntityType, uint inEntityID, CRenderElement inRenderPartRef) : base(inEntityType, inEntityID, inRenderPartRef)
        {
            Initialize();
        }

        /// <summary>
        /// Builds new lists on every call, so after ReInitialize a list obtained earlier from
        /// GetParkingSlots is no longer the live one. A null entity yields no slots; an entity of
        /// another type makes the cast throw.
        /// </summary>
        private void Initialize()
        {
            mParkingSlots = new List<SCParkingSlotObject>();

			mWipPositions = new List<List<CPoint>>();

			SCUtilityItem utilityItem = (SCUtilityItem)GetGameEntityRef();
			if(null != utilityItem)
			{
				for(int i = 0; i < utilityItem.GetSlotInfos().Count; ++i)
				{
					SCParkingSlotObject parkingSlot = new SCParkingSlotObject();
					parkingSlot.SetID(i);
					mParkingSlots.Add(parkingSlot);
				}
			}

			// slot 1
			List<CPoint> stage0WipList = new List<CPoint>();
			// The first two slots each cover two positions; slots three to six cover one each.
			stage0WipList.Add(CGeometry.CPointMake(83, 172));
			stage0WipList.Add(CGeometry.CPointMake(83, 168));
			mWipPositions.Add(stage0WipList);

			//slot 2
			List<CPoint> stage1WipList = new List<CPoint>();
			stage1WipList.Add(CGeometry.CPointMake(75, 172));
			stage1WipList.Add(CGeometry.CPointMake(75, 168));
			mWipPositions.Add(stage1WipList);

			// slot 3
			List<CPoint> stage2WipList = new List<CPoint>();
			stage2WipList.Add(CGeometry.CPointMake(83, 176));
			mWipPositions.Add(stage2WipList);

			// slot 4
			List<CPoint> stage3WipList = new List<CPoint>();
			stage3WipList.Add(CGeometry.CPointMake(75, 176));
			mWipPositions.Add(stage3WipList);

			// slot 5
			List<CPoint> stage4WipList = new List<CPoint>();
			stage4WipList.Add(CGeometry.CPointMake(83, 180));
			mWipPositions.Add(stage4WipList);

			// slot 6
			List<CPoint> stage5WipList = new List<CPoint>();
			stage5WipList.Add(CGeometry.CPointMake(75, 180));
			mWipPositions.Add(stage5WipList);

            mDelayAccum = 0;
        }

        public override void ReInitialize()
        {
            base.ReInitialize();
            Initialize();
        }

        ~SCParkingLotObject() {
        }

        public override void Dispose()
        {
            mParkingSlots.Clear();
            mWipPositions.Clear();
            base.Dispose();
        }

        #region save and load
        /// <summary>
        /// No lot-level state is read or written here; SCParkingSlotObject has its own JSON
        /// methods.
        /// </summary>
        public virtual void LoadFromJson(Dictionary<string, object> inJsonValue)
        {
        }

        public virtual void SaveToJson(Dictionary<string, object> inJsonValue)
        {
        }
        #endregion

		public override void UpdateTheTerrainUI(bool inCanAnimate)
		{
			base.UpdateTheTerrainUI(inCanAnimate);

			// Only subtype-4 parking-lot parts in this object's terrain group are candidates for
			// removal.
			List<SCGameObject> parkingSlotWipObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubTypeWithTerrainGroupId(SCGameEntityTypes.eSCGameEntityTypeParkingLotPart, 4, (uint)GetTerrainGroupID());
			if(parkingSlotWipObjectList.Count > 0)
			{
				// collect all objects with equal WipPositions and store it for iteration
				List<SCGameObject> wipObjectsList = new List<SCGameObject>();
				// Queues each candidate standing on a position of any slot below the current
				// level, once: at level 2 the positions (83,172), (83,168), (75,172) and (75,168)
				// are checked, and the Contains test keeps an object from being queued twice.
				for(int lvlIndex = 0; lvlIndex < GetCurrentSlotLevel(); ++lvlIndex)
				{
					for(int posIndex = 0; posIndex < mWipPositions[lvlIndex].Count; ++posIndex)
					{
						for(int kIndex = 0; kIndex < parkingSlotWipObjectList.Count; ++kIndex)
						{
							if(CGeometry.CPointEqualToPoint( mWipPositions[lvlIndex][posIndex], parkingSlotWipObjectList[kIndex].GetTilePosition() ) && !wipObjectsList.Contains(parkingSlotWipObjectList[kIndex]))
							{
								wipObjectsList.Add(parkingSlotWipObjectList[kIndex]);
							}
						}
					}
				}

				// execute the remove sequence of each WIP objects found to be valid objects to remove
				for(int gIndex = 0; gIndex < wipObjectsList.Count; ++gIndex)
				{
					CRenderElement gameObjInst = wipObjectsList[gIndex].GetRenderElementRef();
					// With animation allowed, the part fades to clear over 1.25 and is terminated
					// in FadeOutAnimationDidEnd; otherwise, or when it has no render element, it
					// is terminated at once.
					if( inCanAnimate && null != gameObjInst )
					{
						gameObjInst.RemoveAllAnimations();
						// The tag carries the object id so the fade callback can look the object
						// up again once the animation ends.
						gameObjInst.SetTag(wipObjectsList[gIndex].GetObjectID());

						// fade the object out, then DELETE it

						CColorAnimation gameObjRemoveAnimation = new CColorAnimation().Init(1.25f, SCDefaults.SC_CLEAR_COLOR);
						gameObjRemoveAnimation.SetAnimationDidEndSelector(FadeOutAnimationDidEnd);
						gameObjInst.AddAnimation(gameObjRemoveAnimation);

						// adding a ribbon blast effect onto the parking slot objects

						CRenderElement clippingRootElement = new GameObject().AddComponent<CRenderElement>();
						clippingRootElement.SetFrame( CGeometry.CRectMake(0,0,82,90), false );
						clippingRootElement.ClearGraphics();
						clippingRootElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
						gameObjInst.AddChild(clippingRootElement, false);
						clippingRootElement.Release();

						// this should simulate a center pivot point of the clipping window
						CRect clippingElemRect = clippingRootElement.GetFrame();
						// Centres the 82 by 90 element on the part: a part 100 wide gives x = (100
						// - 82) / 2 = 9.
						clippingElemRect.origin.x = ( gameObjInst.GetFrame().size.width  - clippingRootElement.GetFrame().size.width  )/ 2;
						clippingElemRect.origin.y = ( gameObjInst.GetFrame().size.height - clippingRootElement.GetFrame().size.height )/ 2;
						clippingRootElement.SetFrame(clippingElemRect, false);

						SCTileMapScene renderTileMap = Neuron.CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();
						SCSchemaManager.Instance.LoadAnimationForElement(clippingRootElement, renderTileMap.renderScene, "terrain/ribbon_blast_anim", string.Empty, string.Empty, false);
					// The ribbon blast is shown at a quarter of its size.
					clippingRootElement.SetScaleValue(CGeometry.CPointMake( 0.25f, 0.25f));
				}
				else
				{
					SCGameObjectManager.Instance.TerminateGameObject(wipObjectsList[gIndex]);
				}
			}
		}
	}

		public override void UpgradeStage()
		{
			base.UpgradeStage();
		}

		public override void UnlockObject()
		{
			base.UnlockObject();

			SCUtilityItem utilityItem = (SCUtilityItem)GetGameEntityRef();

			// During unlocking sequence, skip all invalid slot stages ( total capacity of 0 to a slot indicates unset values )
			while( (GetCurrentSlotLevel() < utilityItem.GetSlotInfos().Count) && utilityItem.GetSlotInfos()[GetCurrentSlotLevel()].mInitialCapacity == 0)
			{
				UpgradeStage();
			}

			// Passing false terminates the covered work-in-progress parts without the fade.
			UpdateTheTerrainUI(false);
		}

		public override void Update(float inVal)
		{


			// While the group is locked, neither the base update nor the timer advances.
			if (!SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(18)) 
			{
				return;
			}

			base.Update(inVal);

        	mDelayAccum += inVal;

	        // A check runs once the sum reaches 1, and the sum then restarts at 0, dropping any
	        // surplus: 0.6 then 0.7 gives 1.3, one check, and a fresh start from 0.
	        if( mDelayAccum >= 1 )
	        {
		        // to show an update on the particular bubble show the guide or animation
		        List<SCGameObject> gameObjWithTerrainList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeParkingLotPart, 2, false);
		        // The bubble hangs on the first subtype-2 parking-lot part found; with none,
		        // nothing is shown or hidden.
		        if(gameObjWithTerrainList.Count > 0)
		        {
					CRenderElement parkingBubblePart = gameObjWithTerrainList[0].GetRenderElementRef();
					CRenderElement parkingLotBubble = parkingBubblePart.ChildWithTag(eParkingLotBubble);

					// The bubble is shown once the collected count reaches the maximum for the
					// current slot level and hidden while it is below.
					if( GetMaxCollectedValueCount(GetCurrentSlotLevel() ) <= GetCollectedValueCount())
					{
						// instantiate the guide object if it is not yet available
						if( null == parkingLotBubble )
						{
							SCTileMapScene renderTileMap = Neuron.CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();

							// Instantiate the parking lot indicator sprite
							parkingLotBubble = new GameObject().AddComponent<CRenderElement>();
							parkingBubblePart.AddChild(parkingLotBubble, false);
							SCSchemaManager.Instance.LoadSceneSchemaForElement(parkingLotBubble, renderTileMap.renderScene, "special_objects/parking_collection");
							parkingLotBubble.SetTag(eParkingLotBubble);

							parkingLotBubble.SetIsVisible(false);
							parkingLotBubble.SetColor(SCDefaults.SC_CLEAR_COLOR);
							parkingLotBubble.ClearGraphics();
							parkingLotBubble.SetZOrder(100);
							parkingLotBubble.SetIsVisible(false);

							// adjust the bubble positions
							CRect frame = parkingLotBubble.GetFrame();
							// Centred horizontally on the part and placed 60 above its origin.
							frame.origin.x = ( parkingBubblePart.GetFrame().size.width - parkingLotBubble.GetFrame().size.width ) / 2;
							frame.origin.y = -60;
							parkingLotBubble.SetFrame(frame, false);

							parkingLotBubble.Release();
						}

						// now, if it exists, execute the bouncing guide animation
						if(null != parkingLotBubble && !parkingLotBubble.IsVisible() )
						{
							parkingLotBubble.SetIsVisible(true);
							parkingLotBubble.SetAlpha(0);
							CFadeAnimation parkingLotBubbleFadeInAnimation = new CFadeAnimation();
							parkingLotBubbleFadeInAnimation.Init(0.3f, 1);

							parkingLotBubble.RemoveAllAnimations();
							parkingLotBubble.AddAnimation(parkingLotBubbleFadeInAnimation);

							SCSchemaManager.Instance.LoadGuideAnimationForElement(parkingLotBubble, "guide/attribute_tutorial_bounce", true);

						}
					}
					else
					{
						if( null != parkingLotBubble && parkingLotBubble.IsVisible() )
						{
							// hide the guide
							parkingLotBubble.SetIsVisible(false);
							parkingLotBubble.RemoveAllAnimations();
						}
					}
		        }

		        mDelayAccum = 0;
	        }
        }

        /// <summary>
        /// Linear search by slot id; returns null when no slot has that id.
        /// </summary>
        public SCParkingSlotObject GetParkingSlot(int inID)
        {
        	SCParkingSlotObject ret = null;
        	foreach(SCParkingSlotObject parkingSlot in mParkingSlots)
        	{
        		if(parkingSlot.GetID() == inID)
        		{
        			ret = parkingSlot;
        			break;
        		}
        	}
        	return ret;
        }


        /// <summary>
        /// Ids outside the six position lists count as locked. An in-range slot is unlocked when no
        /// subtype-4 part of this terrain group sits on any of its positions; slot 2 stays locked
        /// while such a part is at (83,176).
        /// </summary>
        public bool IsSlotUnlocked(int inSlotID)
        {
        	bool ret = true;

        	if( 0 <= inSlotID && inSlotID < mWipPositions.Count )
        	{
				List<SCGameObject> wipForEachSlot = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubTypeWithTerrainGroupId(SCGameEntityTypes.eSCGameEntityTypeParkingLotPart, 4, (uint)GetTerrainGroupID());

				// Go through all WIP positions of the slot; if a WIP object still stands on one of them, the slot is locked.
				for( int wipPositionIndex = 0; wipPositionIndex < mWipPositions[inSlotID].Count && ret == true; ++wipPositionIndex )
				{
					for( int wipIndex = 0; wipIndex < wipForEachSlot.Count; ++wipIndex)
					{
						if( CGeometry.CPointEqualToPoint(mWipPositions[inSlotID][wipPositionIndex], wipForEachSlot[wipIndex].GetTilePosition() ) )
						{
							ret = false;
							break;
						}
					}
				}
			}
			else
			{
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// inObj is the finished fade animation, and its receiver is the faded part's render
		/// element, whose tag holds the object id. Children, including the ribbon blast element,
		/// are removed before the object is terminated; an id that no longer resolves is skipped.
		/// </summary>
		public void FadeOutAnimationDidEnd(System.Object inObj)
		{
			if(null != inObj)
			{
				CRenderElement clippingRootElement = ((CAnimation)inObj).GetAnimationReceiver();
				clippingRootElement.RemoveAllChilds(false);

				SCGameObject gameObjInst = SCGameObjectManager.Instance.GetGameObjectFromId((uint)clippingRootElement.GetTag());
				if(null != gameObjInst)
				{
					SCGameObjectManager.Instance.TerminateGameObject(gameObjInst);
				}
			}
		}

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<SCParkingSlotObject> GetParkingSlots()
        {
            return mParkingSlots;
        }
    }
}
