/*
 * Runs a chef tied to one cooking station as a message-driven state machine. Each incoming message
 * is offered first to the head queued task; otherwise it moves the chef to a spot derived from the
 * station and records walking, idle, cooking, cutting or inspect in mPresentState. Walks are
 * either CMoveAnimation runs on the chef's render element or SCMoveTask entries queued on the base
 * state, and each ends in a Reached callback that sets the new state and often dispatches the next
 * message back to the chef. One loop runs MoveToPlace, an exit step, a walk to a given tile,
 * Inspect, MoveToAppliance, re-parenting under the station, then Wait and the walk to the default
 * spot. Cook and Cutting take the chef to a work spot and schedule a Wait to bring it back. The
 * chef and station are looked up by id inside the methods, and the chef's element is moved between
 * the station element and the map's Objects layer, so its frame origin switches between
 * station-relative and layer coordinates.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef{
// ------------------------------------------------------------------------------------------------ //
public class SCChefState:SCState
{
/// <summary>
/// Used to fetch the chef's object from SCGameObjectManager, and as both sender and receiver of the
/// messages the chef sends itself.
/// </summary>
protected uint mChefID;
/// <summary>
/// Every target position, tile and output-place marker is read from the station with this id.
/// </summary>
protected uint mStationID;
/// <summary>
/// OnMessage reads this to ignore Wait and MoveToPlace while walking and to accept Cook and Cutting
/// only from idle; the Reached callbacks set it when a move ends.
/// </summary>
protected SCChefStateTypes mPresentState;

/// <summary>
/// Starts idle with both ids left at zero.
/// </summary>
public SCChefState()
{
	mPresentState = SCChefStateTypes.eSCChefStateIdle;
}

public SCChefState(uint inChefID, uint inStationID)
{
	mPresentState = SCChefStateTypes.eSCChefStateIdle;
	mChefID = inChefID;
	mStationID = inStationID;
}

public SCChefStateTypes GetPresentState()
{
	return mPresentState;
}

public override void Exit()
{
}

/// <summary>
/// Returns true when the queued task, one of the chef branches or the base state handled the
/// message.
/// </summary>
public override bool OnMessage(SCMessage inMsg)
{
	bool lRetval = false;
	// The head task gets the message first, so while an SCMoveTask is pending it can claim a
	// message before the chef's own branches see it.
	if(mTaskQ.Count>0)
	{
		lRetval = mTaskQ[0].HandleMessage(inMsg);
	}

	// Each branch below tests a different id, so at most one of them runs per message.
	if(lRetval == false)
	{
		// A Wait that arrives while walking is dropped, so a repeated Wait cannot restart the
		// return walk; ReachedToAppliancePlace sets Idle before sending Wait so that this test
		// passes.
		if(inMsg.GetId() == SCMessagesID.eSCMessageChefWait && mPresentState != SCChefStateTypes.eSCChefStateWalking)
		{
			mPresentState = SCChefStateTypes.eSCChefStateWalking;
			MoveToDefaultPlace();
			lRetval = true;
		}
		
		// Cook and Cutting are only taken from Idle, so a chef that is cooking, cutting,
		// inspecting or walking ignores them.
		if(inMsg.GetId() == SCMessagesID.eSCMessageChefCook && mPresentState == SCChefStateTypes.eSCChefStateIdle)
		{
			mPresentState = SCChefStateTypes.eSCChefStateWalking;
			MoveToCookingPlace();
			lRetval = true;
		}
		
		if(inMsg.GetId() == SCMessagesID.eSCMessageChefCutting && mPresentState == SCChefStateTypes.eSCChefStateIdle)
		{
			mPresentState = SCChefStateTypes.eSCChefStateWalking;
			MoveToCuttingPlace();
			lRetval = true;
		}
		
		// Taken in any state; the walk is handed to QueueTask instead of being animated directly.
		if(inMsg.GetId() == SCMessagesID.eSCMessageChefMoveToAppliance)
		{
			mPresentState = SCChefStateTypes.eSCChefStateWalking;
			MoveToApplinacePlace();
			lRetval = true;
		}
		
		// Walking is set, but PlaceAtApplinacePlace moves the chef at once and its call to
		// ReachedToAppliancePlace sets Idle again before this returns.
		if(inMsg.GetId() == SCMessagesID.eSCMessageChefPlaceAtAppliance)
		{
			mPresentState = SCChefStateTypes.eSCChefStateWalking;
			PlaceAtApplinacePlace();
			lRetval = true;
		}
		
		// The message's info dictionary goes with the exit walk; it must carry the TileToMove
		// entry that ReachedApplianceExitPlace reads later.
		if(inMsg.GetId() == SCMessagesID.eSCMessageChefMoveToPlace && mPresentState != SCChefStateTypes.eSCChefStateWalking)
		{
			mPresentState = SCChefStateTypes.eSCChefStateWalking;
			MoveToApplianceExitPlace(inMsg.GetInfo());
			lRetval = true;
		}
		// Random.Range(0, 3) with int bounds yields 0 to 2, so lRand is 1, 2 or 3: 1 and 2 queue
		// one extra idle clip, 3 queues none, and idle0 is queued last in every case.
		// MoveToAppliance is then sent to the chef itself with 10.0, which starts the walk back to
		// the station.
		if(inMsg.GetId() == SCMessagesID.eSCMessageChefInspect)
		{
			mPresentState = SCChefStateTypes.eSCChefStateInspect;
			// In this branch the chef is taken from the message's receiver id, not from mChefID.
			SCCharacterObject lChef = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
			int lRand = UnityEngine.Random.Range(0, 3) + 1;
			lChef.SetCurrentExpression("idle0");
			if(lRand == 1){
				lChef.PlayNextExpression("idle_normal", false);
			}
			else if(lRand == 2){
				lChef.PlayNextExpression("idle_writing", false);
			}
			lChef.PlayNextExpression("idle0", false);
			SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageChefMoveToAppliance, mChefID, mChefID, 10.0, null, false);
			lRetval = true;
		}
	}
	// Messages that neither the task nor a chef branch claimed fall through to SCState.
	if(lRetval == false)
	{
		lRetval = base.OnMessage(inMsg);
	}
	
	return lRetval;
}

/// <summary>
/// For entity id 6018 only, a chef found walking or inspecting is snapped back to its station spot;
/// chefs that are idle, cooking or cutting are left where they are.
/// </summary>
public override void RestoreState()
{
	SCCharacterObject lChef = (SCCharacterObject) SCGameObjectManager.Instance.GetGameObjectFromId(mChefID);
	SCCharacterEntity lChefEntity = (SCCharacterEntity) lChef.GetGameEntityRef();
	// Restore state of chef.
	if(lChefEntity.GetEntityID() == 6018){ // Chef...
		if(GetPresentState() == SCChefStateTypes.eSCChefStateWalking || GetPresentState() == SCChefStateTypes.eSCChefStateInspect){
			// If the camera is following this chef's element, following is cleared with id 0
			// before the chef jumps.
			if(SCUserInterfaceManager.Instance().GetGameScene().GetFollowElement() == lChef.GetRenderElementRef()){
				SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);
			}
			// Queued tasks are dropped here because PlaceAtDefaultPlace sets the frame directly
			// and leaves the task queue alone.
			RemoveTasks();
			PlaceAtDefaultPlace();
		}
	}
}

/// <summary>
/// Animates the chef to the station's cutting spot; ReachedToCuttingPlace runs when the move
/// animation ends.
/// </summary>
public void MoveToCuttingPlace()
{
	SCTileMapScene lTileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
	CTileMap lMapInfo = lTileMapScene.GetTileMapInfo();

	SCCookingStationObject lStation = (SCCookingStationObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mStationID));
	CRenderElement lStationEle = lStation.GetRenderElementRef();
	SCUtilityItem lUtilityEntity = (SCUtilityItem)(lStation.GetGameEntityRef());

	SCCharacterObject lChef = (SCCharacterObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mChefID));
	SCCharacterEntity lChefEntity = (SCCharacterEntity) lChef.GetGameEntityRef();

	CPoint lCuttingPlace = CGeometry.CPointZero;
	
	Dictionary<string, List<int> > lOutputPlaces = lUtilityEntity.GetOutputPlaces();
	// Output places map a name to element tags; the first tag under chef_cutting_pos names a child
	// of the station element, and that child's frame origin is the target.
	if(lOutputPlaces.ContainsKey("chef_cutting_pos") && lOutputPlaces["chef_cutting_pos"].Count > 0){
		List<int> lTags = lOutputPlaces["chef_cutting_pos"];
		CRenderElement lChefCuttingEle = lStationEle.ChildWithTag(lTags[0]);
		lCuttingPlace = lChefCuttingEle.GetFrame().origin;
	}
	else{
		// Fallback: start at the tile under position (0,0) and shift by (1,-4) tiles, or by (-4,1)
		// with the axes swapped when the station is flipped, then convert back to a position.
		CPoint lChefCuttingPos = lMapInfo.TileCoordForPosition(new CPoint(0.0f, 0.0f));
		CPoint lTileOffset = new CPoint(1, -4);
		if(lStation.GetIsObjectFlipped()){
			lChefCuttingPos.x += lTileOffset.y;
			lChefCuttingPos.y += lTileOffset.x;
		}
		else{
			lChefCuttingPos.x += lTileOffset.x;
			lChefCuttingPos.y += lTileOffset.y;
		}
		
		lCuttingPlace = lMapInfo.PositionForTileCoord(lChefCuttingPos);
		CPoint lDrawOffset = lUtilityEntity.GetDrawOffset(0);
		// When flipped, x is mirrored around the station draw offset instead of shifted: offset.x
		// 40 and position x 100 give -60, against 140 when not flipped. y always adds the offset.
		if(lStation.GetIsObjectFlipped()){
			lCuttingPlace.x = lDrawOffset.x -lCuttingPlace.x;
			lCuttingPlace.y += lDrawOffset.y;
		}else{
			lCuttingPlace.x += lDrawOffset.x;
			lCuttingPlace.y += lDrawOffset.y;
		}
		SCCharacterObject lChefObj = (SCCharacterObject) SCGameObjectManager.Instance.GetGameObjectFromId(mChefID);
		SCCharacterEntity lChefEnt = (SCCharacterEntity) lChefObj.GetGameEntityRef();
		CPoint lChefOffset = lChefEnt.GetDrawOffset(0);
		// Subtracting the chef's draw offset turns the spot into a frame origin for the chef's
		// element; MoveToApplianceExitPlace adds the same offset back when it turns an origin into
		// a tile.
		lCuttingPlace.x -= lChefOffset.x;
		lCuttingPlace.y -= lChefOffset.y;
	}
	// Flip as required.
	float lSpeed = lChefEntity.GetMoveSpeed();
	// A zero move speed falls back to the default walk speed, which also keeps the duration
	// division below from dividing by zero.
	if(lSpeed == 0){
		lSpeed = SCDefaults.SC_CUSTOMER_WALK_SPEED;
	}
	lChef.SetCurrentExpression("walk");
	CRenderElement lCookEle = lChef.GetRenderElementRef();
	lCookEle.GetParentElement().Sort();
	CPoint lScale = lCookEle.GetScaleValue();
	// Facing: x scale is made positive when the target lies left of the chef, negative when it
	// lies right, and is left alone when x is equal; absolute values keep the current scale size.
	if(lCuttingPlace.x < lCookEle.GetFrame().origin.x){
		lCookEle.SetScaleValue(CGeometry.CPointMake(Mathf.Abs(lScale.x), Mathf.Abs(lScale.y)));
	}
	else if(lCuttingPlace.x > lCookEle.GetFrame().origin.x){
		lCookEle.SetScaleValue(CGeometry.CPointMake(-Mathf.Abs(lScale.x), Mathf.Abs(lScale.y)));
	}
	
	// Duration is distance over speed, for example 300 units at speed 100 gives 3.0.
	float lTime = CGeometry.CDistanceBetweenPoints(lCookEle.GetFrame().origin, lCuttingPlace)/lSpeed;
	CMoveAnimation lMoveAni = new CMoveAnimation();
	lMoveAni.Init(lTime, lCuttingPlace);
	lMoveAni.SetAnimationDidEndSelector(ReachedToCuttingPlace);
	lCookEle.AddAnimation(lMoveAni);
}

/// <summary>
/// Sets Cutting, plays the cutting clip and resets scale to (1,1), dropping the walking facing.
/// Wait is then sent from the station with 25.0, against 10.0 after cooking, and the Wait branch
/// walks the chef back to its default spot.
/// </summary>
public void ReachedToCuttingPlace(object inObj)
{
	mPresentState = SCChefStateTypes.eSCChefStateCutting;
	SCCharacterObject lChef = (SCCharacterObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mChefID));
	lChef.SetCurrentExpression("cutting");
	CRenderElement lChefEle = lChef.GetRenderElementRef();
	lChefEle.SetScaleValue(new CPoint(1, 1));
	SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageChefWait, mStationID, mChefID, 25.0, null, false);
}

/// <summary>
/// Same procedure as MoveToCuttingPlace, using the chef_cook_pos marker or a fallback tile offset
/// of (-2,-1), swapped to (-1,-2) when flipped.
/// </summary>
public void MoveToCookingPlace()
{
	SCTileMapScene lTileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
	CTileMap lMapInfo = lTileMapScene.GetTileMapInfo();

	SCCookingStationObject lStation = (SCCookingStationObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mStationID));
	CRenderElement lStationEle = lStation.GetRenderElementRef();
	SCUtilityItem lUtilityEntity = (SCUtilityItem)(lStation.GetGameEntityRef());

	SCCharacterObject lChef = (SCCharacterObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mChefID));
	SCCharacterEntity lChefEntity = (SCCharacterEntity) lChef.GetGameEntityRef();

	CPoint lCookingPlace = new CPoint(0, 0);
	
	Dictionary<string, List<int> > lOutputPlaces = lUtilityEntity.GetOutputPlaces();
	if(lOutputPlaces.ContainsKey("chef_cook_pos") && lOutputPlaces["chef_cook_pos"].Count > 0){
		List<int> lTags = lOutputPlaces["chef_cook_pos"];
		CRenderElement lChefCookEle = lStationEle.ChildWithTag(lTags[0]);
		lCookingPlace = lChefCookEle.GetFrame().origin;
	}
	else{
		CPoint lChefCookPos = lMapInfo.TileCoordForPosition(new CPoint(0.0f, 0.0f));
		CPoint lTileOffset = new CPoint(-2, -1);
		if(lStation.GetIsObjectFlipped()){
			lChefCookPos.x += lTileOffset.y;
			lChefCookPos.y += lTileOffset.x;
		}
		else{
			lChefCookPos.x += lTileOffset.x;
			lChefCookPos.y += lTileOffset.y;
		}
		
		lCookingPlace = lMapInfo.PositionForTileCoord(lChefCookPos);
		CPoint lDrawOffset = lUtilityEntity.GetDrawOffset(0);
		if(lStation.GetIsObjectFlipped()){
			lCookingPlace.x = lDrawOffset.x -lCookingPlace.x;
			lCookingPlace.y += lDrawOffset.y;
		}
		else{
			lCookingPlace.x += lDrawOffset.x;
			lCookingPlace.y += lDrawOffset.y;
		}
		CPoint lChefOffset = lChefEntity.GetDrawOffset(0);
		lCookingPlace.x -= lChefOffset.x;
		lCookingPlace.y -= lChefOffset.y;
	}
	// Flip as required.
	CRenderElement lCookEle = lChef.GetRenderElementRef();
	lCookEle.GetParentElement().Sort();
	CPoint lScale = lCookEle.GetScaleValue();
	if(lCookingPlace.x < lCookEle.GetFrame().origin.x){
		lCookEle.SetScaleValue(CGeometry.CPointMake(Mathf.Abs(lScale.x), Mathf.Abs(lScale.y)));
	}
	else if(lCookingPlace.x > lCookEle.GetFrame().origin.x){
		lCookEle.SetScaleValue(CGeometry.CPointMake(-Mathf.Abs(lScale.x), Mathf.Abs(lScale.y)));
	}
	
	float lSpeed = lChefEntity.GetMoveSpeed();
	if(lSpeed == 0){
		lSpeed = SCDefaults.SC_CUSTOMER_WALK_SPEED;
	}
	lChef.SetCurrentExpression("walk");
	float lTime = CGeometry.CDistanceBetweenPoints(lCookEle.GetFrame().origin, lCookingPlace)/lSpeed;
	CMoveAnimation lMoveAni = new CMoveAnimation();
	lMoveAni.Init(lTime, lCookingPlace);
	lMoveAni.SetAnimationDidEndSelector(ReachedToCookingPlace);
	lCookEle.AddAnimation(lMoveAni);
	// Sets AlwaysPlay on the first animation found under the chef's tagged child.
	MakeAlwaysPlayAnim(lCookEle);
}

/// <summary>
/// Sets Cooking, makes cook the current expression and queues it three more times, then sends Wait
/// with 10.0 so the chef later walks back to its default spot.
/// </summary>
public void ReachedToCookingPlace(object inObj)
{
	mPresentState = SCChefStateTypes.eSCChefStateCooking;
	SCCharacterObject lChef = (SCCharacterObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mChefID));
	lChef.SetCurrentExpression("cook");
	lChef.PlayNextExpression("cook", false);
	lChef.PlayNextExpression("cook", false);
	lChef.PlayNextExpression("cook", false);
	CRenderElement lChefEle = lChef.GetRenderElementRef();
	lChefEle.SetScaleValue(new CPoint(1, 1));
	SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageChefWait, mStationID, mChefID, 10.0, null, false);
}

/// <summary>
/// Moves the chef at once, with no animation, to its default spot under the station, then calls
/// ReachedToDefaultPlace so the state becomes Idle in the same call.
/// </summary>
public void PlaceAtDefaultPlace()
{
	SCCookingStationObject lStation = (SCCookingStationObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mStationID));
	SCUtilityItem lStationEnt = (SCUtilityItem)(lStation.GetGameEntityRef());
	CRenderElement lStationEle = lStation.GetRenderElementRef();
	
	SCCharacterObject lChef = (SCCharacterObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mChefID));
	SCCharacterEntity lChefEntity = (SCCharacterEntity) lChef.GetGameEntityRef();
	CRenderElement lChefEle = lChef.GetRenderElementRef();
	
	CRenderElement lObjectEle = lStationEle.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, false);
	CPoint lStationPos = lStation.GetTilePosition();
	// The chef's tile is the station tile shifted by (1,1), for example (5,7) becomes (6,8).
	lStationPos.x++;
	lStationPos.y++;
	lChef.SetTilePosition(lStationPos);
	// The chef element is detached from its current parent and added as a child of the station
	// element, so the origin set below is relative to the station.
	lChefEle.Retain();
	lChefEle.RemoveFromParent();
	lChefEle.SetParentElement(null);
	lChefEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
	lStationEle.AddChild(lChefEle, false);
	
	Dictionary<string, List<int> > lOutputPlaces = lStationEnt.GetOutputPlaces();
	CRenderElement lChildEle = null;
	// If the tagged object element has a child with the same tag, markers are looked up there;
	// otherwise they are looked up in the object element itself.
	if((lChildEle=lObjectEle.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, false)) == null){
		lChildEle = lObjectEle;
	}
	// The marker element is hidden, set to the clear colour and stripped of graphics, and the chef
	// is placed one z step above the object element.
	if(lOutputPlaces.ContainsKey("chef_cook_pos") && lOutputPlaces["chef_cook_pos"].Count > 0){
		List<int> lTags = lOutputPlaces["chef_cook_pos"];
		CRenderElement lChefCookEle = lChildEle.ChildWithTag(lTags[0], false);
		lChefCookEle.SetIsVisible(false);
		lChefCookEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
		lChefCookEle.ClearGraphics();

		lChefEle.SetZOrder(lObjectEle.GetZorder()+1);
		lChefEle.SetScaleValue(CGeometry.CPointMake(1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
	}else{
		lChefEle.SetScaleValue(CGeometry.CPointMake(1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
	}
	CPoint lChefCookingPos = new CPoint(0, 0);
	if(lOutputPlaces.ContainsKey("chef_cook_pos") && lOutputPlaces["chef_cook_pos"].Count > 0){
		List<int> lTags = lOutputPlaces["chef_cook_pos"];
		CRenderElement lChefCookEle = lChildEle.ChildWithTag(lTags[0], false);
		lChefCookingPos = lChefCookEle.GetFrame().origin;
	}else{
		// Without a marker, the station's chef default position minus the chef's draw offset is
		// used.
		lChefCookingPos = lStation.GetChefDefaultPos();
		CPoint lChefOffSet = lChefEntity.GetDrawOffset(0);
		lChefCookingPos.x -= lChefOffSet.x;
		lChefCookingPos.y -= lChefOffSet.y;
	}
	lChefEle.GetParentElement().Sort();
	CPoint lScale = lChefEle.GetScaleValue();
	if(lChefCookingPos.x < lChefEle.GetFrame().origin.x){
		lChefEle.SetScaleValue(CGeometry.CPointMake(Mathf.Abs(lScale.x), Mathf.Abs(lScale.y)));
	}
	else if(lChefCookingPos.x > lChefEle.GetFrame().origin.x){
		lChefEle.SetScaleValue(CGeometry.CPointMake(-Mathf.Abs(lScale.x), Mathf.Abs(lScale.y)));
	}
	// The frame origin is written directly instead of animated.
	CRect lFrame = lChefEle.GetFrame();
	lFrame.origin = lChefCookingPos;
	lChefEle.SetFrame(lFrame);
	ReachedToDefaultPlace(null);
}

/// <summary>
/// Animated counterpart of PlaceAtDefaultPlace; ReachedToDefaultPlace runs when the move ends.
/// </summary>
public void MoveToDefaultPlace()
{
	SCCookingStationObject lStation = (SCCookingStationObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mStationID));
	SCUtilityItem lStationEnt = (SCUtilityItem)(lStation.GetGameEntityRef());
	CRenderElement lStationEle = lStation.GetRenderElementRef();
	
	CPoint lChefDefPos = new CPoint(0, 0);
	SCCharacterObject lChef = (SCCharacterObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mChefID));
	SCCharacterEntity lChefEntity = (SCCharacterEntity) lChef.GetGameEntityRef();

	Dictionary<string, List<int> > lOutputPlaces = lStationEnt.GetOutputPlaces();
	CRenderElement lChildEle = null;
	if((lChildEle=lStationEle.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, false)) == null){
		lChildEle = lStationEle;
	}
	if(lOutputPlaces.ContainsKey("chef_cook_pos") && lOutputPlaces["chef_cook_pos"].Count > 0){
		List<int> lTags = lOutputPlaces["chef_cook_pos"];
		CRenderElement lChefCookEle = lChildEle.ChildWithTag(lTags[0], false);
		// If the tag names no child, the container's own origin becomes the target.
		if(lChefCookEle != null){
			lChefDefPos = lChefCookEle.GetFrame().origin;
		}else{
			lChefDefPos = lChildEle.GetFrame().origin;
		}
	}else{
		lChefDefPos = lStation.GetChefDefaultPos();
		CPoint lChefOffSet = lChefEntity.GetDrawOffset(0);
		lChefDefPos.x -= lChefOffSet.x;
		lChefDefPos.y -= lChefOffSet.y;
	}
	
	CRenderElement lChefEle = lChef.GetRenderElementRef();
	// The chef may have no parent element here, and sorting is skipped in that case.
	if(lChefEle.GetParentElement() != null)
	lChefEle.GetParentElement().Sort();
	CPoint lScale = lChefEle.GetScaleValue();
	if(lChefDefPos.x < lChefEle.GetFrame().origin.x)
	{
		lChefEle.SetScaleValue(CGeometry.CPointMake(Mathf.Abs(lScale.x), Mathf.Abs(lScale.y)));
	}
	else if(lChefDefPos.x > lChefEle.GetFrame().origin.x)
	{
		lChefEle.SetScaleValue(CGeometry.CPointMake(-Mathf.Abs(lScale.x), Mathf.Abs(lScale.y)));
	}

 	float lSpeed = lChefEntity.GetMoveSpeed();
	if(lSpeed == 0){
		lSpeed = SCDefaults.SC_CUSTOMER_WALK_SPEED;
	}
	// walk_back is used only when the target y is below the chef's current y and the chef has that
	// expression; otherwise walk is used.
	if(lChefDefPos.y < lChefEle.GetFrame().origin.y && lChef.HasExpression("walk_back")){
		lChef.SetCurrentExpression("walk_back");
	}else{
		lChef.SetCurrentExpression("walk");
	}
	
	float lTime = CGeometry.CDistanceBetweenPoints(lChefEle.GetFrame().origin, lChefDefPos)/lSpeed;
	CMoveAnimation lMoveAni = new CMoveAnimation();
	lMoveAni.Init(lTime, lChefDefPos);
	lMoveAni.SetAnimationDidEndSelector(ReachedToDefaultPlace);
	lChefEle.AddAnimation(lMoveAni);
	
	MakeAlwaysPlayAnim(lChefEle);
}

/// <summary>
/// Sets Idle, plays idle0 and resets scale to (1,1). When the first associated item has id 1021,
/// the chef is mirrored at tile scale instead; that id also changes the approach tile in
/// MoveToApplinacePlace and the parent in ReachedToAppliancePlace.
/// </summary>
public void ReachedToDefaultPlace(object inObj)
{
	mPresentState = SCChefStateTypes.eSCChefStateIdle;
	SCCharacterObject lChef = (SCCharacterObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mChefID));
	lChef.SetCurrentExpression("idle0");
	CRenderElement lChefEle = lChef.GetRenderElementRef();
	lChefEle.SetScaleValue(CGeometry.CPointMake(1, 1));
	SCCharacterEntity lChefEntity = (SCCharacterEntity) lChef.GetGameEntityRef();
	if(lChefEntity.GetAssociatedItems().Count > 0 && lChefEntity.GetAssociatedItems()[0].mItemID == 1021){
		lChefEle.SetScaleValue(CGeometry.CPointMake(-1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
	}
}

/// <summary>
/// Moves the chef at once to the station tile shifted by (1,1), setting both the frame and the
/// tile, then runs ReachedToAppliancePlace directly.
/// </summary>
public void PlaceAtApplinacePlace()
{
	SCCookingStationObject lStation = (SCCookingStationObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mStationID));
	CPoint lStationPos = lStation.GetTilePosition();
	lStationPos.x++;
	lStationPos.y++;
	
	SCCharacterObject lChef = (SCCharacterObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mChefID));
	SCTileMapScene lTileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
	CTileMap lMapInfo = lTileMapScene.GetTileMapInfo();
	CPoint lCharPoint = lMapInfo.PositionForTileCoord(lStationPos);
	SCCharacterEntity lCharEnt = (SCCharacterEntity)lChef.GetGameEntityRef();
	CPoint lOffSet = lCharEnt.GetDrawOffset(0);
	lCharPoint.x -= lOffSet.x;
	lCharPoint.y -= lOffSet.y;
	
	CRenderElement lChefEle = lChef.GetRenderElementRef();
	CRect lFrame = lChefEle.GetFrame();
	lFrame.origin.x = lCharPoint.x;
	lFrame.origin.y = lCharPoint.y;
	lChefEle.SetFrame(lFrame);
	
	lChef.SetTilePosition(lStationPos);
	ReachedToAppliancePlace(null);
}

/// <summary>
/// Queues a tile-based walk to the station; when that task ends, ReachedToAppliancePlace re-parents
/// the chef.
/// </summary>
public void MoveToApplinacePlace()
{
	SCCookingStationObject lStation = (SCCookingStationObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mStationID));
	CPoint lStationPos = lStation.GetTilePosition();
	lStationPos.x++;
	lStationPos.y++;
	
	SCCharacterObject lChef = (SCCharacterObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mChefID));
	SCCharacterEntity lChefEnt = (SCCharacterEntity)lChef.GetGameEntityRef();
	if(lChefEnt.GetAssociatedItems().Count > 0)
	{
		// For item 1021 the target tile moves left by the station width plus one and rises by 4
		// minus the height. For example, station (10,10) of size 3x2 starts at (11,11) and becomes
		// (7,13).
		if(lChefEnt.GetAssociatedItems()[0].mItemID == 1021){
			CSize lStationSize = ((SCTiledGameEntity)lStation.GetGameEntityRef()).GetDimension();
			lStationPos.x -= lStationSize.width + 1;
			lStationPos.y -= lStationSize.height - 4;
		}
		else if(lChefEnt.GetAssociatedItems()[0].mItemID == 1026){ // For Fry Station...
			lStationPos.y -= 2;
		}
	}
	
	float lSpeed = lChefEnt.GetMoveSpeed();
	if(lSpeed == 0){
		lSpeed = SCDefaults.SC_CUSTOMER_WALK_SPEED;
	}
	// The target is in tile coordinates, unlike the pixel targets of the CMoveAnimation walks.
	SCMoveTask lMoveTask = new SCMoveTask(lChef, lStationPos, lSpeed, true);
	lMoveTask.SetTaskDidEndSelector(ReachedToAppliancePlace);
	QueueTask(lMoveTask);
}

/// <summary>
/// Re-parents the chef under the station at the cook marker, then sets Idle and sends Wait, so the
/// chef moves on to its default spot.
/// </summary>
public void ReachedToAppliancePlace(object inObj)
{
	SCCookingStationObject lStation = (SCCookingStationObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mStationID));
	SCUtilityItem lUtilEnt = (SCUtilityItem)(lStation.GetGameEntityRef());
	SCUserInterfaceManager.Instance().GetGameScene().SetFollowObjectWithID(0);
	
	CRenderElement lStationEle = lStation.GetRenderElementRef();
	CRenderElement lObjectEle = lStationEle.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, false);
	
	SCCharacterObject lChef = (SCCharacterObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mChefID));
	SCCharacterEntity lChefEnt = (SCCharacterEntity)lChef.GetGameEntityRef();
	CRenderElement lChefEle = lChef.GetRenderElementRef();
	
	lChefEle.Retain();
	lChefEle.RemoveFromParent();
	lChefEle.SetParentElement(null);
	
	// Image size and draw offset are read before re-parenting and used to rebuild the frame in
	// station coordinates.
	CSize lImageSize = lChefEnt.GetImageSize(0);
	CPoint lOffset = lChefEnt.GetDrawOffset(0);
	CPoint lPos = CGeometry.CPointZero;

	Dictionary<string, List<int> > lOutputPlaces = lUtilEnt.GetOutputPlaces();
	CRenderElement lChildEle = null;
	if((lChildEle=lObjectEle.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, false)) == null){
		lChildEle = lObjectEle;
	}
	if(lOutputPlaces.ContainsKey("chef_cook_pos") && lOutputPlaces["chef_cook_pos"].Count > 0)
	{
		List<int> lTags = lOutputPlaces["chef_cook_pos"];
		CRenderElement lPosEle = lChildEle.ChildWithTag(lTags[0], false);
		if(lPosEle != null)
		{
			lPosEle.SetIsVisible(false);
			lPosEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
			lPosEle.ClearGraphics();

			// Subtracting the station's origin turns the chef's current origin into a
			// station-relative one, so the chef keeps its place after it joins the station; the
			// frame size comes from the chef's image size.
			lPos = lPosEle.GetFrame().origin;
			CRect lParentFrame = lStationEle.GetFrame();
			CPoint lChefCurPos = lChefEle.GetFrame().origin;
			CPoint lChefNewPos = new CPoint(lChefCurPos.x-lParentFrame.origin.x, lChefCurPos.y-lParentFrame.origin.y);
			lChefEle.SetFrame(CGeometry.CRectMake(lChefNewPos.x, lChefNewPos.y, lImageSize.width, lImageSize.height));
			// Items 1026, 1027 and 1028 mirror the chef at tile scale when the station is flipped;
			// other items get plain tile scale.
			if(lChefEnt.GetAssociatedItems().Count > 0 && lChefEnt.GetAssociatedItems()[0].mItemID == 1026){ // For Fry Station.
				if(lStation.GetIsObjectFlipped()){
					lChefEle.SetScaleValue(CGeometry.CPointMake(-1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
				}else{
					lChefEle.SetScaleValue(CGeometry.CPointMake(1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
				}
			}else if(lChefEnt.GetAssociatedItems().Count > 0 && lChefEnt.GetAssociatedItems()[0].mItemID == 1027){ // For Bread Bakery Station.
				if(lStation.GetIsObjectFlipped()){
					lChefEle.SetScaleValue(CGeometry.CPointMake(-1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
				}else{
					lChefEle.SetScaleValue(CGeometry.CPointMake(1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
				}
			}else if(lChefEnt.GetAssociatedItems().Count > 0 && lChefEnt.GetAssociatedItems()[0].mItemID == 1028){ // For Glass Unit Station.
				if(lStation.GetIsObjectFlipped()){
					lChefEle.SetScaleValue(CGeometry.CPointMake(-1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
				}else{
					lChefEle.SetScaleValue(CGeometry.CPointMake(1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
				}
			}else{
				lChefEle.SetScaleValue(CGeometry.CPointMake(1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
			}
			lChefEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
			// For items 1021 and 1026 the chef joins the marker's container at the marker's own z
			// order; otherwise it joins the station element one step above the marker.
			if((lChefEnt.GetAssociatedItems().Count > 0 && (lChefEnt.GetAssociatedItems()[0].mItemID == 1021 || lChefEnt.GetAssociatedItems()[0].mItemID == 1026))){
				lChefEle.SetZOrder(lPosEle.GetZorder());
				lChildEle.AddChild(lChefEle, false);
			}else{
				lChefEle.SetZOrder(lPosEle.GetZorder()+1);
				lStationEle.AddChild(lChefEle, false);
			}

		}
		
	}
	else{
		// Without a marker, the chef goes under the station element at the station default
		// position minus its draw offset.
		lPos = lStation.GetChefDefaultPos();
		lChefEle.SetFrame(CGeometry.CRectMake(lPos.x - lOffset.x, lPos.y - lOffset.y, lImageSize.width, lImageSize.height));
		lChefEle.SetScaleValue(CGeometry.CPointMake(1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
		lChefEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
		lStationEle.AddChild(lChefEle, false);
	}
	// Idle is set before Wait is sent, because the Wait branch ignores walking chefs; 0.1 is
	// passed with this Wait.
	mPresentState = SCChefStateTypes.eSCChefStateIdle;
	SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageChefWait, mStationID, mChefID, 0.1, null, false);
}

/// <summary>
/// Takes the chef out from under the station, puts it on the map's Objects layer and queues a
/// one-tile step; ReachedApplianceExitPlace continues from there.
/// </summary>
public void MoveToApplianceExitPlace(Dictionary<string, object> inInfo)
{
	SCTileMapScene lTileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
	CTileMap lMapInfo = lTileMapScene.GetTileMapInfo();
	CRenderElement lObjectEle = lMapInfo.GetTileMapLayerRenderElement("Objects");
	
	SCCharacterObject lChef = (SCCharacterObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mChefID));
	SCGameEntity lChefEnt = lChef.GetGameEntityRef();
	CRenderElement lChefEle = lChef.GetRenderElementRef();
	CPoint lOffset = lChefEnt.GetDrawOffset(0);
	
	CRenderElement lParentEle = lChefEle.GetParentElement();
	CRect lParentFrame = lParentEle.GetFrame();
	CRect lChefFrame = lChefEle.GetFrame();
	// Adding the parent's origin undoes the subtraction in ReachedToAppliancePlace, so the origin
	// is no longer station-relative; this needs the chef to have a parent element.
	lChefFrame.origin.x += lParentFrame.origin.x;
	lChefFrame.origin.y += lParentFrame.origin.y;
	lChefEle.SetFrame(lChefFrame);
	
	// The chef is moved only if it is not already on the Objects layer; the second test runs after
	// removal, so a chef that was taken out is then added.
	if(lObjectEle != lChefEle.GetParentElement())
		lChefEle.RemoveFromParent();
	
	if(lObjectEle != lChefEle.GetParentElement())
		lObjectEle.AddChild(lChefEle);
	
	// Origin plus draw offset reverses the offset subtraction used when the chef was placed,
	// giving the tile the chef actually stands on.
	CPoint lPos = lChefEle.GetFrame().origin;
	lPos.x += lOffset.x;
	lPos.y += lOffset.y;
	lChef.SetTilePosition(lMapInfo.TileCoordForPosition(lPos));
	
	CPoint lTileMove = lChef.GetTilePosition();
	// One tile along +x; y stays the same.
	lTileMove.x += 1;
	lTileMove.y -= 0;
	int lSpeed = lChefEnt.GetMoveSpeed() > 0 ? lChefEnt.GetMoveSpeed() : SCDefaults.SC_CUSTOMER_WALK_SPEED;
	SCMoveTask lMoveTask = new SCMoveTask(lChef, lTileMove, lSpeed, false);
	lMoveTask.SetTaskDidEndSelector(ReachedApplianceExitPlace);
	// The message info rides on the task so that the end callback can read the next target from
	// it.
	if(inInfo != null)
	{
		lMoveTask.SetInfo(inInfo);
	}
	QueueTask(lMoveTask);
}

/// <summary>
/// inObject must be the finished SCMoveTask, and its info must hold a CPoint under TileToMove; that
/// tile is the next walk target.
/// </summary>
public void ReachedApplianceExitPlace(object inObject)
{
	SCMoveTask lPrevMoveTask = (SCMoveTask) inObject;
	Dictionary<string, object> lhash = lPrevMoveTask.GetInfo() as Dictionary<string, object>;

	SCCharacterObject lChef = (SCCharacterObject)(SCGameObjectManager.Instance.GetGameObjectFromId(mChefID));
	SCGameEntity lChefEnt = lChef.GetGameEntityRef();
	int lSpeed = lChefEnt.GetMoveSpeed() > 0 ? lChefEnt.GetMoveSpeed() : SCDefaults.SC_CUSTOMER_WALK_SPEED;
	
	CPoint lTileMove = (CPoint)lhash["TileToMove"];
	SCMoveTask lMoveTask = new SCMoveTask(lChef, lTileMove, lSpeed, true);
	// Random.Range(0, 2) with int bounds yields 0 or 1, so each walk expression is picked about
	// half the time.
	if(Random.Range(0, 2) > 0){
		lMoveTask.SetWalkExpressionName("walk_head_turn");
	}else{
		lMoveTask.SetWalkExpressionName("walk");
	}
	lMoveTask.SetTaskDidEndSelector(ReachedTheDestination);
	QueueTask(lMoveTask);
}

/// <summary>
/// Follows the tagged child, then its first sub-element, then that element's first animation, and
/// sets AlwaysPlay; it does nothing if any link is missing.
/// </summary>
public void MakeAlwaysPlayAnim(CRenderElement inEle)
{
	CRenderElement lPlaceEle = inEle.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, false);
	if(lPlaceEle != null && lPlaceEle.GetSubElements().Count > 0)
	{
		CRenderElement lStateEle = lPlaceEle.GetSubElements()[0];
		if(lStateEle != null)
		{
			List<CAnimation> lAniList = lStateEle.Animations();
			if(lAniList.Count > 0){
				lAniList[0].AlwaysPlay = true;
			}
		}
	}
}

/// <summary>
/// Sends Inspect to the chef itself with 0.001. OnMessage answers by playing idle clips and then
/// sending MoveToAppliance, which closes the loop back to the station.
/// </summary>
public void ReachedTheDestination(object inObject)
{
	SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageChefInspect, mChefID, mChefID, 0.001, null, false);
}

}
}
