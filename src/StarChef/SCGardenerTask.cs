/*
 * Runs one gardener action against the scene object mOwnerID and finishes only when a reply
 * message comes back. Activate does any local setup for the chosen SCGardenerTasks value and
 * dispatches the matching gardener message with mOwnerID and mGardenerID. HandleMessage then sets
 * the status to completed when the reply arrives, doing any follow-up work on the backyard or the
 * object. Execute only activates on its first call and reports the status, so the task stays
 * active until HandleMessage sees a matching reply.
 */
using Neuron;

namespace StarChef
{
	public class SCGardenerTask : SCTask
	{
		private const int SC_OBJECT_ITEM_SUB_TAG = 11203;

		protected uint mOwnerID;					// ID of the gardener inside the Scene, Was needed for moving on to another task from inside
		protected uint mGardenerID;					// ID of the gardener inside the Scene, Was needed for moving on to another task from inside
		protected SCGardenerTasks mGardenerTask;		// Task to perform.
		

		public SCGardenerTask() : base()
		{
			mOwnerID = 0;
			mGardenerID = 0;
			mGardenerTask = SCGardenerTasks.eScGardenerTaskStand;
		}

		public SCGardenerTask(uint inOwnerID, uint inGardenerID, SCGardenerTasks inTask) : base()
		{
			mOwnerID = inOwnerID;
			mGardenerID = inGardenerID;
			mGardenerTask = inTask;
		}
		
		public SCGardenerTasks GetGardenerTask()
		{
			return mGardenerTask;
		}

		public override void Activate()
		{
			SetStatus(SCTaskStatus.eTaskActive);

			// Only these four values dispatch anything; any other task value leaves the task
			// active with no message sent.
			if (mGardenerTask == SCGardenerTasks.eScGardenerTaskSeed)
			{
				// Seeding updates the backyard state for the object before the gardener is told to
				// act, while harvesting updates it only when the Harvested reply arrives.
				SCBackYardManager.Instance.SeedTheCropToObject((int)mOwnerID);
				SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageGardenerDoSeed, mOwnerID, mGardenerID, 0.0, null);
			}else if (mGardenerTask == SCGardenerTasks.eScGardenerTaskHarvest)
			{
				SCGameObject lGameObject = SCGameObjectManager.Instance.GetGameObjectFromId(mOwnerID);
				CRenderElement lRenderElement = lGameObject.GetRenderElementRef();
				// The child tagged SC_OBJECT_ITEM_SUB_TAG is emptied and hidden before the harvest
				// message goes out.
				CRenderElement lSubItemElement = lRenderElement.ChildWithTag(SC_OBJECT_ITEM_SUB_TAG);
				lSubItemElement.RemoveAllChilds();
				lSubItemElement.SetIsVisible(false);

				SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageGardenerDoHarvest, mOwnerID, mGardenerID, 0.0, null);
			}else if (mGardenerTask == SCGardenerTasks.eScGardenerTaskStand)
			{
				SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageGardenerWait, mOwnerID, mGardenerID, 0.0, null);
			}else if (mGardenerTask == SCGardenerTasks.eScGardenerTaskWatering)
			{
				SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageGardenerDoWatering, mOwnerID, mGardenerID, 0.0, null);
			}
		}
		
		public override SCTaskStatus Execute(float inDelta)
		{
			ActivateIfInactive();
			return GetStatus();
		}
		
		public override void Terminate()
		{
			base.Terminate();
		}

		/// <summary>
		/// Only Pause and Resume return true; the reply messages change the status but still report
		/// false. Seeded completes the task whatever mGardenerTask is, while Wait completes it only
		/// for a Stand task.
		/// </summary>
		public override bool HandleMessage(SCMessage inMsg)
		{
			bool isHandled = false;
			if (inMsg.GetId() == SCMessagesID.eSCMessagePause)
			{
				PauseTask();
				isHandled = true;
			}else if (inMsg.GetId() == SCMessagesID.eSCMessageResume)
			{
				ResumeTask();
				isHandled = true;
			}else if (inMsg.GetId() == SCMessagesID.eSCMessageGardenerSeeded)
			{
				SetStatus(SCTaskStatus.eTaskCompleted);
			}else if (inMsg.GetId() == SCMessagesID.eSCMessageGardenerWait)
			{
				if (mGardenerTask == SCGardenerTasks.eScGardenerTaskStand)
				{
					SetStatus(SCTaskStatus.eTaskCompleted);
				}
			}else if (inMsg.GetId() == SCMessagesID.eSCMessageGardenerHarvested)
			{
				SCBackYardManager.Instance.HarvestTheCropFromObject((int)mOwnerID);
				SetStatus(SCTaskStatus.eTaskCompleted);
			}else if (inMsg.GetId() == SCMessagesID.eSCMessageGardenerWatered)
			{
				SCGameObject lObject = SCGameObjectManager.Instance.GetGameObjectFromId(mOwnerID);
				// Watering ends by putting the owner object back into its idle design state before
				// completing.
				lObject.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateIdle);
				SetStatus(SCTaskStatus.eTaskCompleted);
			}

			return isHandled;
		}

		public override void PauseTask()
		{
			SCGameObject lOwner = SCGameObjectManager.Instance.GetGameObjectFromId(mOwnerID);
			CRenderElement lOwnerElement = lOwner.GetRenderElementRef();
			lOwnerElement.PauseAnimations();
		}
		
		public override void ResumeTask()
		{
			SCGameObject lOwner = SCGameObjectManager.Instance.GetGameObjectFromId(mOwnerID);
			CRenderElement lOwnerElement = lOwner.GetRenderElementRef();
			lOwnerElement.ResumeAnimations();
		}
		
		public override void AbortTask()
		{
		}
	}
}
