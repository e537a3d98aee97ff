/*
 * Drives a delivery character from game messages: each move message sets a riding state and queues
 * a move task toward the tile carried in the message, and that task's end callback puts the
 * character into its arrival state. A message goes first to the task at the front of the queue,
 * then to the handlers here, then to the base state. Arriving at the booth updates the order
 * state, the call booth display, the character's queued expressions and the tutorial, while
 * arriving at the break or collect location only returns the state to idle. A pause flag gates
 * Execute so the base update can be frozen.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	public class SCDeliveryGuyState : SCState
	{
		/// <summary>
		/// The arrival callbacks look the character up by this ID, not by a message receiver, so it
		/// must match the ID the move messages are sent to; the parameterless constructor leaves it
		/// at 0.
		/// </summary>
		protected uint  mDeliveryGuyID;
		/// <summary>
		/// Read through GetPresentState and IsStateRiding; set to riding when a move is queued and
		/// moved to wait or idle by the arrival callbacks.
		/// </summary>
		protected SCDeliveryGuyStateTypes mPresentState;
		/// <summary>
		/// While true, Execute skips the base update entirely.
		/// </summary>
		protected bool mIsDeliveryGuyPaused;
		
		public SCDeliveryGuyState() 
		{
			mPresentState = SCDeliveryGuyStateTypes.eSCDeliveryGuyStateIdle;
			mIsDeliveryGuyPaused = false;
			mDeliveryGuyID = 0;
		}

		public SCDeliveryGuyState(uint inGuyID)
		{
			mPresentState = SCDeliveryGuyStateTypes.eSCDeliveryGuyStateIdle;
			mDeliveryGuyID = inGuyID;
			mIsDeliveryGuyPaused = false;
		}

		public SCDeliveryGuyStateTypes GetPresentState()
		{
			return mPresentState;
		}
		
		public void SetIsGradnerPaused(bool inVal)
		{
			mIsDeliveryGuyPaused = inVal;
		}

		public bool IsStateRiding()
		{
			return (mPresentState == SCDeliveryGuyStateTypes.eSCDeliveryGuyStateRiding);	
		}
		
        // 'SCState' overrides
        public override void Exit()
        {
		}

		/// <summary>
		/// The front task gets the first chance at the message, and the move and wait checks below
		/// run only if it declines. Anything still unhandled after them goes to base.OnMessage. The
		/// id checks are separate ifs, but any one id matches at most one branch.
		/// </summary>
		public override bool OnMessage(SCMessage inMsg)
		{			
			bool lReturn = false;
			
			if (mTaskQ.Count > 0)
			{
				lReturn = mTaskQ[0].HandleMessage(inMsg);
			}

			// Check if task handled msg or not
			if (lReturn == false)
			{
				// The four move messages follow one pattern and differ only in the callback that
				// fires on arrival, plus a call booth refresh before the collect move.
				if (inMsg.GetId() == SCMessagesID.eSCMessageDeliveryGuyMoveToBoothAfterBreak)
				{
					mPresentState = SCDeliveryGuyStateTypes.eSCDeliveryGuyStateRiding;

					SCCharacterObject lDeliveryGuy = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
					SCGameEntity lGuyEntity = lDeliveryGuy.GetGameEntityRef();
					// A move speed of 0 from the entity is replaced by 400, so the move task never
					// gets a zero speed.
					int lGuySpeed = lGuyEntity.GetMoveSpeed();
					if (lGuySpeed == 0)
						lGuySpeed = 400;
					
					Dictionary<string,object> lMsgInfo = inMsg.GetInfo();
					// The message info must hold a CPoint under "TileToMove"; with the key absent
					// the Dictionary indexer throws KeyNotFoundException.
					CPoint lGuyTileToMove = (CPoint)lMsgInfo["TileToMove"];
					
					SCMoveTask lMove = new SCMoveTask(lDeliveryGuy, lGuyTileToMove, lGuySpeed, true);
					lMove.SetWalkExpressionName("ride");
					lMove.SetHandlerTarget(this);
					// When the move ends, the task calls back into this instance, and that
					// callback is what moves the state from riding to wait.
					lMove.SetTaskDidEndSelector(new CSelectorWithParam(DeliveryGuyReachedBoothAfterBreak));
					QueueTask(lMove);
					
					lReturn = true;
				}
				
				if (inMsg.GetId() == SCMessagesID.eSCMessageDeliveryGuyMoveToBoothForDelivery)
				{
					mPresentState = SCDeliveryGuyStateTypes.eSCDeliveryGuyStateRiding;
					
					SCCharacterObject lDeliveryGuy = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
					SCGameEntity lGuyEntity = lDeliveryGuy.GetGameEntityRef();
					int lGuySpeed = lGuyEntity.GetMoveSpeed();
					if (lGuySpeed == 0)
						lGuySpeed = 400;
					
					Dictionary<string,object> lMsgInfo = inMsg.GetInfo();
					CPoint lGuyTileToMove = (CPoint)lMsgInfo["TileToMove"];
					
					SCMoveTask lMove = new SCMoveTask(lDeliveryGuy, lGuyTileToMove, lGuySpeed, true);
					lMove.SetWalkExpressionName("ride");
					lMove.SetHandlerTarget(this);
					lMove.SetTaskDidEndSelector(new CSelectorWithParam(DeliveryGuyReachedBoothForDelivery));
					QueueTask(lMove);
					
					lReturn = true;
				}

				if (inMsg.GetId() == SCMessagesID.eSCMessageDeliveryGuyMoveToBreakLocation)
				{
					mPresentState = SCDeliveryGuyStateTypes.eSCDeliveryGuyStateRiding;
					
					SCCharacterObject lDeliveryGuy = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
					SCGameEntity lGuyEntity = lDeliveryGuy.GetGameEntityRef();
					int lGuySpeed = lGuyEntity.GetMoveSpeed();
					if (lGuySpeed == 0)
						lGuySpeed = 400;
					
					Dictionary<string,object> lMsgInfo = inMsg.GetInfo();
					CPoint lGuyTileToMove = (CPoint)lMsgInfo["TileToMove"];
					
					SCMoveTask lMove = new SCMoveTask(lDeliveryGuy, lGuyTileToMove, lGuySpeed, true);
					lMove.SetWalkExpressionName("ride");
					lMove.SetHandlerTarget(this);
					lMove.SetTaskDidEndSelector(new CSelectorWithParam(DeliveryGuyReachedToBreakLocation));
					QueueTask(lMove);
					
					lReturn = true;
				}	

				if (inMsg.GetId() == SCMessagesID.eSCMessageDeliveryGuyMoveToCollectLocation)
				{
					mPresentState = SCDeliveryGuyStateTypes.eSCDeliveryGuyStateRiding;

					SCUserInterfaceManager.Instance().GetGameScene().UpdateCallBooth();

					SCCharacterObject lDeliveryGuy = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
					SCGameEntity lGuyEntity = lDeliveryGuy.GetGameEntityRef();
					int lGuySpeed = lGuyEntity.GetMoveSpeed();
					if (lGuySpeed == 0)
						lGuySpeed = 400;

					Dictionary<string,object> lMsgInfo = inMsg.GetInfo();
					CPoint lGuyTileToMove = (CPoint)lMsgInfo["TileToMove"];

					SCMoveTask lMove = new SCMoveTask(lDeliveryGuy, lGuyTileToMove, lGuySpeed, true);
					lMove.SetWalkExpressionName("ride");
					lMove.SetHandlerTarget(this);
					lMove.SetTaskDidEndSelector(new CSelectorWithParam(DeliveryGuyReachedToCollectLocation));
					QueueTask(lMove);

					lReturn = true;
				}
				
				// This branch only sets the state and leaves lReturn false, so the wait message
				// still goes on to base.OnMessage below.
				if (inMsg.GetId() == SCMessagesID.eSCMessageDeliveryGuyWait)
				{
					mPresentState = SCDeliveryGuyStateTypes.eSCDeliveryGuyStateWait;			
				}
				
			}

			if (lReturn == false)
			{
				lReturn = base.OnMessage(inMsg);
			}
		
			return lReturn;
		}
		
		/// <summary>
		/// While paused, base.Execute is not called for that update, so nothing the base state does
		/// per update runs until the flag is cleared.
		/// </summary>
		public override void Execute(float inDelta)
		{			
			if (mIsDeliveryGuyPaused == false)	
			{		
				base.Execute(inDelta);
			}
		}
		
		/// <summary>
		/// End callback of the after-break move; inObj is not used. Order state is set to 1 and the
		/// call booth refreshed before the expressions are queued.
		/// </summary>
		public void DeliveryGuyReachedBoothAfterBreak(object inObj)
		{
			SCUserDetailsManager.Instance.SetOrderNowState(1);
			SCUserInterfaceManager.Instance().GetGameScene().UpdateCallBooth();
			// The character comes from the stored ID rather than from inObj.
			SCCharacterObject lDeliveryGuy = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mDeliveryGuyID);
			
			mPresentState = SCDeliveryGuyStateTypes.eSCDeliveryGuyStateWait;
			// After "ride" is set, three expressions are queued in the order idle, idle_loop,
			// wave, each with the same carrier slot and image change.
			lDeliveryGuy.SetCurrentExpression("ride");
			
			lDeliveryGuy.PlayNextExpressionWithImageChanges("idle" , "bike_carrier_full", "assets/images/character/male/deliveryboy/001/bike_carrier.png", true, false);
			lDeliveryGuy.PlayNextExpressionWithImageChanges("idle_loop" , "bike_carrier_full", "assets/images/character/male/deliveryboy/001/bike_carrier.png", true, false);
			lDeliveryGuy.PlayNextExpressionWithImageChanges("wave" , "bike_carrier_full", "assets/images/character/male/deliveryboy/001/bike_carrier.png", true, false);
			
			SCTutorialManager.Instance().GetTutorialHandler().DeliveryGuyReachedCallBoothCallback();
		}
		
		/// <summary>
		/// End callback of the delivery move. It matches the after-break arrival except that it
		/// sets order state 3, hides active UI dialogs instead of refreshing the booth, pairs the
		/// carrier slot and image names the other way round, and notifies a different tutorial
		/// callback.
		/// </summary>
		public void DeliveryGuyReachedBoothForDelivery(object inObj)
		{
			SCUserDetailsManager.Instance.SetOrderNowState(3);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().HideActiveUIDialogs();

			SCCharacterObject lDeliveryGuy = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mDeliveryGuyID);
			
			mPresentState = SCDeliveryGuyStateTypes.eSCDeliveryGuyStateWait;
			lDeliveryGuy.SetCurrentExpression("ride");
			
			lDeliveryGuy.PlayNextExpressionWithImageChanges("idle" , "bike_carrier", "assets/images/character/male/deliveryboy/001/bike_carrier_full.png", true, false);
			lDeliveryGuy.PlayNextExpressionWithImageChanges("idle_loop" , "bike_carrier", "assets/images/character/male/deliveryboy/001/bike_carrier_full.png", true, false);
			lDeliveryGuy.PlayNextExpressionWithImageChanges("wave" , "bike_carrier", "assets/images/character/male/deliveryboy/001/bike_carrier_full.png", true, false);
			
			SCTutorialManager.Instance().GetTutorialHandler().DeliveryGuyArrivedWithItemCallBoothCallback();																									
		}

		/// <summary>
		/// The break and collect arrivals only return the state to idle, with no UI, order or
		/// animation work.
		/// </summary>
		public void DeliveryGuyReachedToBreakLocation(object inObj)
		{
			mPresentState = SCDeliveryGuyStateTypes.eSCDeliveryGuyStateIdle;
		}

		public void DeliveryGuyReachedToCollectLocation(object inObj)
		{
			mPresentState = SCDeliveryGuyStateTypes.eSCDeliveryGuyStateIdle;
		}		
	}
}
