/*
 * Runs a gardener through seeding, watering and harvesting by reacting to messages. A "go" message
 * queues a move task to the tile in the message, followed by a gardener task for the job. The
 * job's "do" message plays the expression and sends a delayed completion message from the gardener
 * to itself, and that completion sets the finished state. A move-to-tile message queues a walk and
 * a stand task only from one of those finished states. Messages reach the front task first, then
 * these handlers, then the base state; every queued move ends in GardenerMoveDidEnd, and Execute
 * is skipped while paused.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	public class SCGardenerState : SCState
	{
		/// <summary>
		/// GardenerMoveDidEnd finds the character by this ID; the parameterless constructor leaves
		/// it at 0.
		/// </summary>
		protected uint  mGardenerID;
		/// <summary>
		/// Moves from an in-progress value to a finished one for each job: Seeding to Seeded,
		/// Watering to Watered, Harvesting to Harvested. MoveToTile and Wait read it to decide
		/// whether to act.
		/// </summary>
		protected SCGardenerStateTypes mPresentState;
		protected bool mIsGardnerPaused;
		
		public SCGardenerState() 
		{
			mPresentState = SCGardenerStateTypes.eSCGardenerStateIdle;
			mIsGardnerPaused = false;
			mGardenerID = 0;
		}

		public SCGardenerState(uint inGardenerID)
		{
			mPresentState = SCGardenerStateTypes.eSCGardenerStateIdle;
			mGardenerID = inGardenerID;
			mIsGardnerPaused = false;
		}
		
        // 'SCState' overrides
        public override void Exit()
        {
		}

		/// <summary>
		/// The front task sees the message first; the handlers below run only if it declines, and
		/// whatever they leave unhandled goes to base.OnMessage.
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
				if (inMsg.GetId() == SCMessagesID.eSCMessageGardenerMoveToSoil)
				{
					mPresentState = SCGardenerStateTypes.eSCGardenerStateSeeding;

					SCCharacterObject lGardener = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
					SCGameEntity lGardnerEntity = lGardener.GetGameEntityRef();
					int lGardnerSpeed = lGardnerEntity.GetMoveSpeed();
					// A move speed of 0 from the entity falls back to 400.
					if (lGardnerSpeed == 0)
						lGardnerSpeed = 400;
					
					Dictionary<string,object> lMsgInfo = inMsg.GetInfo();
					CPoint lGardnerTileToMove = (CPoint)lMsgInfo["TileToMove"];
					
					SCMoveTask lMove = new SCMoveTask(lGardener, lGardnerTileToMove, lGardnerSpeed, true);
					// The move is queued ahead of the seed task, so the walk to the soil comes
					// before the seeding job in the queue.
					QueueTask(lMove);
					lMove.SetTaskDidEndSelector(new CSelectorWithParam(GardenerMoveDidEnd));

					SCGardenerTask lWalkAndSeed = new SCGardenerTask(inMsg.GetSenderId(), inMsg.GetReceiverId(), SCGardenerTasks.eScGardenerTaskSeed);
					QueueTask(lWalkAndSeed);
					
					lReturn = true;
				}
				
				if (inMsg.GetId() == SCMessagesID.eSCMessageGardenerDoSeed)
				{
					SCCharacterObject lGardener = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
					
					CRenderElement lGardenerRenderElement = lGardener.GetRenderElementRef();
					CPoint lGardenerScaleValue = lGardenerRenderElement.GetScaleValue();
					// Setting x scale to 1 sets the facing while keeping y, so for example a scale
					// of (-1, 0.8) becomes (1, 0.8).
					lGardenerRenderElement.SetScaleValue(CGeometry.CPointMake(1, lGardenerScaleValue.y));
					
					lGardener.SetCurrentExpression("seed");

                    SCSpineCharacterObject lSpineTrans = lGardenerRenderElement.gameObject.GetComponentInChildren<SCSpineCharacterObject>();

                    // The spine child is optional; the seed position is applied only when one
                    // exists, and the Seeded handler undoes it with ResetPosition.
                    if (lSpineTrans != null)
                    {
                        lSpineTrans.SetSeedPosition();
                    }

					float lDelay = 2;
					lDelay = 0.5f;
					// The Seeded message comes back to the gardener itself with a delay of 0.5.
					SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageGardenerSeeded, inMsg.GetReceiverId(), inMsg.GetReceiverId(), lDelay, null, false);
					
					lReturn = true;
				}

				if (inMsg.GetId() == SCMessagesID.eSCMessageGardenerSeeded)
				{
					SCCharacterObject lGardener = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
					
					CRenderElement lGardenerRenderElement = lGardener.GetRenderElementRef();
					
					SCSpineCharacterObject lSpineTrans = lGardenerRenderElement.gameObject.GetComponentInChildren<SCSpineCharacterObject>();
					
                    if (lSpineTrans != null)
                    {
                        lSpineTrans.ResetPosition();
                    }
                    // Seeded is one of the three states from which MoveToTile will queue the next
                    // walk.
                    mPresentState = SCGardenerStateTypes.eSCGardenerStateSeeded;
					
					lReturn = true;
				}				

				if (inMsg.GetId() == SCMessagesID.eSCMessageGardenerHarvestCrop)
				{
					mPresentState = SCGardenerStateTypes.eSCGardenerStateHarvesting;

					SCCharacterObject lGardener = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
					SCGameEntity lGardnerEntity = lGardener.GetGameEntityRef();
					int lGardnerSpeed = lGardnerEntity.GetMoveSpeed();
					if (lGardnerSpeed == 0)
						lGardnerSpeed = 400;
					
					// This replaces both the entity speed and its 400 fallback, so the harvest
					// walk always uses 800.
					lGardnerSpeed = 800;

					Dictionary<string,object> lMsgInfo = inMsg.GetInfo();
					CPoint lGardnerTileToMove = (CPoint)lMsgInfo["TileToMove"];
					
					SCMoveTask lMove = new SCMoveTask(lGardener, lGardnerTileToMove, lGardnerSpeed, true);
					QueueTask(lMove);
					lMove.SetTaskDidEndSelector(new CSelectorWithParam(GardenerMoveDidEnd));
					
					SCGardenerTask lWalkAndHarvest = new SCGardenerTask(inMsg.GetSenderId(), inMsg.GetReceiverId(), SCGardenerTasks.eScGardenerTaskHarvest);
					QueueTask(lWalkAndHarvest);
					
					lReturn = true;
				}
				

				if (inMsg.GetId() == SCMessagesID.eSCMessageGardenerDoHarvest)
				{
					SCCharacterObject lGardener = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
					
					// Here the sender is the crop, and its subtype picks the facing, expression
					// and repeating sound.
					SCGameObject lCrop = SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetSenderId());
					SCGameEntity lGameEntity = lCrop.GetGameEntityRef();
					// Apple flips x to -1, plays harvest_tree and repeats the leaf sound. Herb
					// plays harvest with the snip sound and leaves the scale as it was. Any other
					// subtype faces x 1 with harvest and the snip sound.
					if(lGameEntity.GetEntitySubType() == (uint)SCGameEntitySubTypes.eSCGameEntitySubTypeApple)
					{
						// Only the apple tree is direction oriented, so the gardener faces the other way here
						CRenderElement lGardenerRenderElement = lGardener.GetRenderElementRef();
						CPoint lGardenerScaleValue = lGardenerRenderElement.GetScaleValue();
						lGardenerRenderElement.SetScaleValue(CGeometry.CPointMake(-1, lGardenerScaleValue.y));
						
						lGardener.SetCurrentExpression("harvest_tree");

						SCAudioManager.SC_PLAY_SFX_REPEAT("leaves_crunch_01_48k");
					}
					else if(lGameEntity.GetEntitySubType() == (uint)SCGameEntitySubTypes.eSCGameEntitySubTypeHerb)
					{
						lGardener.SetCurrentExpression("harvest");
						SCAudioManager.SC_PLAY_SFX_REPEAT("scissors_snip03_48k");
					}
					else
					{ 
						SCAudioManager.SC_PLAY_SFX_REPEAT("scissors_snip03_48k");
						// Harvest direction is always left to right
						CRenderElement lGardenerRenderElement = lGardener.GetRenderElementRef();
						CPoint lGardenerScaleValue = lGardenerRenderElement.GetScaleValue();
						lGardenerRenderElement.SetScaleValue(CGeometry.CPointMake(1, lGardenerScaleValue.y));

						lGardener.SetCurrentExpression("harvest");
					}
					float lDelay = 2;
					lDelay = 0.3f;

					// Harvested follows 0.3 after this message, again sent by the gardener to
					// itself.
					SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageGardenerHarvested, inMsg.GetReceiverId(), inMsg.GetReceiverId(), lDelay, null, false);
				
					lReturn = true;
				}
				
				if (inMsg.GetId() == SCMessagesID.eSCMessageGardenerHarvested)
				{
					// The subtype is not known here, so both repeating harvest sounds are checked
					// and whichever is playing is stopped.
					if(SCAudioManager.SC_IS_SFX_PLAYING("scissors_snip03_48k"))
					{
						SCAudioManager.SC_STOP_SFX_REPEAT("scissors_snip03_48k");
					}

					if(SCAudioManager.SC_IS_SFX_PLAYING("leaves_crunch_01_48k"))
					{
						SCAudioManager.SC_STOP_SFX_REPEAT("leaves_crunch_01_48k");
					}
					mPresentState = SCGardenerStateTypes.eSCGardenerStateHarvested;
					
					lReturn = true;
				}
				
				if (inMsg.GetId() == SCMessagesID.eSCMessageMoveToTile)
				{
					// The walk is queued only after a finished job. In any other state nothing is
					// queued, yet lReturn is still set true, so the message is consumed and never
					// reaches the base state.
					if(mPresentState == SCGardenerStateTypes.eSCGardenerStateSeeded ||
					   mPresentState == SCGardenerStateTypes.eSCGardenerStateHarvested ||
					   mPresentState == SCGardenerStateTypes.eSCGardenerStateWatered)
					{		
						mPresentState = SCGardenerStateTypes.eSCGardenerStateWalking;

						SCCharacterObject lGardener = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
						SCGameEntity lGardnerEntity = lGardener.GetGameEntityRef();
						int lGardnerSpeed = lGardnerEntity.GetMoveSpeed();
						if (lGardnerSpeed == 0)
							lGardnerSpeed = 400;
						
						Dictionary<string,object> lMsgInfo = inMsg.GetInfo();
						CPoint lGardnerTileToMove = (CPoint)lMsgInfo["TileToMove"];
						
						SCMoveTask lMove = new SCMoveTask(lGardener, lGardnerTileToMove, lGardnerSpeed, true);
						QueueTask(lMove);
						lMove.SetTaskDidEndSelector(new CSelectorWithParam(GardenerMoveDidEnd));
						
						// The stand task comes after the walk; when a Wait message arrives with it
						// at the front of the queue, the state drops to idle.
						SCGardenerTask lWalk = new SCGardenerTask(inMsg.GetSenderId(), inMsg.GetReceiverId(), SCGardenerTasks.eScGardenerTaskStand);
						QueueTask(lWalk);
					}
					
					lReturn = true;
				}						

				if (inMsg.GetId() == SCMessagesID.eSCMessageGardenerWait)
				{
					// The state becomes idle only when the front task is a stand task, and stand_1
					// is shown only when the state ends up idle. Example: a watering task at the
					// front with state Watering means no change and no expression.
					if(mTaskQ.Count > 0 && mTaskQ[0] != null)
					{
						// STAND TASK is completed
						SCGardenerTask lGardenerTask = mTaskQ[0] as SCGardenerTask;
						if(lGardenerTask != null && lGardenerTask.GetGardenerTask() == SCGardenerTasks.eScGardenerTaskStand)
						{
							mPresentState = SCGardenerStateTypes.eSCGardenerStateIdle;			
						}						
					}

					if(mPresentState == SCGardenerStateTypes.eSCGardenerStateIdle)
					{
						SCCharacterObject lGardener = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
						lGardener.SetCurrentExpression("stand_1");
					}

					lReturn = true;
				}

				if (inMsg.GetId() == SCMessagesID.eSCMessageGardenerWaterTheCrop)
				{
					mPresentState = SCGardenerStateTypes.eSCGardenerStateWatering;
					
					SCCharacterObject lGardener = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
					SCGameEntity lGardnerEntity = lGardener.GetGameEntityRef();
					int lGardnerSpeed = lGardnerEntity.GetMoveSpeed();
					if (lGardnerSpeed == 0)
						lGardnerSpeed = 400;
					
					Dictionary<string,object> lMsgInfo = inMsg.GetInfo();
					CPoint lGardnerTileToMove = (CPoint)lMsgInfo["TileToMove"];
					
					SCMoveTask lMove = new SCMoveTask(lGardener, lGardnerTileToMove, lGardnerSpeed, true);
					QueueTask(lMove);
					lMove.SetTaskDidEndSelector(new CSelectorWithParam(GardenerMoveDidEnd));
					
					SCGardenerTask lWalkAndWater = new SCGardenerTask(inMsg.GetSenderId(), inMsg.GetReceiverId(), SCGardenerTasks.eScGardenerTaskWatering);
					QueueTask(lWalkAndWater);
					
					lReturn = true;
				}				
				
				if (inMsg.GetId() == SCMessagesID.eSCMessageGardenerDoWatering)
				{
					SCCharacterObject lGardener = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(inMsg.GetReceiverId());
					lGardener.SetCurrentExpression("water");

					float lDelay = 4.0f;
					// The queue length picks the delay before Watered: a count of 3 or more gives
					// 1, and a count of 2 or less keeps 4.
					if(mTaskQ.Count > 2)
					{
						lDelay = 1;
					}
					
					SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageGardenerWatered, inMsg.GetReceiverId(), inMsg.GetReceiverId(), lDelay, null, false);		
					lReturn = true;

					SCAudioManager.SC_PLAY_SFX("starchef_watering");
				}
				
				if (inMsg.GetId() == SCMessagesID.eSCMessageGardenerWatered)
				{
					// The watering sound is played once in DoWatering and again here on
					// completion.
					SCAudioManager.SC_PLAY_SFX("starchef_watering");
					
					mPresentState = SCGardenerStateTypes.eSCGardenerStateWatered;
					lReturn = true;					
				}
			}

			if (lReturn == false)
			{
				lReturn = base.OnMessage(inMsg);
			}
		
			return lReturn;
		}
		
		public override void Execute(float inDelta)
		{			
			// While paused, base.Execute is skipped for that update.
			if (mIsGardnerPaused == false)	
			{		
				base.Execute(inDelta);
			}
		}
		
		public void SetIsGradnerPaused(bool inVal)
		{
			mIsGardnerPaused = inVal;
		}

		/// <summary>
		/// Queues a stand task for the object and sends it the Wait message with delay 0, then asks
		/// the backyard manager to revert gardener-related updates. The Wait handler sets idle only
		/// if that stand task is at the front of the queue when the message is handled.
		/// </summary>
		public void AddWaitingTask(uint inObjectId)
		{
			SCGardenerTask lToWaitingTask = new SCGardenerTask(inObjectId, inObjectId, SCGardenerTasks.eScGardenerTaskStand);
			QueueTask(lToWaitingTask);
			SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageGardenerWait, inObjectId, inObjectId, 0, null, true);
			SCBackYardManager.Instance.RevertAnyGardenerRelatedUpdate ();
		}

		/// <summary>
		/// inObj is not used; the gardener is found by the stored ID and set to the pause
		/// expression.
		/// </summary>
		public void GardenerMoveDidEnd(object inObj)
		{
			SCCharacterObject lGardener = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mGardenerID);
			lGardener.SetCurrentExpression("pause");
		}

	}

}
